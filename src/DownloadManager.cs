/*
 * Drives the startup loading sequence as a state machine: SetState records a state code, resets
 * the per-state step counter and does the one-time work for that state, while Update polls a
 * per-state handler every frame. Each handler moves through numbered steps: even steps start an
 * asynchronous load and move to an odd waiting step, and a completion callback such as
 * CallBackLoadDone adds one to step, which lets the next poll continue. The normal path reads the
 * bundled setting data, loads the update-phase language data, and fetches the server list. It then
 * checks for an app update, reads the version files, and fetches game server info. After that it
 * compares resource versions, downloads if needed, loads language and static data, and finally
 * enters STATE_PREENTERGAME. The server addresses, branch and setting parsed along the way are
 * kept in static fields that later requests read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Config;

/// <summary>
/// 游戏下载管理器，负责资源下载，和数据加载
/// </summary>
public class DownloadManager : MonoBehaviour
{
    /// <summary>
    /// State codes passed to SetState; handlers compare against them by value, so the numbers only
    /// need to stay distinct, and the order shown is not enforced anywhere.
    /// </summary>
    public const int STATE_NONE = 0; //开始
    public const int STATE_LOAD_SETTING = 1000; //开始加载Setting
    public const int STATE_PRE_LOADDATA = 1010; //开始预加载资源
    public const int STATE_PRE_LOADMAINCITYLEVLE = 1020;//开始预加载大厅资源
    public const int STATE_DOWNLOADSERVERURL = 1030; //下载登录服务器

    public const int STATE_LOADVERSIONFILE = 1040; //读取版本文件
    public const int STATE_CONNECT = 1050; //连接服务器
    public const int STATE_CHECK_DATA = 1060; //检查是否需要更新数据
    public const int STATE_CHECKDOWNLOAD = 1070;//检测是否需要下载
    public const int STATE_DOWNLOAD = 1080;
    public const int STATE_INITIALIZE = 1090;//开始初始化数据
    public const int STATE_UPDATEVERSION = 1100; // 更新APP
    public const int STATE_PREENTERGAME = 1110; //数据加载完毕，预进入游戏

    public const int STATE_LOADGAMEUPDATELANGUAGE = 1120; //加载游戏发布语言及数据表

    /// <summary>
    /// Shared across the class statically so other code can read the current loading phase without
    /// a reference to the component.
    /// </summary>
    [HideInInspector]
    public static int state = STATE_NONE;
    /// <summary>
    /// Advanced both by the Update handlers and by asynchronous callbacks; odd values usually mean
    /// a request is in flight and the handler is waiting for its callback to add one.
    /// </summary>
    private int step;   //每个状态的执行进度

    /// <summary>
    /// Stays null until LoadSettingDone runs, and the STATE_DOWNLOADSERVERURL poll in Update is
    /// skipped until it is set.
    /// </summary>
    static public SettingTemplateVO setting;
    public static string statisticianServer;

    /// <summary>
    /// gameCode and key are concatenated after the branch number to build the hash sent as safeMd5
    /// in both server-address requests.
    /// </summary>
    public const string gameCode = "3";
    public const string key = "YOUR_SECRET_KEY";

    #region public attribute

	public static string AppId = "0";
    /// <summary>
    /// Base URL taken from field 1 of a successful server-list response; DownloadGameServerAdress
    /// appends a script path to it.
    /// </summary>
    public static string loginServerInfo = "";
    public static string resouceServer = "";
    /// <summary>
    /// Default branch string, replaced by field 4 of the server-list response when that field is
    /// present.
    /// </summary>
    public static string resoruceBanch = "WAN2.5.0_00000_00001";
    #endregion



    private GameObject staticDataCenterObj;

    public static DownloadManager instance;

    #region static functions

    public static DownloadManager GetIntance()
    {
        return instance;
    }



    #endregion

    /// <summary>
    /// Publishes this component as the static instance before any Start runs, so GetIntance returns
    /// it from then on.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

	/// <summary>
	/// Shows the loading panel and begins the chain with the setting load; every later state is
	/// reached from callbacks or Update handlers.
	/// </summary>
	void Start()
	{
        UILoadingPanel.Show(false);
        SetState(STATE_LOAD_SETTING);
	}

    public static bool resourceUpdated_language;
    /// <summary>
    /// 状态机，描述下载完成的状态
    /// </summary>
    /// <param name="newState">newState可取得值在该类上方有定义 </param>
    public void SetState(int newState)
    {
        state = newState;
        // Reset on every state change so the new state's Update handler always begins at step 0,
        // including when a state is re-entered for a retry.
        step = 0;
        TDDebug.LogLoad("DownloadManager State=" + state, DebugLevel.Info);
        switch (state)
        {
            case STATE_LOAD_SETTING:
                // The coroutine calls LoadSettingDone only on success; on a load error it just
                // logs, so the state machine stays in STATE_LOAD_SETTING.
                StartCoroutine( LoadSetting(new RequestServerByteCallBack(LoadSettingDone)));
                break;
            case STATE_LOADGAMEUPDATELANGUAGE:
                StormLocalization.GetInstance().LoadGameUpdateLanguageAsset(new StateChangeCallBack(LoadGameUpdateLanguageDone));
                break;
            case STATE_PRE_LOADDATA:
                UILoadingPanel.SetText(StormLocalization.GetGULK("PreLoadStaticDataCenterFile"), null);
                break;
            case STATE_PRE_LOADMAINCITYLEVLE:
                UILoadingPanel.SetText(StormLocalization.GetGULK("PreLoadMainCityFile"), null);
                break;
            case STATE_DOWNLOADSERVERURL:
                UILoadingPanel.SetText(StormLocalization.GetGULK("LoadServerInfo"), null);
                break;
            case STATE_LOADVERSIONFILE:
                UILoadingPanel.SetText(StormLocalization.GetGULK("CheckNativeResource"), null);
                break;
            case STATE_CONNECT:
                UILoadingPanel.SetText(StormLocalization.GetGULK("ConnectToServer"), null);
                break;
            case STATE_CHECKDOWNLOAD:
                UILoadingPanel.SetText(StormLocalization.GetGULK("CheckResourceUpdate"), null);
                break;
            case STATE_DOWNLOAD:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.DownloadRes);
                UILoadingPanel.SetText(StormLocalization.GetGULK("DownloadUpdate"), null);
                UILoadingPanel.ShowDownload(ResourceManager.downloadCountCur, ResourceManager.downloadCountTotal);
                break;
            case STATE_UPDATEVERSION: 
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.CheckUpdateAPPVersion);
                break;
            case STATE_INITIALIZE:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.InitializeData);
                UILoadingPanel.UpdateLoadingPercent(100, 100);
                UILoadingPanel.SetText(StormLocalization.GetGULK("LoadData"), null);
                break;
            case STATE_PREENTERGAME:
                // The loading panel is hidden either when a resource re-check was running, whose
                // flag is cleared here so it is not seen again, or when the game is not at the
                // login screen; at login the panel is left up.
                if (Main.reCheckRes)
                {
                    UILoadingPanel.HideDownload();
                    UILoadingPanel.Hide();
                    Main.reCheckRes = false;
                }
                else if (Main.curState != GameState.GS_LOGIN)
                {
                    UILoadingPanel.HideDownload();
                    UILoadingPanel.Hide();
                }
                // A session that already logged in moves on to the game server login; otherwise
                // the splash flow is told that the download manager has finished.
                if (LoginManager.curLoginState == LoginState.LS_LOGIN_SUCCESS)
                {
                    LoginManager.GetInstance().SetLoginState(LoginState.LS_LOGIN_GAMESERVER);
                }
                else
                {
                    SplashManager.InitDownloadMgrDone();
                }
                break;
        }
    }

    void Update()
    {
        // A time scale of zero pauses the whole state machine, so no handler polls and no new step
        // starts.
        if (Time.timeScale == 0)
            return;
        switch (state)
        {
            
            case STATE_PRE_LOADDATA:
                UpdatePreLoadData();
                break;
            case STATE_PRE_LOADMAINCITYLEVLE:
                UpdatePreLoadCity();
                break;
            case STATE_DOWNLOADSERVERURL:
                // Guards the server-list request, which needs setting.branchNumber and
                // setting.centerServerAddress.
                if (setting != null)
                {
                    UpdateDownLoadServerUrl();
                }
                break;
            case STATE_UPDATEVERSION:
                UpdateVersion();
                break;
            case STATE_LOADVERSIONFILE:
                UpdateLoadVersionFile();
                break;
            case STATE_CONNECT:
                UpdateConnect();
                break;

            case STATE_CHECKDOWNLOAD:
                UpdateCheckDownLoad();
                break;
            case STATE_DOWNLOAD:
                UpdateDownload();
                break;
            case STATE_INITIALIZE:
                UpdateInitialize();
                break;
        }
    }


    #region 第一步：预加载数据，包含读取静态数据表数据
    /// <summary>
    /// 加载游戏数据，读取静态数据表数据
    /// </summary>
    public void UpdatePreLoadData()
    {
        // Step 0 starts the static data load and moves to 1; CallbackStaticDataCenterLoaded adds
        // one through InitLocalDataCenter, and step 2 moves on to STATE_PRE_LOADMAINCITYLEVLE.
        if (step == 0)
        {
            TDDebug.LogLoad("加载，StaticDataCenter" + state, DebugLevel.Info);
            StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(new StateChangeCallBack(CallbackStaticDataCenterLoaded)));
            step++;
        }
        else if (step == 2)
        {
            SetState(STATE_PRE_LOADMAINCITYLEVLE);
        }
    }
    #endregion

    #region 第二步：预加载大厅主城场景
    /// <summary>
    /// 预加载大厅主城场景
    /// </summary>
    public void UpdatePreLoadCity()
    {
        // Step 0 starts the login scene and waits at 1; the move to STATE_DOWNLOADSERVERURL
        // happens only after something outside this handler raises step to 2.
        if (step == 0)
        {
            Main.StartLoginScene();
            step++;
        }
        else if (step == 2)
        {
            SetState(STATE_DOWNLOADSERVERURL);
        }
    }
    #endregion

    /// <summary>
    /// 加载配置
    /// </summary>
    /// <param name="callBack"></param>
    /// <returns></returns>
    public IEnumerator LoadSetting(RequestServerByteCallBack callBack)
    {
        // The setting file is read from the path returned by AssetBundlePath, and its raw bytes go
        // to the callback for parsing.
        WWW www = new WWW(AssetBundlePath.GetSettingAssetPath());
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            //解析配置数据
            callBack(www.bytes);
        }
        else
        {
            // No retry or state change follows a failed read.
            Debug.LogError(www.error);
        }
    }

    /// <summary>
    /// 加载配置回调
    /// </summary>
    /// <param name="settingAssets"></param>
    void LoadSettingDone(byte[] settingAssets)
    {
        setting = new SettingTemplateVO();

        ByteReader br = new ByteReader(settingAssets);
        Dictionary<string, string> settingData = br.ReadDictionary();
        // Keys missing from the dictionary leave their out variables null, and the defaults are
        // applied further down.
        settingData.TryGetValue("settingID", out var settingIDStr);

		// For platform type 24 the branch is built from the SDK service id and the bundle version,
		// and the setting's branchNumber is used only when that id is empty.
		if (Main.platformType == 24)
		{
            string tdservice = MinoLorGameSdk.getServiceId();
            if(!string.IsNullOrEmpty(tdservice))
                setting.branchNumber = tdservice+"_"+Main.GetInstance().BundleVersion;
			else
                settingData.TryGetValue("branchNumber", out setting.branchNumber);
        }
        else if (Main.platformType == 31)
        {
            int serviceInt = 0;
            int.TryParse(QuickSDKGameSdk.getServiceId(), out serviceInt);

            string gamecode = QuickSDKGameSdk.getGameCodeId();
            // D5 pads the parsed service id to five digits; an id of 42 gives 00042, so the branch
            // becomes BundleVersion + "_Quick_" + gamecode + "_00042", and an id that fails to
            // parse becomes 00000.
            string quickservice = serviceInt.ToString("D5");
            if (!string.IsNullOrEmpty(quickservice))
                setting.branchNumber = Main.GetInstance().BundleVersion + "_Quick_"+ gamecode + "_" + quickservice;
            else
                settingData.TryGetValue("branchNumber", out setting.branchNumber);
        }
        else
        {
            settingData.TryGetValue("branchNumber", out setting.branchNumber);
        }



        settingData.TryGetValue("centerServerAddress", out setting.centerServerAddress);
        settingData.TryGetValue("regionID", out var regionIDStr);
        settingData.TryGetValue("AppID", out var appIDStr);
        // A missing or empty settingID defaults to 1 and a missing or empty regionID defaults to
        // 0.
        setting.settingID = (string.IsNullOrEmpty(settingIDStr)) ? 1 : int.Parse(settingIDStr);
        setting.regionID = (string.IsNullOrEmpty(regionIDStr)) ? 0 : int.Parse(regionIDStr);


        if (!string.IsNullOrEmpty(appIDStr))
        {
            AppId = appIDStr;
        }
        Debug.Log("app id " + appIDStr);

        // Passes the raw regionID text when present; when the key is absent, regionIDStr is null
        // and the defaulted setting.regionID gives "0".
        ReyunUtil.Init(regionIDStr ?? setting.regionID.ToString());

        // The setting is complete at this point, so the server-list poll in Update can run once
        // the language step leads there.
        SetState(STATE_LOADGAMEUPDATELANGUAGE);
    }

    private void LoadMultiLanguageDone()
    {
        TDDebug.LogLoad("完成，多语言文本" + state, DebugLevel.Info);
        StormLocalization.Init();
    }        

    #region 多语言加载
    void LoadMultiLanguageDoneAndStepPlus()
    {
        TDDebug.LogLoad("完成，多语言文本" + state, DebugLevel.Info);
        StormLocalization.Init();
        step++;
    }
    #endregion

    private void LoadGameUpdateLanguageDone()
    {
        StormLocalization.InitGameUpdateLanguage();
        // On an unsupported device a notice is opened that refers back to QuitGame, and the method
        // returns without advancing, so loading stops here.
        if (!Main.CheckDevicesSupport())
        {
            Main.canSupportDevice = false;
            UIPanelManagerGlobal.instance.OpenPanel("Global/UILogPanel", StormLocalization.GetGULK("Notice_Refuse_login"), gameObject, "QuitGame", string.Empty);
            return;
        }
        SetState(STATE_DOWNLOADSERVERURL);
    }

    private void UpdateVersion()
    {
        UILoadingPanel.UpdateLoadingPercent(20, 40);
        // Polled every frame: it proceeds when no app update is required, or when the player has
        // made the update choice and ChoosedUpdate returns false; otherwise it stays in this
        // state.
        if (!UpdateVersionManager.GetInstance().CheckIfAppShouldUpdate())
        {
            SetState(STATE_LOADVERSIONFILE);
        }
        else if (UpdateVersionManager.GetInstance().IsChoosedUpdateState())
        {
            if (!UpdateVersionManager.GetInstance().ChoosedUpdate())
            {
                SetState(STATE_LOADVERSIONFILE);
            }
        }
    }

    private void UpdateDownLoadServerUrl()
    {
        UILoadingPanel.UpdateLoadingPercent(5, 20);
        // Step 0 sends the request and waits at 1; SetServerInfos calls CallBackLoadDone only for
        // status 100, which makes step 2 and lets the next poll move to STATE_UPDATEVERSION.
        if (step == 0)
        {
            TDDebug.LogLoad("开始下载 sever配置(根据setting表里的配置)", DebugLevel.Info);
            DownloadServersAdress(new RequestServerCallBack(SetServerInfos));
            step++;
        }
        else if (step > 1)
        {
            SetState(STATE_UPDATEVERSION);
        }
    }


    private void SetServerInfos(string strResponse)
    {
        // GET passes an empty string on any request error, so an empty response means a network
        // failure; the Retry choice refers to RetryDownLoadServerInfo, which re-enters this state
        // and resends the request.
        if (string.IsNullOrEmpty(strResponse))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("InternetDisable"), gameObject, "RetryDownLoadServerInfo", string.Empty, StormLocalization.GetGULK("Retry"), string.Empty);
            Debug.LogError("下载登陆服务器地址时网络连接错误,请检查您的网络设置");
        }
        else
        {
            Debug.Log(strResponse);
            TDDebug.LogLoad("!!!!!!!!!!!第一次登陆得地址!!!!!!!!!!" + strResponse, DebugLevel.Info);
            // The response is semicolon-separated, with a numeric status in field 0 and addresses
            // after it; for example, "100;L;R;S;B" sets the login, resource and statistics servers
            // to L, R and S and the branch to B.
            string[] serverInfos = strResponse.Split(';');
            for (int i = 0; i < serverInfos.Length;)
            {
                // The loop body always ends with break, so only field 0 is checked as the status,
                // once.
                string statue = serverInfos[0];
                int result;
                bool isNumeric = int.TryParse(statue, out result);
                if (isNumeric)
                {
                    if (result == 100)
                    {
                        loginServerInfo = serverInfos[1];
                        resouceServer = serverInfos[2];
                        statisticianServer = serverInfos[3];
                        Main.GetInstance().SendMarkPointInfo(EmMarkPoint.OpenGame);
                        // Field 4 holds the resource branch; more than eight fields also carry app
                        // update info.
                        if (serverInfos.Length > 4)
                        {
                            resoruceBanch = serverInfos[4];
                            TDDebug.LogLoad("resoruceBanch:" + resoruceBanch, DebugLevel.Info);
                            // UpdateVersionManager is added to this GameObject on demand so that
                            // GetInstance can return it for the call below.
                            if (serverInfos.Length > 8)
                            {
                                if (gameObject.GetComponent<UpdateVersionManager>() == null)
                                {
                                    gameObject.AddComponent<UpdateVersionManager>();
                                }
                                // Fields 5, 8 and 7 are passed in that order, with field 9 as a
                                // fourth value when it exists and an empty string otherwise.
                                if(serverInfos.Length > 9)
                                    UpdateVersionManager.GetInstance().SetUpdateInfo(serverInfos[5], serverInfos[8], serverInfos[7], serverInfos[9]);
                                else
                                    UpdateVersionManager.GetInstance().SetUpdateInfo(serverInfos[5], serverInfos[8], serverInfos[7],string.Empty);

                            }
                        }
                        // This is the only call that moves the server-list state forward; statuses
                        // 101 and 102 open a quit notice instead.
                        CallBackLoadDone();
                    }

                    else if (result == 102)
                    {
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"), gameObject, "QuitGame", string.Empty, string.Empty, string.Empty);
                        Debug.LogError("请求客户端公共服务信息客户端批次号无效");
                    }
                    else if (result == 101)
                    {
                        MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"), gameObject, "QuitGame", string.Empty, string.Empty, string.Empty);
                        Debug.LogError("请求客户端公共服务信息无效参数");
                    }
                }
                break;
            }
        }
    }

    #region 第三步：读取版本文件
    /// <summary>
    /// 读取版本文件
    /// </summary>
    private void UpdateLoadVersionFile()
    {
        UILoadingPanel.UpdateLoadingPercent(40, 60);
        // Two version loads run back to back: step 0 starts the package version and waits at 1,
        // the callback makes 2, step 2 starts the persistent version and waits at 3, and the
        // second callback makes 4, which connects.
        switch (step)
        {
            case 0:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.LoadVersionFileStart);
                StartCoroutine(ResourceManager.GetInstance().LoadPackageVersion(new StateChangeCallBack(CallBackLoadDone)));
                step++;
                break;
            case 2:
                StartCoroutine(ResourceManager.GetInstance().LoadPersistentVersion(new StateChangeCallBack(CallBackLoadDone)));
                step++;
                break;
            case 4:
                Main.GetInstance().SendMarkPointInfo(EmMarkPoint.LoadVersionFileEnd);
                SetState(STATE_CONNECT);
                break;
        }
    }
    #endregion

    #region 第四步：连接服务器，下载游戏服务器地址
    private void UpdateConnect()
    {
        UILoadingPanel.UpdateLoadingPercent(60, 80);
        // Step 0 only logs and advances, so the request goes out on the following frame.
        if (step == 0)
        {
            TDDebug.LogLoad("发送设备信息完毕", DebugLevel.Info);
            step++;
        }
        else if (step == 1)
        {
            Main.GetInstance().SendMarkPointInfo(EmMarkPoint.ConnectCenterServerStart);
            // SetGameServerInfo raises step to 3 only when the response parses; if parsing fails,
            // step stays at 2 and this state does not advance.
            DownloadGameServerAdress(new RequestServerCallBack(SetGameServerInfo));
            step++;
        }
        else if (step > 2)
        {
            TDDebug.LogLoad("检测是否有需要下载的东西", DebugLevel.Info);
            SetState(STATE_CHECKDOWNLOAD);
        }
    }
    #endregion

    #region 第五步：检查文件版本是否有更新
    /// <summary>
    /// 检查文件版本是否有更新
    /// </summary>
    private void UpdateCheckDownLoad()
    {
        UILoadingPanel.UpdateLoadingPercent(80, 100);
        switch (step)
        {
            case 0:
                // The offline debug flag skips all version checks and goes straight to data
                // initialization.
                if (TDDebug.DonotCheckRes_WorkOffline)
                {
                    SetState(STATE_INITIALIZE);
                }
                else
                {
                    // The fast comparison decides whether the server version file is needed at
                    // all; when it returns false, initialization starts and step is not advanced.
                    if (ResourceManager.GetInstance().CompareVersionFast(true))
                    {
                        StartCoroutine(ResourceManager.GetInstance().LoadServerVersion(new StateChangeCallBack(CallBackLoadDone)));
                    }
                    else
                    {
                        SetState(STATE_INITIALIZE);
                        break;
                    }
                    step++;
                }
                break;
            // Runs after LoadServerVersion's callback has raised step from 1 to 2; the full
            // comparison sets ResourceManager.NeedUpdateLocalVersionFile, which is read on the
            // next frame.
            case 2:
                ResourceManager.GetInstance().CompareVersionWithServer();
                step++;
                break;
            case 3:
                // When an update is needed, this step is polled until the player's choice is
                // recorded: accepting downloads, and declining initializes with the current
                // resources.
                if (ResourceManager.NeedUpdateLocalVersionFile)
                {
                    if (ResourceManager.GetInstance().IsChoosedUpdateState())
                    {
                        if (ResourceManager.GetInstance().ChoosedUpdate())
                        {
                            SetState(STATE_DOWNLOAD);
                        }
                        else
                        {
                            SetState(STATE_INITIALIZE);
                        }
                    }
                    else
                    {
                        // Without a choice yet, step stays at 3 and the check repeats on the next
                        // frame.
                        break;
                    }
                }
                else
                {
                    SetState(STATE_INITIALIZE);
                }
                break;
        }
    }
    #endregion

    #region 第六步：下载文件 并保存到本地
    private void UpdateDownload()
    {
        switch (step)
        {
            case 0:
                // Step 0 starts the download and waits at 1; the completion callback makes 2,
                // which moves to initialization.
                ResourceManager.ToDownloadResource(new StateChangeCallBack(CallBackLoadDone));
                UILoadingPanel.SetLoadingPercent(0);
                step++;
                break;
            case 2:
                SetState(STATE_INITIALIZE);
                break;
        }
    }
    #endregion

    #region 第七步：数据加载

    /// <summary>
    /// 初始化数据
    /// </summary>
    private void UpdateInitialize()
    {
        UILoadingPanel.UpdateLoadingPercent(100, 100);

        // Step 0 loads the full language data and waits at 1, and LoadMultiLanguageDoneAndStepPlus
        // makes 2. Step 2 loads static data and waits at 3, and InitLocalDataCenter makes 4.
        if (step == 0)
        {
            TDDebug.LogLoad("加载，多语言文本" + state, DebugLevel.Info);
            StormLocalization.GetInstance().LoadLanguageAsset(new StateChangeCallBack(LoadMultiLanguageDoneAndStepPlus));
            step++;
        }
        else if (step == 2)
        {
            TDDebug.LogLoad("加载，StaticDataCenter" + state, DebugLevel.Info);
            UILoadingPanel.UpdateLoadingPercent(0, 10);
            StartCoroutine(AssetBundleLoader.LoadStaticDataCenter(new StateChangeCallBack(CallbackStaticDataCenterLoaded)));
            step++;
        }
        else if (step == 4)
        {
            // The awake notification is sent before the state change, and SetState for
            // STATE_PREENTERGAME may start the game server login right away.
            MarkGameAwake();
            SetState(STATE_PREENTERGAME);
            if (Main.platformType == 8)
            {
                AppStoreGameSDK.GetInstance().SDKInitCharge();
            }
        }
    }

    /// <summary>
    /// 第一次加载
    /// </summary>
    void InitLocalDataCenter()
    {
        // The static data can be loaded twice, during preload and during initialization, so the
        // earlier instance is destroyed first to avoid keeping two copies.
        if (staticDataCenterObj != null)
        {
            Destroy(staticDataCenterObj);
        }
        // Reads the bundle that AssetBundleLoader.LoadStaticDataCenter left in its static field;
        // the instance is parented under this object so it lives as long as the manager does.
        var assetObj = AssetBundleLoader.staticDataCenterAssetBundle.mainAsset as GameObject;

        staticDataCenterObj = Instantiate(assetObj) as GameObject;
        staticDataCenterObj.transform.parent = this.transform;

        // The data map is built only after the prefab has been instantiated.
        StaticDataCenter.InitDataMap();

        // Unload(false) frees the bundle while keeping the objects already loaded from it, and the
        // field is cleared so a later load starts fresh.
        AssetBundleLoader.staticDataCenterAssetBundle.Unload(false);
        AssetBundleLoader.staticDataCenterAssetBundle = null;
        step++;
    }
    /// <summary>
    /// 回调，StaticDataCenter加载完成后
    /// </summary>
    private void CallbackStaticDataCenterLoaded()
    {
        // Shared completion callback for both static data loads, and it advances step for
        // whichever state is current.
        InitLocalDataCenter();
        TDDebug.LogLoad("完成，StaticDataCenter" + state, DebugLevel.Info);
    }

    private void MarkGameAwake()
    {
        string url = LoginManager.GetUrl(EURLTYPE.E_URL_AWAKEGAME);

        // No request is sent when the awake URL is not configured.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        NetService.instance.StartNewCoroutine(url, null, false);
    }

    /// <summary>
    /// 游戏中心服务器地址
    /// </summary>
    public void DownloadServersAdress(RequestServerCallBack callback)
    {
        string clientBatch = setting.branchNumber;
        // The hash input is the branch number, then gameCode, then key, concatenated; the result
        // is uppercased before it is sent.
        string safeMd5 = MUtils.Get16Md5Str(clientBatch + gameCode + key).ToUpper();
        string url = setting.centerServerAddress;
        // centerServerAddress is used as a format string whose {0}, {1} and {2} receive the
        // branch, the game code and the hash.
        url = string.Format(url, clientBatch, gameCode, safeMd5); ;
        TDDebug.LogLoad("DownloadServersAdress:" + url, DebugLevel.Info);
        StartCoroutine(GET(url, callback));
    }
	
	/// <summary>
	/// 重新获取服务器地址
	/// </summary>
	private void RetryDownLoadServerInfo()
	{
		// Re-entering the state resets step to 0, so the next Update poll sends the server-list
		// request again.
		SetState(STATE_DOWNLOADSERVERURL);
	}
    private void QuitGame()
    {
        Application.Quit();
    }

	/// <summary>
	/// 游戏服务器地址
	/// </summary>
	public void DownloadGameServerAdress(RequestServerCallBack callback)
    {
        string clientBatch = setting.branchNumber;
        string safeMd5 = MUtils.Get16Md5Str(clientBatch + gameCode + key).ToUpper();
        // Builds the query on the login server base URL from the server list, using the same
        // branch, game code and hash as the server-list request.
        string url = string.Format(loginServerInfo + "clientGameServerData.py?clientBatch={0}&gameCode={1}&safeMd5={2}", clientBatch, gameCode, safeMd5);

        // Every space is removed from the whole URL, including any inside the base address or the
        // branch.
        url = url.Replace(" ", "");

        TDDebug.LogLogin("DownLoadGameServerAddress url = " + url);
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        StartCoroutine(GET(url, callback));
    }
    /// <summary>
    /// 设置游戏地址
    /// </summary>
    public void SetGameServerInfo(string strResponse)
    {
        // Parsing and storing are left to LoginManager; only a true result advances UpdateConnect.
        if (LoginManager.SetGameServerInfoByStr(strResponse))
        {
            step++;
        }
    }
    #endregion

    public void CallBackLoadDone()
    {
        // Generic completion callback: it adds one to step, and the current state's handler picks
        // that up on its next poll.
        step++;
    }

    public IEnumerator GET(string url, RequestServerCallBack callBack)
    {
        TDDebug.LogLoad(url, DebugLevel.Info);
        WWW www = new WWW(url);
        yield return www;
        // On failure the callback receives an empty string instead of an error, so callers treat
        // an empty response as a failed request.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("GET" + url + "请求失败 error is :" + www.error);
            if (callBack != null)
            {
                // A null callback is allowed, in which case the result is only logged.
                callBack(string.Empty);
            }
        }
        else
        {
            TDDebug.LogLoad("request ok : " + www.text, DebugLevel.Info);
            if (callBack != null)
            {
                callBack(www.text);
            }
        }
    }
}
