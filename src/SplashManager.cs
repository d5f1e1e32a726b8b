/*
 * Builds the game's manager objects as children of itself at startup, then hands off to the login
 * scene. Start instantiates the download, input, atlas, audio and loading managers. Update then
 * polls a flag that only the static InitDownloadMgrDone sets; once it is set, Update calls
 * Main.StartLoginScene once and disables itself. The static instance lets that call reach the live
 * object.
 */
using UnityEngine;

public class SplashManager : MonoBehaviour {
#region public Field
    public GameObject inputMgrPrefab = null;
    public GameObject loadingMgrPrefab = null;
    public GameObject downloadMgrPrefab = null;
    public GameObject atlasTextureCenterPrefab = null;
    public GameObject audioMgrPrefab = null;
#endregion

#region private Field
    private GameObject atlasTextureCenter = null;
    private InputManager inputMgrObj = null;
    private DisplayModelManager modelMgrObj = null;
    private DownloadManager downloadMgr = null;
    private LoadingManager loadingMgr = null;
    private AudioMgr audioMgr = null;
    private bool isInitDone;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy; InitDownloadMgrDone does nothing while it is null.
    /// </summary>
    public static SplashManager instance;
#endregion
#region private Method

    void Awake()
    {
        instance = this;
    }

    void OnDestroy() {
        instance = null;
    }
    // Use this for initialization
    void Start() {
        // Reset before the download manager is created, so a completion signal raised during or
        // after that creation is not lost.
        isInitDone = false;

        InitDownloadMgr();
        InstancInputMgr();

        InstanceAtalsTextureCenter();
        InitAudioMgr();
        InitLoadingMgr();
    }

    // Update is called once per frame
    void Update() {
        if (isInitDone)
        {
            Main.StartLoginScene();
            // Disabling stops Update, so the login scene is started only once.
            enabled = false;
        }
    }

    private void InstancInputMgr()
    {
        if (null == inputMgrPrefab)
        {
            // Falls back to loading the prefab by path when the inspector slot is empty.
            inputMgrPrefab = Resources.Load("GameCtrl/InputMgr") as GameObject;
        }

        if (null == inputMgrObj)
        {
            inputMgrObj = (Instantiate(inputMgrPrefab) as GameObject).GetComponent<InputManager>();
            inputMgrObj.transform.parent = transform;
        }
    }

    void InstanceAtalsTextureCenter()
    {
        if(null == atlasTextureCenterPrefab)
        {
            atlasTextureCenterPrefab = Resources.Load("GameCtrl/AtlasTextureCenter") as GameObject;
        }

        // Unlike the input manager, a missing prefab here is skipped instead of passed to
        // Instantiate.
        if(null == atlasTextureCenter && null != atlasTextureCenterPrefab)
        {
            atlasTextureCenter = GameObject.Instantiate(atlasTextureCenterPrefab) as GameObject;
            atlasTextureCenter.transform.parent = transform;
        }
    }

    void InitAudioMgr()
    {
        if (null != audioMgr)
        {
            Destroy(audioMgr.gameObject);
        }

        // Always reloads the prefab by path, overriding any inspector value.
        audioMgrPrefab = Resources.Load("GameCtrl/AudioMgrPrefab") as GameObject;
        GameObject obj = Instantiate(audioMgrPrefab) as GameObject;
        obj.transform.parent = transform;
        audioMgr = obj.GetComponent<AudioMgr>();
    }

    void InitLoadingMgr()
    {
        if (null != loadingMgr)
        {
            Destroy(loadingMgr.gameObject);
        }

        // Uses the inspector prefab with no fallback, so it must be assigned.
        GameObject obj = Instantiate(loadingMgrPrefab) as GameObject;
        obj.transform.parent = transform;
        loadingMgr = obj.GetComponent<LoadingManager>();
    }

    void InitDownloadMgr()
    {
        if (null != downloadMgr)
        {
            Destroy(downloadMgr.gameObject);
        }
        
        // Also uses the inspector prefab with no fallback; any previous instance is destroyed
        // first so only one stays attached.
        GameObject obj = Instantiate(downloadMgrPrefab) as GameObject;
        obj.transform.parent = transform;
        downloadMgr = obj.GetComponent<DownloadManager>();
    }
#endregion

    public static void InitDownloadMgrDone() {
        if (instance == null) {
            return;
        }
        instance.isInitDone = true;
    }
}
