using System.Collections.Generic;

/// <summary>
/// Localised texts. The language files are "key = text" lines under the language asset path: the
/// game update file holds the texts shown before the resources are checked (GetGULK), the main
/// file all others (Get). A key without a text gives the key itself.
/// </summary>
public class StormLocalization
{
    private const string LANGUAGE_FILE = "SimplifiedChinese";
    private const string GAME_UPDATE_LANGUAGE_FILE = "GameUpdate_SimplifiedChinese";

    public static BinaryTextAsset loadedBinaryTextAsset;

    private static Dictionary<string, string> texts = new Dictionary<string, string>();
    private static Dictionary<string, string> gameUpdateTexts = new Dictionary<string, string>();

    private static StormLocalization instance;

    public static StormLocalization GetInstance()
    {
        if (instance == null)
            instance = new StormLocalization();
        return instance;
    }

    public void LoadGameUpdateLanguageAsset(StateChangeCallBack callBack)
    {
        Load(GAME_UPDATE_LANGUAGE_FILE, callBack);
    }

    public void LoadLanguageAsset(StateChangeCallBack callBack)
    {
        Load(LANGUAGE_FILE, callBack);
    }

    private void Load(string languageFileName, StateChangeCallBack callBack)
    {
        loadedBinaryTextAsset = null;
        AssetBundleLoader loader = AssetBundleLoader.GetInstance();
        loader.StartCoroutine(loader.LoadLanguage(languageFileName, callBack));
    }

    public static void Init()
    {
        texts = ReadLoadedAsset();
    }

    public static void InitGameUpdateLanguage()
    {
        gameUpdateTexts = ReadLoadedAsset();
    }

    private static Dictionary<string, string> ReadLoadedAsset()
    {
        if (loadedBinaryTextAsset == null)
            return new Dictionary<string, string>();
        return new ByteReader(loadedBinaryTextAsset.text).ReadDictionary();
    }

    public static string Get(string key)
    {
        return Find(texts, key);
    }

    public static string GetGULK(string key)
    {
        return Find(gameUpdateTexts, key);
    }

    private static string Find(Dictionary<string, string> map, string key)
    {
        string text;
        if (key != null && map.TryGetValue(key, out text))
            return text;
        return key;
    }
}
