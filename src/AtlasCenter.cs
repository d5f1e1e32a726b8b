using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Caches icon atlas prefabs by name and delivers each one to image callbacks, loading it from
/// Resources or, failing that, from an asset bundle.
/// </summary>
public class AtlasCenter : MonoBehaviour
{
    private static AtlasCenter _instance;

    public string[] atlasNames;

    /// <summary>
    /// 将加载的图集缓存在一个字典里面。
    /// </summary>
    public Dictionary<string, GameObject> atlasDict = new Dictionary<string, GameObject>();

    public static AtlasCenter GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// 在加载资源包中已经包含了加载资源完成时的回调。
    /// </summary>
    private void LoadAtlasFileOver(string atlasName)
    {
        // A bundle that failed to load calls back with no name; it has no atlas.
        GameObject op = atlasName == null ? null : AssetBundleLoader.assets[atlasName] as GameObject;
        if (op == null)
        {
            Debug.LogError("LoadAtlasFileOver: Error" + atlasName + " to Gameobject failed.");
            return;
        }

        // Only names with queued requests are cached and served; the queue is emptied before the
        // callbacks run, so each request is served once.
        if (waitCallBackImageSet.ContainsKey(atlasName))
        {
            atlasDict[atlasName] = op;
            UIAtlas uia = atlasDict[atlasName].GetComponent<UIAtlas>();
            List<ImageCallBackdata> waiting = waitCallBackImageSet[atlasName];
            waitCallBackImageSet.Remove(atlasName);
            foreach (ImageCallBackdata cbd in waiting)
            {
                cbd.callBack(uia, cbd.imageName, cbd.imageGo);
            }
        }
    }

    public class ImageCallBackdata
    {
        public string imageName;
        public GameObject imageGo;
        public ImageSetCallBack callBack;
        public ImageCallBackdata(string iname, GameObject iGo, ImageSetCallBack iCallback)
        {
            imageName = iname;
            imageGo = iGo;
            callBack = iCallback;
        }
    }

    public Dictionary<string, List<ImageCallBackdata>> waitCallBackImageSet = new Dictionary<string, List<ImageCallBackdata>>();
    /// <summary>
    /// 加载图集的方法
    /// </summary>
    /// <param name="atlasName">图集的名称</param>
    /// <param name="imageName">最终返回给界面数据的图片名称</param>
    public void LoadAtlasByName(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        // Resources is tried first; only when that returns null is the request queued and a bundle
        // load started, one load per call even when one is already pending: a load that finds the
        // queue already served does nothing.
        GameObject op = Resources.Load<GameObject>("Icon/" + atlasName);
        if (null == op)
        {
            if (!waitCallBackImageSet.ContainsKey(atlasName))
            {
                waitCallBackImageSet[atlasName] = new List<ImageCallBackdata>();
            }
            waitCallBackImageSet[atlasName].Add(new ImageCallBackdata(imageName, go, callBack));
            AssetBundleLoader.GetInstance().LoadAsset(atlasName, LoadAtlasFileOver);
        }
        else
        {
            atlasDict[atlasName] = op;
            UIAtlas uia = atlasDict[atlasName].GetComponent<UIAtlas>();
            callBack(uia, imageName, go);
        }
    }

    /// <summary>
    /// 根据名称获取预制中已经加载的图集
    /// </summary>
    public UIAtlas GetAtlas(string atlasName)
    {
        if (atlasDict.ContainsKey(atlasName))
        {
            GameObject atlasObj = atlasDict[atlasName];
            if (atlasObj != null)
            {
                return atlasObj.GetComponent<UIAtlas>();
            }

        }

        return null;
    }

    /// <summary>
    /// 加载完成界面不销毁的时候掉用释放内存菜用到的类。
    /// </summary>
    public void Release()
    {
        // Clears every second name starting at index 1, so atlasNames is read as pairs whose odd
        // entries are atlas names; the entries stay in the dictionary as null and are reloaded on
        // the next request.
        for (int i = 1; i < atlasNames.Length; i+=2)
        {
            atlasDict[atlasNames[i]] = null;
        }

    }

    public void SetSprite(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        if (string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(imageName))
        {
            return;
        }
        GetAtlasByName(atlasName, imageName, go, callBack);

    }
    public void GetAtlasByName(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        // A key whose value is null, after Release, counts as not loaded.
        if (!atlasDict.ContainsKey(atlasName) || null == atlasDict[atlasName])
        {
            LoadAtlasByName(atlasName, imageName, go, callBack);
        }
        else
        {
            UIAtlas uia = atlasDict[atlasName].GetComponent<UIAtlas>();
            callBack(uia, imageName, go);
        }
    }
}
