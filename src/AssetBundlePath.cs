/*
 * Builds the folder paths for streaming assets, per-platform asset bundles, persistent data, the
 * setting file and the language files, and holds the bundle file names.
 */
using UnityEngine;

public class AssetBundlePath : MonoBehaviour
{
	public const string LEVEL_ASSETBUNDLE_PREFIX = "level_";
	public const string STATIC_DATA_CENTER = "staticdatacenter.unity3d";
	public const string MAIN_CITY_UI = "maincityui.unity3d";
	public const string BATTLE_UI = "battleui.unity3d";

	public static bool isLoadUIFromAssetBundle = false;

	public static string GetStreamingAssetsPath()
	{
		return "file://" + Application.streamingAssetsPath + "/";
	}

	public static string GetStreamingAssetbuddleResourcePath()
	{
		string platformFolder = "Win";
		if (Application.platform == RuntimePlatform.Android)
		{
			platformFolder = "Android";
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			platformFolder = "IOS";
		}
		return GetStreamingAssetsPath() + platformFolder + "/";
	}

	public static string GetOutPackagePath(bool isWWW = false)
	{
		return (isWWW ? "file://" : string.Empty) + Application.persistentDataPath + "/";
	}

	public static string GetSettingAssetPath()
	{
		return GetStreamingAssetsPath() + "setting.txt";
	}

	public static string GetLanguageAssetPath()
	{
		return GetStreamingAssetsPath() + "Language/";
	}
}
