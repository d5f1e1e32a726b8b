/*
 * Loads Unity asset bundles from the app package, the persistent data folder or a resource server,
 * and keeps the extracted prefabs in a shared name-to-object cache with reference counts. Single
 * asset requests go into a FIFO queue that one LoadFile coroutine drains, one bundle per request.
 * A downloaded file is written locally only after its bytes pass the MD5 check. Scene, main-city
 * UI, battle UI, manifest, static data and language files have their own coroutines that keep or
 * hand over one bundle or text each. Reference counts reach zero through RemoveAssetRefCount, and
 * ClearNoRefAsset runs after each queue drain to drop zero-count objects from the cache.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using FengBao_StaticData;

public class AssetBundleLoader : AssetBundlePath
{
    public static bool ENABLE_LOG = false;

    private static AssetBundle sceneAssetBundle;
    public static AssetBundle mainCityUIAssetBundle;
    public static AssetBundle battleUIAssetBundle;
    public static AssetBundle staticDataCenterAssetBundle;
    public static AssetBundleManifest uiAssetBundleManifest;

    /// <summary>
    /// Every key in assets also has an entry here, because AddAsset writes both; CheckHasAsset
    /// relies on this when it increments the count through the indexer.
    /// </summary>
    public static Dictionary<string, int> assetRefCount = new Dictionary<string, int>();
    public static Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Pending requests in arrival order; LoadFile takes them from the front, and LoadAssetBundle
    /// scans them so that sibling prefabs from one effect bundle get cached early.
    /// </summary>
    private static LinkedList<LoadAssetInfo> loadAssetList = new LinkedList<LoadAssetInfo>();
    private static LoadAssetInfo loadingAssetInfo = null;
    private static bool isLoadingAsset = false;
    /// <summary>
    /// Set by CancelLoadAsset while a bundle request is in flight; LoadFile and the LoadAssetInfo
    /// callbacks read it to drop the result of that request.
    /// </summary>
    private static bool isCancelling = false;

    private static int loadProgress;

    public List<string> assetsLoadFailed = new List<string>();

    private static AssetBundleLoader instance;

    public static AssetBundleLoader GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Logs only the first failure for each asset name, so repeated attempts on a missing file do
    /// not flood the log.
    /// </summary>
    void LoadFileFailed(string assetName, string url, string error)
    {
        if (assetsLoadFailed.Contains(assetName))
            return;

        assetsLoadFailed.Add(assetName);
        Debug.LogError("Load Res " + assetName + " in <" + url + "> Error:" + error);
    }

    /// <summary>
    /// Reuses sceneAssetBundle if one is already held, so ClearScene has to run between two
    /// different scenes or the prefab is looked up in the old bundle. The callback runs even when
    /// loading fails.
    /// </summary>
    public IEnumerator LoadScene(string sceneName, StateChangeCallBack callback)
    {
        string fileName = AssetBundlePath.LEVEL_ASSETBUNDLE_PREFIX + sceneName + ".unity3d";
        if (sceneAssetBundle == null && string.IsNullOrEmpty(fileName) == false)
        {
            bool replaceRes = false;
            string url;
            // Downloads come from the server by MD5 path; otherwise the file is read from the
            // persistent folder when the resource sheet says so, and from streaming assets if not.
            if (NeedDownload(fileName))
            {
                replaceRes = true;
                url = GetDownloadURL(fileName);
            }
            else
            {
                url = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
                if (ResourceManager.GetResPath(fileName) == AssetSheetOneLine.LoadArea.Persistent)
                    url = AssetBundlePath.GetOutPackagePath(true);
                url += fileName;
            }

            // GetDownloadURL returns null when the server MD5 list has no entry; the request is
            // skipped, and the callback below still fires with no scene.
            if (url != null)
            {
                var www = new WWW(url);
                yield return www;

                if (!string.IsNullOrEmpty(www.error))
                {
                    LoadFileFailed(fileName, url, www.error);
                }
                else if (replaceRes && !MatchesExpectedMd5(fileName, www.bytes))
                {
                    LoadFileFailed(fileName, url, "md5 mismatch");
                }
                else
                {
                    if (replaceRes)
                        ResourceManager.GetInstance().ReplaceLocalRes(fileName, www.bytes);

                    sceneAssetBundle = www.assetBundle;
                }
            }
        }
        
        if (sceneAssetBundle != null)
        {
            // The prefab inside the bundle has the same name as the scene, and it is instantiated
            // at the origin.
            GameObject prefab = sceneAssetBundle.LoadAsset<GameObject>(sceneName);

            if (prefab != null)
                GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity);
        }

        if (callback != null)
            callback();
    }

    public static void ClearScene()
    {
        if (sceneAssetBundle != null)
        {
            // Unload(false) frees the bundle data but keeps objects already instantiated from it.
            sceneAssetBundle.Unload(false);
            sceneAssetBundle = null;
        }
    }

    #region Load Asset
    public delegate void LoadFileFinish(string asset);
    public delegate void LoadMarkFinish(InstanceMark mark);

    static int loadingAssetCount = 0;
    static int loadingAssetDoneCount = 0;

    /// <summary>
    /// Effect names get a shared bundle. For example "p_fire_01": the first underscore from index 2
    /// is at 6, so the match name is "p_fire" and the file is "effect_p_fire.unity3d". Names
    /// without that prefix or second underscore fall back to a plain load.
    /// </summary>
    public void LoadEffectAsset(string assetName, LoadFileFinish callback = null)
    {
        if (assetName.StartsWith("p_") || assetName.StartsWith("b_") || assetName.StartsWith("m_"))
        {
            int index = assetName.IndexOf('_', 2);
            if (index >= 0)
            {
                // Counted before the cache check so that the request is always in the progress
                // total; CheckHasAsset adds the matching done count on a hit.
                loadingAssetCount++;

                //判断是否已加载
                if (CheckHasAsset(assetName))
                {
                    if (callback != null)
                        callback(assetName);
                    return;
                }

                string longAssetName = assetName.Substring(0, index);
                string bundleName = "effect_" + longAssetName;

                LoadAsset(new LoadAssetInfo(assetName, bundleName, longAssetName, callback));
                return;
            }
        }

        LoadAsset(assetName, callback);
    }

    /// <summary>
    /// A plain asset lives alone in a bundle of the same name, and the bundle's main asset is used.
    /// </summary>
    public void LoadAsset(string assetName, LoadFileFinish callback = null)
    {
        loadingAssetCount++;

        //判断是否已加载
        if (CheckHasAsset(assetName))
        {
            if (callback != null)
                callback(assetName);
            return;
        }

        LoadAsset(new LoadAssetInfo(assetName, callback));
    }

    /// <summary>
    /// The callback is called directly on a cache hit, so it must not be null here.
    /// </summary>
    public void LoadAssetMark(InstanceMark mark, LoadMarkFinish callback)
    {
        loadingAssetCount++;

        //判断是否已加载
        if (CheckHasAsset(mark.mainAsset))
        {
            callback(mark);
            return;
        }

        LoadAsset(new LoadAssetInfo(mark, callback));
    }

    /// <summary>
    /// A hit counts as one finished load for progress and as one more reference to the cached
    /// object.
    /// </summary>
    public bool CheckHasAsset(string assetName)
    {
        if (assets.ContainsKey(assetName))
        {
            loadingAssetDoneCount++;

            assetRefCount[assetName]++;

            return true;
        }

        return false;
    }

    public void LoadAsset(LoadAssetInfo newAssetInfo)
    {
        loadAssetList.AddLast(newAssetInfo);

        // Only one LoadFile coroutine runs at a time; later requests just join the queue it is
        // draining.
        if (isLoadingAsset == false)
        {
            isLoadingAsset = true;

            StartCoroutine(LoadFile());
        }
    }

    public static bool IsLoadAssetOver()
    {
        return isLoadingAsset == false;
    }

    /// <summary>
    /// Done over total, e.g. 3 of 4 requests finished gives 0.75; equal counts, including 0 of 0,
    /// give 1.
    /// </summary>
    public static float LoadAssetProgress()
    {
        if (loadingAssetDoneCount == loadingAssetCount)
            return 1.0f;
        else
            return loadingAssetDoneCount / (float)loadingAssetCount;
    }

    /// <summary>
    /// Queued requests are removed and taken out of the total. The request already in flight stays
    /// counted, because LoadFile still raises the done count when it returns.
    /// </summary>
    public static void CancelLoadAsset()
    {
        if (isLoadingAsset)
        {
            isCancelling = true;
        }

        if (loadAssetList.Count > 0)
        {
            loadingAssetCount -= loadAssetList.Count;
            loadAssetList.Clear();
        }
    }

    /// <summary>
    /// Handles one queued request per pass: it resolves the URL, waits for the request, checks the
    /// MD5 of downloads, caches the asset and fires its callback. When the queue is empty it resets
    /// the flags and drops zero-reference assets.
    /// </summary>
    IEnumerator LoadFile()
    {
        while (loadAssetList.Count > 0)
        {
            // The request was served from the cache by an earlier bundle in this drain, so no file
            // is needed.
            if (NeedLoadNextAssetFile() == false)
            {
                continue;
            }
            string fileName = loadingAssetInfo.bundleName + ".unity3d";
            bool replaceRes = false;
            string url;
            if (NeedDownload(fileName))
            {
                replaceRes = true;
                url = GetDownloadURL(fileName);

                if (url == null)
                {
                    loadingAssetInfo.CallBackNull();
                    continue;
                }
            }
            else
            {
                if (ResourceManager.GetResPath(fileName) == AssetSheetOneLine.LoadArea.Persistent)
                {
                    url = AssetBundlePath.GetOutPackagePath(true);
                }
                else
                {
                    url = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
                }

                url += fileName;
            }

            // The yield sits outside the try block because C# does not allow yield return inside a
            // try that has a catch clause.
            WWW www = new WWW(url);
            yield return www;

            try
            {
                loadingAssetDoneCount++;

                // The cancelled request is dropped without any callback, and the flag is cleared
                // for whatever was queued after the cancel.
                if(isCancelling)
                {
                    isCancelling = false;
                    continue;
                }

                if (!string.IsNullOrEmpty(www.error))
                {
                    LoadFileFailed(fileName, url, www.error);
                    loadingAssetInfo.CallBackNull();
                    continue;
                }

                if (replaceRes && !MatchesExpectedMd5(fileName, www.bytes))
                {
                    LoadFileFailed(fileName, url, "md5 mismatch");
                    loadingAssetInfo.CallBackNull();
                    continue;
                }

                // Writing happens only after the MD5 matches, so a bad download never replaces the
                // local copy.
                if (replaceRes)
                    ResourceManager.GetInstance().ReplaceLocalRes(fileName, www.bytes);

                if (LoadAssetBundle(www.assetBundle))
                    loadingAssetInfo.CallBack();
                else
                    loadingAssetInfo.CallBackNull();
            }
            catch (Exception ex)
            {
                Debug.LogError("Exception when Loadasset(" + loadingAssetInfo.assetName + " from " + loadingAssetInfo.bundleName + ")" +
                    "\nException:" + ex.Message + " " + ex.StackTrace);
            }
        }

        isCancelling = false;
        isLoadingAsset = false;
        loadingAssetInfo = null;

        ClearNoRefAsset();
    }

    /// <summary>
    /// Pops the front request into loadingAssetInfo, which LoadFile, LoadAssetBundle and
    /// GetDownloadURL then read. It returns false when the asset is already cached, e.g. an effect
    /// sibling stored with count 0 by an earlier bundle, which now becomes 1.
    /// </summary>
    bool NeedLoadNextAssetFile()
    {
        loadingAssetInfo = loadAssetList.First.Value;
        loadAssetList.RemoveFirst();

        try
        {
            if (CheckHasAsset(loadingAssetInfo.assetName))
            {
                loadingAssetInfo.CallBack();
                return false;
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Exception when Check Contran Asset(" + loadingAssetInfo.assetName + " in " + loadingAssetInfo.bundleName + ")\nException:" + ex.Message + " " + ex.StackTrace);
        }
        
        return true;
    }

    /// <summary>
    /// No download happens during splash or login, or when the file is present locally. The offline
    /// debug flag also forces a local load, logging that the file is missing.
    /// </summary>
    bool NeedDownload(string fileName)
    {
        if (Main.curState == GameState.GS_SPLASH || Main.curState == GameState.GS_LOGIN)
            return false;

        if (ResourceManager.GetInstance().CheckTheResExistLocal(fileName))
            return false;

        if (TDDebug.DonotCheckRes_WorkOffline)
        {
            Debug.LogError("Can't load file<" + fileName + "> Error:该文件不存在");
            return false;
        }
        return true;
    }

    /// <summary>
    /// The server path comes from the file's MD5 entry. The failure is logged under the queued
    /// asset name when a queue load is running, and under the file name otherwise.
    /// </summary>
    string GetDownloadURL(string fileName)
    {
        var fileData = ResourceManager.GetInstance().GetMD5Content(fileName);

        if (fileData != null)
        {
            Debug.Log("Download file<" + fileName + ">");

            var url = "http://" + DownloadManager.resouceServer + "/Res/" + fileData.GetDownLoadMd5Path();
            return url;
        }
        else
        {
            LoadFileFailed(loadingAssetInfo != null ? loadingAssetInfo.assetName : fileName, fileName, "serverMd5中沒有這個資源");
        }
        return null;
    }

    /// <summary>
    /// False when the server list has no entry or there are no bytes, so such a download is
    /// rejected.
    /// </summary>
    bool MatchesExpectedMd5(string fileName, byte[] bytes)
    {
        var fileData = ResourceManager.GetInstance().GetMD5Content(fileName);
        if (fileData == null || bytes == null)
            return false;

        return ResourceManager.MatchesMd5(bytes, fileData.md5);
    }

    /// <summary>
    /// Single-resource bundles give their main asset; effect bundles give every GameObject whose
    /// name contains the match name. The requested prefab gets count 1, and other prefabs that are
    /// still queued get count 0, so their later CheckHasAsset hit raises them to 1.
    /// </summary>
    bool LoadAssetBundle(AssetBundle ab)
    {
        bool result = false;
        if (ab == null)
        {
            Debug.LogError("www.assetBundle = null from " + loadingAssetInfo.bundleName);
            return result;
        }
        try
        {
            if (loadingAssetInfo.isSingleResource)
            {
                AddAsset(loadingAssetInfo.assetName, ab.mainAsset, 1);
                result = true;
            }
            else
            {
                UnityEngine.Object[] objects = ab.LoadAllAssets();
                for (int i = 0; i < objects.Length; ++i)
                {
                    //在这里只取prefab
                    if (objects[i].GetType() != typeof(GameObject))
                        continue;

                    string assetName = objects[i].name;
                    if (assetName.Contains(loadingAssetInfo.matchName))
                    {
                        if (assetName.Equals(loadingAssetInfo.assetName))
                        {
                            AddAsset(assetName, objects[i], 1);
                            result = true;
                        }
                        else
                        {
                            foreach (var unloadAsset in loadAssetList)
                            {
                                if (assetName.Equals(unloadAsset.assetName))
                                    AddAsset(assetName, objects[i], 0);
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError("Exception when AddAsset, assetName=" + loadingAssetInfo.assetName + " from " + loadingAssetInfo.bundleName + "\nException:" + ex.Message);
        }
        
        // Unload(false) releases the bundle but keeps the extracted objects alive in the assets
        // cache.
        ab.Unload(false);
        ab = null;

        return result;
    }
    #endregion

    /// <summary>
    /// On success the loaded localisation text is replaced; on failure the previous text is kept.
    /// The callback runs in both cases.
    /// </summary>
    public IEnumerator LoadLanguage(string languageFileName, StateChangeCallBack callBack)
    {
        string fileName = languageFileName + ".txt";
        var www = new WWW(AssetBundlePath.GetLanguageAssetPath() + fileName);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            StormLocalization.loadedBinaryTextAsset = new BinaryTextAsset();
            StormLocalization.loadedBinaryTextAsset.name = languageFileName;
            StormLocalization.loadedBinaryTextAsset.text = www.bytes;
        }
        else
        {
            Debug.LogError("Can't load file " + fileName + " Error: " + www.error);
        }

	    if(callBack != null)
        	callBack();
    }

    /// <summary>
    /// Appends the text to the given list only on success; failures are silent, and there is no
    /// callback, so the caller waits on the coroutine itself.
    /// </summary>
    public IEnumerator LoadLAgreenment(string agreenmentFileName,List<BinaryTextAsset> languageAssets)
    {
        string fileName = agreenmentFileName + ".txt";
        var www = new WWW(AssetBundlePath.GetLanguageAssetPath() + fileName);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            BinaryTextAsset txtAsset = new BinaryTextAsset();
            txtAsset.name = agreenmentFileName;
            txtAsset.text = www.bytes;
            languageAssets.Add(txtAsset);
        }
    }

    /// <summary>
    /// Main-city and battle UI bundles are never held together: each loader unloads the other
    /// first. The callback runs even on error, leaving mainCityUIAssetBundle null.
    /// </summary>
    public IEnumerator LoadMainCityUI(StateChangeCallBack callback)
    {
        if (battleUIAssetBundle != null)
            battleUIAssetBundle.Unload(false);
        battleUIAssetBundle = null;
        string filepath = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(MAIN_CITY_UI) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = AssetBundlePath.GetOutPackagePath(true);
        }

        WWW www = new WWW(filepath + MAIN_CITY_UI);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            mainCityUIAssetBundle = www.assetBundle;
        }
        callback();
    }

    /// <summary>
    /// Returns null until LoadMainCityUI has succeeded, or when the bundle has no prefab with that
    /// name.
    /// </summary>
    public static GameObject LoadMainCityUIPanel(string name)
    {
        if (mainCityUIAssetBundle == null)
            return null;

        var prefab = mainCityUIAssetBundle.LoadAsset<GameObject>(name);

        if (prefab == null)
            return null;

        return GameObject.Instantiate(prefab) as GameObject;
    }

    /// <summary>
    /// Mirror of LoadMainCityUI, with the two bundles swapped.
    /// </summary>
    public IEnumerator LoadBattleUI(StateChangeCallBack callback)
    {
        if (mainCityUIAssetBundle != null)
            mainCityUIAssetBundle.Unload(false);
        mainCityUIAssetBundle = null;
        string filepath = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(BATTLE_UI) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = AssetBundlePath.GetOutPackagePath(true);
        }

        WWW www = new WWW(filepath + BATTLE_UI);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            battleUIAssetBundle = www.assetBundle;
        }
        callback();
    }

    public static GameObject LoadBattleUIPanel(string name)
    {
        if (battleUIAssetBundle == null)
            return null;

        var prefab = battleUIAssetBundle.LoadAsset<GameObject>(name);

        if (prefab == null)
            return null;

        return GameObject.Instantiate(prefab) as GameObject;
    }

    /// <summary>
    /// The manifest is kept after the bundle that holds it is unloaded; the field is null if
    /// loading fails.
    /// </summary>
    public IEnumerator LoadAssetbundleManifest(StateChangeCallBack callback)
    {
        uiAssetBundleManifest = null;

        WWW www = new WWW("file://" + Application.streamingAssetsPath + "/TestAssetbundleS/TestAssetbundleS");
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            var ab = www.assetBundle;
            if (ab != null)
            {
                uiAssetBundleManifest = ab.LoadAsset("assetbundlemanifest") as AssetBundleManifest;
                ab.Unload(false);
            }
        }
        callback();
    }

    /// <summary>
    /// Static and not tied to an instance, so it can run through any MonoBehaviour's
    /// StartCoroutine.
    /// </summary>
    public static IEnumerator LoadStaticDataCenter(StateChangeCallBack callback)
    {
        string filepath = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(STATIC_DATA_CENTER) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = AssetBundlePath.GetOutPackagePath(true);
        }

        WWW www = new WWW(filepath + STATIC_DATA_CENTER);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            staticDataCenterAssetBundle = www.assetBundle;
        }
        else
        {
            Debug.LogError("StaticDataCenter load failed.");
        }
        callback();
    }

    #region 资源引用处理
    /// <summary>
    /// The first object stored under a name wins, and later calls only add to its count. A count
    /// made negative by RemoveAssetRefCount is offset, e.g. -1 plus 1 gives 0.
    /// </summary>
    public void AddAsset(string assetName, UnityEngine.Object res, int refCount)
    {
        if (!assets.ContainsKey(assetName))
        {
            assets.Add(assetName, res);
        }

        if (assetRefCount.ContainsKey(assetName))
        {
            assetRefCount[assetName] += refCount;
        }
        else
        {
            assetRefCount.Add(assetName, refCount);
        }
    }

    /// <summary>
    /// Releases one reference for each asset the mark lists, but only when the mark reports it was
    /// loaded.
    /// </summary>
    public static void RemoveAssetRefCount(InstanceMark mark)
    {
        if (!mark.isLoaded)
            return;

        for (int i = 0; i < mark.assetNames.Count; i++)
        {
            RemoveAssetRefCount(mark.assetNames[i]);
        }
    }

    /// <summary>
    /// With force the count may go below zero, and an unknown name is stored as -1; without force,
    /// counts stop at 0 and unknown names are ignored.
    /// </summary>
    public static void RemoveAssetRefCount(string assetName, bool force = true)
    {
        if (assetName == null)
        {
            Debug.LogError("RemoveAssetRefCount assetName=null");
            return;
        }

        if (assetRefCount.ContainsKey(assetName))
        {
            if (force || assetRefCount[assetName] > 0)
                assetRefCount[assetName]--;
        }
        else if (force)
            assetRefCount.Add(assetName, -1);
    }

    /// <summary>
    /// Only the cached object is dropped; the count entry stays, so a later AddAsset adds to
    /// whatever count is left.
    /// </summary>
    public void ClearNoRefAsset()
    {
        foreach (var key in assetRefCount.Keys)
        {
            if (assetRefCount[key] <= 0)
            {
                assets.Remove(key);
            }
        }
    }

    public static void ClearAsset()
    {
        //本身失效assetbundle并不能立即释放，需要调用GC.Collect()。
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (isLoadingAsset)
        {
            Debug.LogError("ClearAsset Error: load asset is not over.");
        }
        else
        {
            // Progress counters are reset only when no queue drain is running, so that counts from
            // requests in flight stay matched.
            loadingAssetCount = loadingAssetDoneCount = 0;
        }
    }
    public static void CheckIfInLoading_GC()
    {
        //本身失效assetbundle并不能立即释放，需要调用GC.Collect()。
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    #endregion

    public class LoadAssetInfo
    {
        public string assetName;
        public string bundleName;
        public string matchName;

        public bool isSingleResource;
        LoadFileFinish callback;

        InstanceMark mark;
        LoadMarkFinish callbackMark;

        /// <summary>
        /// Mark requests use the mark's main asset as the asset name, bundle name and match name,
        /// and report through the mark callback.
        /// </summary>
        public LoadAssetInfo(InstanceMark m, LoadMarkFinish c)
        {
            mark = m;
            callbackMark = c;

            matchName = bundleName = assetName = mark.mainAsset;
            isSingleResource = true;
            callback = null;
        }

        public LoadAssetInfo(string a, LoadFileFinish c)
        {
            matchName = bundleName = assetName = a;
            isSingleResource = true;
            callback = c;

            mark = null;
            callbackMark = null;
        }

        /// <summary>
        /// 用于特效加载
        /// </summary>
        public LoadAssetInfo(string a, string ab, string m, LoadFileFinish c)
        {
            assetName = a;
            bundleName = ab;
            matchName = m;
            isSingleResource = false;
            callback = c;

            mark = null;
            callbackMark = null;
        }

        /// <summary>
        /// Detaches the callback only if it is the same delegate, so one owner cannot clear
        /// another's callback.
        /// </summary>
        public bool RemoveCallback(LoadFileFinish c)
        {
            if (callback == c)
            {
                callback = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// The callback is kept after a null result, unlike CallBack, which fires once and then
        /// clears it.
        /// </summary>
        public void CallBackNull()
        {
            if (AssetBundleLoader.isCancelling)
                return;

            if (mark != null)
            {
                if (callbackMark != null)
                    callbackMark(null);
            }
            else
            {
                if (callback != null)
                    callback(null);
            }
        }

        public void CallBack()
        {
            if (AssetBundleLoader.isCancelling)
                return;

            if (mark != null)
            {
                if (callbackMark != null)
                {
                    callbackMark(mark);
                    callbackMark = null;
                }
            }
            else if (callback != null)
            {
                callback(assetName);
                callback = null;
            }
        }
    }
}
