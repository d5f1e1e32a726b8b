/*
 * Keeps one persistent game controller that starts the app, moves the game between its states and
 * loads the scene for each state. Awake keeps a single instance across scene loads and attaches
 * helper components to it; Start sets up the screen, hooks the log into error reporting, reads the
 * platform type and opens the splash panel. Most static Start*Scene methods do the same steps:
 * return while LoadingManager is busy, call ChangeGameState to record the old and new state, then
 * start a full load, a FastLoad or a FastSwitch. A panel to open after the change is stored by
 * SetChangeScenePanel and opened once by OpenChangeScenePanel, and CreateLevelManager and
 * DestroyLevelManager keep one level-manager component per state family on levelManagerGo. The
 * class also sets the global time scale from a speed factor, a slow factor and a pause flag, sends
 * error, mark-point and timing reports as HTTP GETs, and schedules a forced return to login at the
 * next 05:00 server time.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using FengBao_StaticData;
using FengBao_NDK;

/// <summary>
/// Most state lives in static fields, so the static scene methods work without an instance; only
/// the coroutine, level-manager and reporting methods need the object registered in _instance.
/// </summary>
public class Main : MonoBehaviour
{
    public const string LOGIP = "127.0.0.1";
    /// <summary>
    /// Set on the component and added to error reports, mark-point URLs and message-timing URLs.
    /// </summary>
    public string BundleVersion;    //配置文件版本号
    /// <summary>
    /// Together with lastErrorStackTrace, holds the most recent error so an identical error logged
    /// again right after it is not reported a second time.
    /// </summary>
    private string  lastErrorCondition  = string.Empty;
    private string  lastErrorStackTrace = string.Empty;
    private int sendErrorInfoTimes = 0;
    
    /// <summary>
    /// PVE还是PVP
    /// </summary>
    public static BattleType        battleType;
    /// <summary>
    /// 是否为噩梦副本
    /// </summary>
    public static BattleXtreme      isXtreme;
    /// <summary>
    /// gameMode
    /// </summary>
    public static EBattleGameMode   gameMode;
    /// <summary>
    /// 进入游戏选择副本
    /// </summary>
    public static int               waveID;
    /// <summary>
    /// Derived as waveID / 100 in StartBattleScene and StartClubPVEScene, but passed in directly by
    /// StartWarHighestPVEScene.
    /// </summary>
    public static int               levelID;
    /// <summary>
    /// 进入游戏之前需要切场景打开的面板ID
    /// </summary>
    private static string           changeSceneOpenPanelID;
    /// <summary>
    /// 打开带参面板参数
    /// </summary>
    private static object[]         changeSceneOpenParams;

    //我方PVP时，我's头像ID
    public static int myIcon;
    public static bool pvpSkipPlay;

    /// <summary>
    /// ChangeFPS chooses FPS_DEFAULT or FPS_LOADING when it runs, so a new value here only takes
    /// effect on the next ChangeFPS call, which also recomputes standardDeltaTime.
    /// </summary>
    public static int FPS_DEFAULT = 30;
    public static int FPS_PVE = 30;
    public static int FPS_LOADING = 10;

    /// <summary>
    /// 上一次离开主界面时 Camera的位置(world)
    /// </summary>
    public static Vector4 preMainCityCameraPos = Vector4.zero;

    /// <summary>
    /// Both fields are written only by ChangeGameState, which copies curState into prevState before
    /// it sets the new state.
    /// </summary>
    public static GameState         curState  = GameState.GS_NONE;
    public static GameState         prevState = GameState.GS_NONE;
    /// <summary>
    /// 游戏游戏状态需要切换并打开面板
    /// </summary>
    private static bool             changeSceneOpenPanel = false;
    /// <summary>
    /// 是否打开带参面板
    /// </summary>
    private static bool             changeSceneOpenPanelHasParam = false;
    private static Main				_instance;
    
    /// <summary>
    /// InitDownloadMgrDone adds one to this counter and EnterReCheckDownLoadState sets it to 4.
    /// </summary>
    private static int              initingStep = 0;  //登录进程锁
    
    public static int               platformType = 0;

    public static bool              isPause = false;//游戏暂停
    
    /// <summary>
    /// 游戏主相机(全局)
    /// </summary>
    public GameObject               levelManagerGo;
    /// <summary>
    /// 关卡管理器(根据不同情境切换不同的levelmanager)
    /// </summary>
    public static LevelManagerBase  levelManager;
    /// <summary>
    /// 黑底腐败加载背景camera
    /// </summary>
    public GameObject               loadingBgCamera;
    
    //是否可以支持当前设备
    public static bool              canSupportDevice = true;
    /// <summary>
    /// 重新检查存储镜像列表
    /// </summary>
    public static bool              reCheckRes = false;

    private static TimerSchedule.TimerDelegate eg;

    // 针对PVE变速变帧
    public static float standardDeltaTime = 0.033f;
    /// <summary>
    /// Time.timeScale is always set to gameTimeScale * slowTimeScale, except while Pause holds it
    /// at 0; keeping the two factors apart lets a speed-up and a slow-down be set and undone
    /// independently.
    /// </summary>
    private static float gameTimeScale = 1f;
    private static float slowTimeScale = 1f;
    /// <summary>
    /// 取消打开界面
    /// </summary>
    public static void CancelChangeScenePanel()
    {
        // Only the flag is cleared; the stored ID and arguments stay until the next
        // SetChangeScenePanel overwrites them.
        changeSceneOpenPanel = false;
    }
    /// <summary>
	/// 设置变换场景时打开的不带参的界面ID
	/// </summary>
    /// <param name="id"></param>
	public static void SetChangeScenePanel(string id)
    {
        // Clearing HasParam here keeps the arguments left over from an earlier call with arguments
        // from being sent to this panel.
        changeSceneOpenPanel = true;
        changeSceneOpenPanelID = id;
        changeSceneOpenPanelHasParam = false;
    }
    /// <summary>
    /// 设置变换场景时打开的带参界面
    /// </summary>
    /// <param name="id"></param>
    /// <param name="args"></param>
    public static void SetChangeScenePanel(string id, params object[] args)
    {
        // A call with only an ID, such as SetChangeScenePanel("City/ArenaPanel"), binds to the
        // overload without params, so this version runs only when at least one extra argument is
        // given.
        changeSceneOpenPanel = true;
        changeSceneOpenPanelID = id;
        changeSceneOpenPanelHasParam = true;
        changeSceneOpenParams = args;
    }

    public static void OpenChangeScenePanel()
    {
       
        if (changeSceneOpenPanel)
        {
            // The flag is cleared before the panel opens, so each stored request opens its panel
            // at most once, even if the panel calls back into this method.
            changeSceneOpenPanel = false;
            if (IsInClub() || IsInClubBattle())
            {
                UIPanelManagerLocal.instance.OpenPanel(changeSceneOpenPanelID, changeSceneOpenPanelHasParam ? changeSceneOpenParams : null);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel(changeSceneOpenPanelID, changeSceneOpenPanelHasParam ? changeSceneOpenParams : null);
            }
        }
    }

    /// <summary>
    /// 获取main实例
    /// </summary>
    /// <returns></returns>
    public static Main GetInstance()
    {
        // Returns null until the first Awake has run.
        return _instance;
    }
//-------------------------------------------------------------------------------------------
// 基本的Unity函数
    void Awake()
    {
        // Resets the time scale, because a pause or speed change from an earlier instance would
        // otherwise carry over.
        Time.timeScale = 1;
        DontDestroyOnLoad(gameObject);


        // When a second Main wakes, the older one's whole GameObject is destroyed and the newer
        // one takes over _instance, so helper components are never left attached twice.
        if (_instance != null)
        {
            //同一个游戏只能执行一份代码
            GameObject.Destroy(_instance.gameObject);
        }
        // The helpers are attached to this object, so they share its DontDestroyOnLoad lifetime
        // and are destroyed with it.
        AddJNICallBackScripts();
        AddOtherScripts();
        _instance = this;
    }

    private void ResetAppBadgeIcon()
    {
        
    }

    /// <summary>
    /// 添加用于接收安卓回调的脚本
    /// </summary>
    void AddJNICallBackScripts()
    {
        gameObject.AddComponent<JuheCallbackMessage>();
        gameObject.AddComponent<AppStoreCallBackMessage>();
        gameObject.AddComponent<WeiXinCallback>();
        gameObject.AddComponent<QuickSDKCallbackMessage>();
    }

    void AddOtherScripts()
    {
        gameObject.AddComponent<LoginManager>();
		gameObject.AddComponent<RechargeManager>();
        gameObject.AddComponent<TimerSchedule>();
        gameObject.AddComponent<VideoPlayer>();
        gameObject.AddComponent<SetUpInfoManager>();
    }

    /// <summary>
    /// 游戏初始化
    /// </summary>
    void Start()
    {
        // Keeps the screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        LockScreenOrientation(false);
        // 异常收集
        Application.logMessageReceived += ProgressExceptionReport;
        //获取渠道ID
        platformType = AndroidIntraction.getPlatformType();
        // platformType is read once here; AndroidEscape, InitLoginGame and GetADChannelID branch
        // on it, and error reports and mark points send it.
        print("AndroidIntraction.getPlatformType() " + platformType);
        TalkingDataCpa.Init(platformType.ToString());
        // The splash is opened last, after the log hook and platform type are ready, so errors
        // during splash are reported with the right platform.
        StartSplash();
    }

    // 初始化平台登录
    public void InitLoginGame()
    {
        BasePlatform platformController = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platformController != null)
        {
            // Platform initialisation is skipped for platform type 23, but the login state below
            // is still set.
            if(platformType != 23)
            {
                print("currrent type" + platformType.ToString());
                platformController.pxPlatformInit();
            }      
        }
        // The login flow moves to choosing a login type even when no platform controller exists.
        LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }


    /// <summary>
    /// 检查是否锁定屏幕为横屏
    /// </summary>
    static public void LockScreenOrientation(bool islock)
    {
        // Portrait rotation is disabled in both cases; islock only decides whether the device may
        // still flip between the two landscape sides.
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        if (islock)
        {
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
        }
        else
        {
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
        }
    }

    public static bool CheckDevicesSupport()
    {
        // True only when the CPU count and the system memory both reach the Config limits; falling
        // short on either one makes the device unsupported.
        return !(SystemInfo.processorCount < Config.limitProcessorCount || SystemInfo.systemMemorySize < Config.limitMemory);
    }

    /// <summary>
    /// 监听进入游戏时间 且当人暂时退出游戏时 清除游戏所有的计数器 防止后台运行时间过长
    /// </summary>
    /// <param name="enterBack"></param>
    void OnApplicationPause(bool enterBack)
    {
        // ServerTimer is told about both going to the background and coming back.
        ServerTimer.OnApplicationPause();
        // enterBack is false when the app comes back to the foreground.
        if (!enterBack)
        {
            if (LoginManager.GetInstance() != null && !string.IsNullOrEmpty(LoginManager.GetInstance().userID))
            {
                // Restarts the analytics session ended at GameDestroy below, but only for a
                // logged-in user; it reads the role name, so roleInfoData must be filled whenever
                // userID is set.
                TalkingDataScript.TalkingGame.GameStart(platformType + "_" + GetADChannelID(), LoginManager.GetInstance().userID, AccountType.ANONYMOUS, Gender.FEMALE);
                TalkingDataScript.TalkingGame.GameChangeServer(TalkingDataScript.strGameServer);
                TalkingDataScript.TalkingGame.GameChangeName(RoleDataCenter.roleInfoData.roleInfoBean.name);
            }
	        NotificationManager.GetInstance().CancelNotifyBack();
	        
        }
        else
        {
            // Ends the analytics session and schedules the return notification while the app is in
            // the background.
            TalkingDataScript.TalkingGame.GameDestroy();
            NotificationManager.GetInstance().NotifyBack();
        }
    }

    void OnApplicationQuit()
    {
        TalkingDataScript.TalkingGame.GameDestroy();
        ReyunUtil.ExitSDK();
       
    }
    /// <summary>
    /// 收集需要上传的客户端异常信息
    /// </summary>
    /// <param name="condition"></param>
    /// <param name="stackTrace"></param>
    /// <param name="type"></param>
    private void ProgressExceptionReport(string condition, string stackTrace, LogType type)
    {
        //存储最新条件链
        bool needReport = true;
        // Only errors and exceptions are handled; warnings and plain logs are ignored.
        if (LogType.Exception == type || LogType.Error == type)
        {
            // Skips only an immediate repeat: the sequence A, A, B, A is reported as A, B, A, so
            // an exception thrown every frame is sent once until a different error comes in
            // between.
            if (condition == lastErrorCondition && stackTrace == lastErrorStackTrace)
            {
                needReport = false;
            }

            // The last error is updated even for a duplicate, so the next comparison is always
            // against the most recent error.
            lastErrorCondition = condition;
            lastErrorStackTrace = stackTrace;
            //上传客户端异常日志
            if (needReport)
            {
                sendErrorInfoTimes++;
                
                // Every new error is both sent to the statistics server and appended to a local
                // error_out.txt entry tagged with the current time.
                SendException(type, condition + "\n" + stackTrace);
                if (type == LogType.Exception)
                {
                    TDDebug.WriteFile("[Exception]" + MUtils.GetTimeStringByCSHARP(System.DateTime.Now) + "\n" + condition + "\n" + stackTrace
                       , "error_out.txt", false);
                }
                else
                {
                    TDDebug.WriteFile("[Error]" + MUtils.GetTimeStringByCSHARP(System.DateTime.Now) + "\n" + condition + "\n" + stackTrace
                        , "error_out.txt", false);
                }
            }
        }
    }

    /// <summary>
    /// 通知统计接口 发送错误信息
    /// </summary>
    /// <param name="type">客户端错误类型</param>
    /// <param name="errorInfo">错误信息</param>
    private void SendException(LogType type, string errorInfo)
    {
        //roleName 是需要转码两次的
        string url = string.Empty;
        // The error text is encoded twice, as the role and platform names are below, so the
        // receiving side has to decode twice.
        errorInfo = MUtils.UrlEncode(errorInfo);
        errorInfo = MUtils.UrlEncode(errorInfo);
        string serverId = string.Empty;
        //获取当前服务器ID需要进行判断，因为有些逻辑会再取服务器数据之前就会报错
        if (LoginManager.GetEffectServerInfo() != null)
        {
            // serverId stays empty when an error happens before any server has been chosen.
            serverId = LoginManager.GetEffectServerInfo().serverID.ToString();
        }

        //创建异常链接
        if (RoleDataCenter.roleInfoData != null &&
            RoleDataCenter.roleInfoData.roleInfoBean != null &&
            !string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            // The argument order must match the placeholders in Config.ExceptionMarkUrl; role key
            // and name are filled only when a named role is loaded, and the other branch sends
            // them as empty strings.
            url = string.Format(Config.ExceptionMarkUrl, DownloadManager.statisticianServer,
                                "3", SystemInfo.deviceUniqueIdentifier,
                                RoleDataCenter.roleInfoData.roleInfoBean.roleKey,
                                MUtils.UrlEncode(MUtils.UrlEncode(RoleDataCenter.roleInfoData.roleInfoBean.name)), errorInfo, type, BundleVersion, platformType, MUtils.UrlEncode(MUtils.UrlEncode(PlatformName.GetPlatformName())), serverId);
        }
        else
        {
            url = string.Format(Config.ExceptionMarkUrl, DownloadManager.statisticianServer,
                                "3", SystemInfo.deviceUniqueIdentifier, string.Empty,
                                string.Empty, errorInfo, type, BundleVersion, platformType, MUtils.UrlEncode(MUtils.UrlEncode(PlatformName.GetPlatformName())), serverId);
        }

        StartCoroutine(SendInfobyHttp(url.ToString()));
    }

    /// <summary>
    /// 通知统计打点接口 发送打点消息
    /// </summary>
    /// <param name="markPoint"></param>
    public void SendMarkPointInfo(Config.EmMarkPoint markPoint)
    {
        // These defaults are partly overwritten below: os always ends up "android", idc holds the
        // MAC address and mac holds the IMEI, while serialid and uid stay the device identifier.
        string os = "windows";
        string serialid = SystemInfo.deviceUniqueIdentifier;
        string uid = SystemInfo.deviceUniqueIdentifier;
        string mac = SystemInfo.deviceUniqueIdentifier;
        string idc = string.Empty;
        string operatorId = PlatformName.GetPlatformName();
        string osType = SystemInfo.operatingSystem;
        string bundle = GetInstance().BundleVersion;
        // The ad channel is "0" when download settings are not loaded yet.
        string ad = DownloadManager.setting == null ? "0" : GetADChannelID();
        int platform = platformType;
        int serverId = LoginManager.GetEffectServerInfo() == null ? 0 : LoginManager.GetEffectServerInfo().serverID;
		os = "android";
		idc = AndroidIntraction.getMacAddress();
		mac = AndroidIntraction.getIMEI();

        string urlTemp = DownloadManager.statisticianServer + "/" + Config.StartGameMarkPointUrl;
        // The placeholder order of Config.StartGameMarkPointUrl must match this argument list.
        string url = string.Format(urlTemp, "3", DownloadManager.AppId, platform, ad, serverId, os, serialid, uid, mac, idc, operatorId, osType, bundle, markPoint);
        // All spaces are removed from the finished URL, including any inside values such as the
        // operating-system string.
        url = url.Replace(" ", string.Empty);
        StartCoroutine(SendInfobyHttp(url.ToString()));
    }
    /// <summary>
    /// 接受客户端消息发送统计请求
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="finalTime"></param>
    /// <param name="receiveServerTime"></param>
    public void SendMsgHandlerUrl(MsgWriter msg, long finalTime, long receiveServerTime)
    {
        string url = string.Empty;
        string serverId = string.Empty;
        if (LoginManager.GetEffectServerInfo() != null)
        {
            serverId = LoginManager.GetEffectServerInfo().serverID.ToString();
        }
        // roleKey stays 0 unless a role with a name is loaded, in the same way SendException
        // decides whether to send role data.
        long roleKey = 0;
        if (RoleDataCenter.roleInfoData != null &&
            RoleDataCenter.roleInfoData.roleInfoBean != null &&
            !string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        }

        // The fourth timing value is finalTime minus the message's send time; for example, 1500
        // and 1200 give 300, in whatever unit both timestamps use.
        url = string.Format(Config.MsgHandleTimeUrl, DownloadManager.statisticianServer,
                            "3",
                            serverId, roleKey, BundleVersion, msg.serialID,
                            msg.messageID, finalTime - msg.sendTimeOnserverTime, msg.sendTimeOnserverTime,
                            receiveServerTime, SystemDataCenter.minProcessTime, msg.sendTimes,
                            LoginManager.uniqueId, SystemDataCenter.Now());
        StartCoroutine(SendInfobyHttp(url.ToString()));
    }
    /// <summary>
    /// 使用HTTP请求传输数据
    /// </summary>
    /// <returns></returns>
    public IEnumerator SendInfobyHttp(string url)
    {
        // The request is sent without checking its result; the coroutine ends when the response
        // arrives and the reply is dropped.
        WWW www = new WWW(url);
        yield return www;
    }

	// Update is called once per frame
	void Update ()
    {
        // All per-frame work stops when no instance is registered or the device was judged
        // unsupported.
        if (_instance == null || !canSupportDevice)
        {
            return;
        }
        //屏蔽android退出游戏
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
        	// On Android the back key never closes the app directly; it opens an exit or hint
        	// panel, or hands off to the platform's exit flow.
        	AndroidEscape();
        }
        
        //音量调节
        RoleDataCenter.UpdateLouder();
        // Role data and the server timer are advanced once per frame.
        RoleDataCenter.UpdateStrengthEnergy();
        ServerTimer.UpdateServerTimer();
    }
    /// <summary>
    /// android返回键
    /// </summary>
    private void AndroidEscape()
    {
        // Only the QuickSDK platform type checks the platform controller; if that controller is
        // missing, no panel opens, but the notification steps below still run.
        if(platformType == (int)EmPlatformRype.QUICK_SDK)
        {
            BasePlatform platformController = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (platformController != null)
            {
                // When the SDK reports "1" for exit-dialog support, the platform's own exit flow
                // replaces the game's panels.
                if ((QuickSDKGameSdk.IsShowExitDialogSupport()).Equals("1")) // 盈火平台
                {
                    platformController.pxPlatformExit();
                }
                else if(IsInLogin()) //其他平台
                {
                    UIPanelManagerGlobal.instance.OpenPanel("Global/GameExitPanel");
                }
                else
                {
                    // Outside the login screen, the back key opens the hint panel with argument 0
                    // instead of the exit panel.
                    UIPanelManagerGlobal.instance.OpenPanel("Global/UILuckyValueHintPanel",new object[]{0});
                }
            }
        }
        else
        {
            if (IsInLogin())
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/GameExitPanel");
            }
            else
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/UILuckyValueHintPanel",new object[]{0});
            }
        }
        // A return notification is scheduled at once and cancelled again after 600000
        // TimerSchedule time units under the "NotifyBack" key.
        NotificationManager.GetInstance().NotifyBack();
        TimerSchedule.GetInstance().AddSchedule("NotifyBack", delegate ()
        {
            NotificationManager.GetInstance().CancelNotifyBack();
        }, 600000L);
    }


    /// <summary>
    /// 暂停游戏（打开面板时调用）
    /// </summary>
    public static void Pause()
    {
        // Calling it again while already paused does nothing, so nested panel opens do not change
        // the state twice.
        if (!isPause)
        {
            Time.timeScale = 0;
            isPause = true;
            // Click effects are cleared when the pause starts, so they do not stay on screen
            // beside a newly opened panel.
            UIPanelManagerGlobal.ClearClickEffect();//处理打开UI时，UI左右两侧容易出现特效问题（比如editUI在左侧/比如panel切场景）
        }
    }

    /// <summary>
    /// 继续游戏（关闭面板或玩家状态改变时调用）
    /// </summary>
    public static void Resume()
    {
        if (isPause)
        {
            // Restores the product of both factors rather than 1, so a speed-up or slow-down that
            // was active before the pause survives it.
            Time.timeScale = gameTimeScale * slowTimeScale;
            isPause = false;
        }
    }
    /// <summary>
    /// 修改FPS
    /// </summary>
    /// <param name="low"></param>
    public static void ChangeFPS(bool low)
    {
        if (low)
        {
            Application.targetFrameRate = FPS_LOADING;
        }
        else
        {
            Application.targetFrameRate = FPS_DEFAULT;
        }
        // With FPS_LOADING at 10 this gives 0.1 seconds; with FPS_DEFAULT at 30 it gives about
        // 0.0333.
        standardDeltaTime = 1.0f / (Application.targetFrameRate);
    }

    /// <summary>
    /// 游戏整体加速，不针对PVE战局
    /// </summary>
    /// <param name="timeScale"></param>
    public static void SetGameSpeed(float timeScale)
    {
        // Values below 1 are logged and ignored; for example, 0.5 leaves the speed unchanged,
        // while 2 doubles it.
        if (timeScale < 1.0f)
        {
            Debug.LogError("SetGameSpeed = " + timeScale);
            return;
        }
        gameTimeScale = timeScale;
        Time.timeScale = gameTimeScale * slowTimeScale;
    }

    /// <summary>
    /// 游戏整体慢速，针对PVE战局
    /// </summary>
    public static void SetGameSlow(bool slow, float timeScale = 1.0f)
    {
        if (slow)
        {
            // A slow-down above 1 is logged and ignored, leaving slowTimeScale and Time.timeScale
            // as they were.
            if (timeScale > 1.0f)
            {
                Debug.LogError("SetGameSlow = " + timeScale);
                return;
            }
            slowTimeScale = timeScale;
        }
        else
        {
            slowTimeScale = 1.0f;
        }
        // For example, a game speed of 2 and a slow factor of 0.5 give a time scale of 1;
        // SetGameSlow(false) brings it back to 2.
        Time.timeScale = gameTimeScale * slowTimeScale;
    }
    /// <summary>
    /// 官方公告
    /// </summary>
    public void OpenGameNotice(bool needWait = false)
    {
        // The waiting indicator is shown only if it is not already up; GetNotice hides it again.
        if (needWait && !UIPanelManagerGlobal.isFlower)
        {
            UIPanelManagerGlobal.ShowFlower();
        }
        // The upper-cased MD5 string of the key is sent as the safeMd5 query value.
        string randomKey = MUtils.Get16Md5Str("YOUR_NOTICE_KEY").ToUpper();
        // DownloadManager.setting must already be loaded here, because its branchNumber goes into
        // the notice URL.
        string url = string.Format(DownloadManager.loginServerInfo + "clientNotice.py?gameCode={0}&safeMd5={1}&clientBatch={2}",
            "3", randomKey, DownloadManager.setting.branchNumber);

        url = url.Replace(" ", string.Empty);
        StartCoroutine(GetNotice(url, needWait));
    }

    public IEnumerator GetNotice(string url, bool needWait)
    {
        if (needWait)
        {
            // When the caller waits, the request is delayed by 0.4 seconds after the indicator
            // appears.
            yield return new WaitForSeconds(0.4f);
        }
        WWW www = new WWW(url);
        yield return www;
        // The indicator is hidden on both success and failure; on failure only a log line is
        // written and no announcement opens.
        UIPanelManagerGlobal.HideFlower();
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.Log(www.url + "error is :" + www.error);
        }
        else
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/Announcement", www.text);
        }
    }


    //----------------------------------------------------------------------------------------------------
    //启动器 - 启动入口
    //----------------------------------------------------------------------------------------------------

    /// <summary>
    /// 正式进入游戏
    /// </summary>
    public static void EnterGame()
    {
        // Players who have not finished the newbie wave go there first instead of the city.
        if (!BeginnersGuideLogic.IsNewbeWaveFinished())
        {
            BeginnersGuideLogic.EnterNewbeWave(100000);
        }
        else
        {
            StartCityScene();
        }
    }
    public static void InitDownloadMgrDone()
    {
        // Called once for each download-manager step that finishes, moving initingStep forward by
        // one.
        initingStep++;
    }

    public static void EnterReCheckDownLoadState()
    {
        reCheckRes = true;
        // Besides setting the step to 4, this raises reCheckRes so the stored resource list is
        // checked again.
        initingStep = 4;
    }


    /// <summary>
    /// 刚进入游戏的地方
    /// </summary>
    public static void StartSplash()
    {
        // Unlike the other scene entries, this one does not check LoadingManager, because it runs
        // from Start before anything is loading.
        ChangeGameState(GameState.GS_SPLASH);

        UIPanelManagerGlobal.instance.OpenPanel("Login/UISplashPanel");
    }

 
    /// <summary>
    /// 进入登录界面
    /// </summary>
    public static void StartLoginScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // Entering login again while already there does nothing, so no second load starts.
        if (curState == GameState.GS_LOGIN)
        {
            return;
        }
        ChangeGameState(GameState.GS_LOGIN);
        //进入登录前先去掉InitBase中的资源计数(该数据在InitBase中得到)
        LoadingManager.GetInstance().StartLoad("City");

        UILoadingPanel.Show(false);
    }

    /// <summary>
    /// 进入主城
    /// </summary>
    public static void StartCityScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        if (curState == GameState.GS_CITY)
        {
            return;
        }

        ChangeGameState(GameState.GS_CITY);
        // Coming straight from login, the city is entered with FastSwitch and no loading panel;
        // from any other state it is fully loaded with the panel shown.
        if (prevState == GameState.GS_LOGIN)
        {
            LoadingManager.GetInstance().FastSwitch();
        }
        else
        {
            LoadingManager.GetInstance().StartLoad("City");
            UILoadingPanel.Show(true);
        }
    }
    /// <summary>
    /// 返回登录界面
    /// </summary>
    /// <param name="sendToServer"></param>
    /// <param name="clearPreUser"></param>
    public static void ReturnTOLogin(bool sendToServer = true, bool clearPreUser = false)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // Nothing happens on the splash or login screens, so a logout can only start from inside
        // the game.
        if (curState == GameState.GS_SPLASH)
        {
            return;
        }
        if (curState == GameState.GS_LOGIN)
        {
            return;
        }

        if (sendToServer)
        {
            // When sendToServer is false, no exit message is sent; CheckLoginOutCallBack and
            // SendMessageCallReturnTOLogin use this path.
            SystemCGMessage.CG_Sys_Exit(false); //主动退出不强制退出
        }

        if (UIPanelManagerGlobal.instance != null)
        {
            // Global UI and newbie-guide state are released before the state changes, so no panel
            // from the old session is left open.
            UIPanelManagerGlobal.Release();
        }
        //重置新手引导
        BeginnersGuideLogic.OnLogout();

        if (clearPreUser)
        {
            LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
        }

        ChangeGameState(GameState.GS_LOGIN);

        // Returning from the city uses FastSwitch; from battles or other states the scene is
        // reloaded.
        if (prevState == GameState.GS_CITY)
        {
            LoadingManager.GetInstance().FastSwitch();
        }
        else
        {
            LoadingManager.GetInstance().StartLoad("City");
        }
        // All cached player data is cleared after the scene change has started, so the next login
        // starts from empty data.
        ClearLastUserData();

        // Resets both time factors to 1 and then clears any pause, so the login screen always runs
        // at time scale 1 and the 05:00 logout timer is removed.
        SetGameSlow(false);
        SetGameSpeed(1);
        Resume();
        // 清除检验每日五点退出游戏闹钟；
        ServerTimer.RemoveExecuteTimeKey("checkTimeOnLoginOut");
    }

    /// <summary>
    /// 进入竞技场
    /// </summary>
    public static void StartArenaScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // The arena list is requested before the panel opens or the scene loads.
        ArenaDataCenter.RequestArenaList(true);

        SetChangeScenePanel("City/ArenaPanel");

        // Already in the city, the panel opens at once without a state change; otherwise the
        // request stays stored until OpenChangeScenePanel is called after the FastLoad.
        if (IsInCity())
        {
            OpenChangeScenePanel();
        }
        else
        {
            ChangeGameState(GameState.GS_ARENA);
            LoadingManager.GetInstance().FastLoad();
        }
    }

    /// <summary>
    /// 进入饰品血拼 
    /// </summary>
    public static void StartOrnamentScene(bool isReturn = false, bool gotDebris = false)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        if (isReturn)
        {
            // On return the panel gets one bool argument: true when no debris was gained and false
            // when it was.
            SetChangeScenePanel("City/OrnamentPickPanel", !gotDebris);
        }
        else
        {
            SetChangeScenePanel("City/OrnamentPickPanel");
        }

        if (IsInCity())
        {
            OpenChangeScenePanel();
        }
        else
        {
            ChangeGameState(GameState.GS_ORNAMENT);
            LoadingManager.GetInstance().FastLoad();
        }
    }

    /// <summary>
    /// 进入登天塔
    /// </summary>
    public static void StartTowerScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // Tower data and the arena lineup are requested before the InfiniteTower scene starts
        // loading.
        InfiniteTowerDataCenter.RequirestSeverData();
        ArenaDataCenter.RequestArenaEmbattle(true);

        ChangeGameState(GameState.GS_TOWER);
        LoadingManager.GetInstance().StartLoad("InfiniteTower");

        UILoadingPanel.Show(true);
    }

    /// <summary>
    /// 进入战神副本
    /// </summary>
    public static void StartEnhanceBattleScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // The state changes before the enter message is sent and the EnhanceBattle scene load
        // starts.
        ChangeGameState(GameState.GS_WARHIGHEST);
        WarhighestCGMessage.CG_WarHighest_Enter(true);
        LoadingManager.GetInstance().StartLoad("EnhanceBattle");

        UILoadingPanel.Show(true);
    }
    /// <summary>
    /// 进入关卡地图
    /// </summary>
    public static void StartLevelMapScene(int waveID = -1, int arrowWaveID = -1, bool showDetail = false )
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // Any speed-up from battle is cleared before the map is shown.
        SetGameSpeed(1.0f);
        // Daily battles return to the city with the daily-instance panel stored, instead of going
        // to the level map.
        if (battleType == BattleType.DAILY_BATTLE)
        {
            SetChangeScenePanel("City/DailyInstance");
            ChangeGameState(GameState.GS_CITY);
            LoadingManager.GetInstance().StartLoad("City");

            UILoadingPanel.Show(true);
        }
        else
        {
            // -1 means "use the last wave entered", which StartBattleScene stored in Main.waveID.
            if (waveID == -1)
            {
                waveID = Main.waveID;
            }

            // The level panel receives waveID, arrowWaveID and showDetail in that order.
            SetChangeScenePanel("City/UIFbLevelPanel", waveID, arrowWaveID, showDetail);

            ChangeGameState(GameState.GS_LEVELMAP);

            LoadingManager.GetInstance().FastLoad();
        }
    }

    /// <summary>
    /// 进入副本
    /// </summary>
    public static void StartBattleScene(BattleType type, int waveID)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_BATTLE_PVE);

        Main.waveID = waveID;
        // For example, wave 10203 belongs to level 102.
        levelID = waveID / 100;

        battleType = type;
		// Level info is checked for every battle type except daily battles.
		if (type != BattleType.DAILY_BATTLE) {
			BattleFieldDataCenter.IsExistLevelInfo (levelID);
		}

        //加载场景资源
        BattleNormalSetVO template = StaticDataCenter.GetBattleNormalTemplate(waveID);


        // When no template exists for the wave, the state has already changed but no scene load
        // starts and isXtreme and gameMode keep their old values.
        if (template != null)
        {
            isXtreme = (BattleXtreme)template.isXtreme;
            gameMode = (EBattleGameMode)template.gameMode;
            LoadingManager.GetInstance().StartLoad(template.mapID);
            UILoadingPanel.Show(true);
        }

    }

	    /// <summary>
    /// 进入公会
    /// </summary>
    public static void StartClubScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        if (curState == GameState.GS_CLUB)
        {
            return;
        }

        ChangeGameState(GameState.GS_CLUB);

        LoadingManager.GetInstance().StartLoad("Club");
        UILoadingPanel.Show(true);
    }


    /// <summary>
    /// 进入公会boss界面
    /// </summary>
    public static void StartClubBattleScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // As in StartLevelMapScene, any speed-up is reset before the club boss entrance is shown.
        SetGameSpeed(1.0f);
        //请求公会boss的服务器的数据
        ClubBattleDataCenter.RequestBattleStatus();
        
        SetChangeScenePanel("Club/ClubFbEntrancePanel");
        
        ChangeGameState(GameState.GS_CLUB_BATTLE);
        
        LoadingManager.GetInstance().FastLoad();
    }

    /// <summary>
    /// 进入公会Boss PVE
    /// </summary>
    public static void StartClubPVEScene(int waveID)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_CLUB_PVE);

        Main.waveID = waveID;
        levelID = waveID / 100;
        // Club PvE battles always use the club battle type, whatever was stored before.
        battleType = BattleType.CLUB_BATTLE;
        //加载场景资源
        BattleNormalSetVO template = StaticDataCenter.GetBattleNormalTemplate(waveID);


        if (template != null)
        {
            isXtreme = (BattleXtreme)template.isXtreme;
            gameMode = (EBattleGameMode)template.gameMode;
            LoadingManager.GetInstance().StartLoad(template.mapID);
            UILoadingPanel.Show(true);
        }

    }

    /// <summary>
    /// 进入公会Boss PVP
    /// </summary>
    public static void StartClubPVPScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }
        // Both PVP entries set gameMode to DAILY_BOSS and load "PVPBattle" without the loading
        // background.
        ChangeGameState(GameState.GS_CLUB_PVP);
        gameMode = EBattleGameMode.DAILY_BOSS;
        LoadingManager.GetInstance().StartLoad("PVPBattle");

        // LevelManagerPVP.instance must already exist here, because StartScreen is called on it
        // straight after the load starts.
        LevelManagerPVP.instance.StartScreen();
        UILoadingPanel.Show(false);
    }

    /// <summary>
    /// 进入PVP
    /// </summary>
    public static void StartPvpBattleScene()
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_BATTLE_PVP);
        gameMode = EBattleGameMode.DAILY_BOSS;
        LoadingManager.GetInstance().StartLoad("PVPBattle");

        LevelManagerPVP.instance.StartScreen();
        UILoadingPanel.Show(false);
    }

    public static void StartWarHighestPVEScene(int levelID, int waveID)
    {
        if (LoadingManager.IsLoading())
        {
            return;
        }

        ChangeGameState(GameState.GS_WARHIGHEST_PVE);

        Main.waveID = waveID;
        // Unlike the other PvE entries, the level ID is passed in rather than derived from the
        // wave ID.
        Main.levelID = levelID;
        battleType = BattleType.WARHIGHEST_BATTLE;

        //加载场景资源
        BattleNormalSetVO template = StaticDataCenter.GetBattleNormalTemplate(waveID);


        if (template != null)
        {
            isXtreme = (BattleXtreme)template.isXtreme;
            gameMode = (EBattleGameMode)template.gameMode;
            LoadingManager.GetInstance().StartLoad(template.mapID);
            UILoadingPanel.Show(true);
        }
    }

    private static void ChangeGameState(GameState gameState)
    {
        // prevState must be set before curState, because scene entries such as StartCityScene and
        // ReturnTOLogin read prevState right after this call.
        prevState = curState;
        curState = gameState;

        if (prevState == GameState.GS_CITY)
        {
            if (UIScreenBackgroundDrag.instance != null)
            {
                preMainCityCameraPos = UIScreenBackgroundDrag.instance.transform.position;
            }
            // Leaving the city records the drag background's position; w goes from its starting 0
            // to 1 to mark that a position was recorded, and xyz keep older values if the drag
            // instance is missing.
            preMainCityCameraPos.w = 1.0f;
        }
    }

    /// <summary>
    /// 是否在启动界面
    /// </summary>
    public static bool IsInSplash()
    {
        return curState == GameState.GS_SPLASH;
    }
    /// <summary>
    /// 是否在登录界面
    /// </summary>
    public static bool IsInLogin()
    {
        return curState == GameState.GS_LOGIN;
    }

    public static bool IsInCity()
    {
        return curState == GameState.GS_CITY;
    }
    public static bool IsInLevelMap()
    {
        return curState == GameState.GS_LEVELMAP;
    }
    public static bool IsInBattle()
    {
        // GS_WARHIGHEST_PVE does not count here, although IsInPveBattle includes it.
        return curState == GameState.GS_BATTLE_PVE || curState == GameState.GS_BATTLE_PVP
            || curState == GameState.GS_CLUB_PVE || curState == GameState.GS_CLUB_PVP;
    }

    public static bool IsInPveBattle()
    {
        return curState == GameState.GS_BATTLE_PVE || curState == GameState.GS_CLUB_PVE || curState == GameState.GS_WARHIGHEST_PVE;
    }
    public static bool IsInClubPveBattle()
    {
        return curState == GameState.GS_CLUB_PVE;
    }
    public static bool IsInPvpBattle()
    {
        return curState == GameState.GS_BATTLE_PVP || curState == GameState.GS_CLUB_PVP;
    }
    public static bool IsInClubBattle()
    {
        return curState == GameState.GS_CLUB_BATTLE;
    }
    public static bool IsInClub()
    {
        return curState == GameState.GS_CLUB;
    }
    public static bool IsInClubPvpBattle()
    {
        return curState == GameState.GS_CLUB_PVP;
    }
    public static bool IsInArena()
    {
        return curState == GameState.GS_ARENA;
    }
    public static bool IsInTower()
    {
        return curState == GameState.GS_TOWER;
    }
    public static bool IsInWarhighest()
    {
        return curState == GameState.GS_WARHIGHEST;
    }
    public static bool IsInOrnamentPic()
    {
        return curState == GameState.GS_ORNAMENT;
    }

    public static bool IsInPVPCity()
    {
        return IsInArena() || IsInTower() || IsInOrnamentPic();
    }

    /// <summary>
    /// Mirrors IsInPVPCity but checks the previous state, to tell whether the city-like PVP screens
    /// were just left.
    /// </summary>
    public static bool PreIsPVPCity()
    {
        return prevState == GameState.GS_ARENA || prevState == GameState.GS_TOWER || prevState == GameState.GS_ORNAMENT;
    }




    //-----------------------------------------------------------------------------
    /// <summary>
    /// 创建关卡管理器
    /// </summary>
    public void CreateLevelManager()
    {
        // An existing component for the state family is reused, so city, arena, ornament and level
        // map all share one LevelManagerCity.
        levelManager = this.GetLevelManager(curState);

        //如果之前不存在LevelManager则创建一个
        if (levelManager == null)
        {
            // These cases must match GetLevelManager(gs); if one lists a state the other does not,
            // the lookup misses and another component is added.
            switch (curState)
            {
                case GameState.GS_CITY:
                case GameState.GS_ARENA:
                case GameState.GS_ORNAMENT:
                case GameState.GS_LEVELMAP:
                    levelManager = levelManagerGo.AddComponent<LevelManagerCity>();
                    break;
                case GameState.GS_BATTLE_PVE:
                case GameState.GS_CLUB_PVE:
                case GameState.GS_WARHIGHEST_PVE:
                    levelManager = levelManagerGo.AddComponent<LevelManagerBattle>();
                    break;
                case GameState.GS_BATTLE_PVP:
                case GameState.GS_CLUB_PVP:
                    levelManager = levelManagerGo.AddComponent<LevelManagerPVP>();
                    break;
                case GameState.GS_TOWER:
                    levelManager = levelManagerGo.AddComponent<LevelManagerInfiniteTower>();
                    break;
                case GameState.GS_WARHIGHEST:
                    levelManager = levelManagerGo.AddComponent<LevelManagerWarhighest>();
                    break;
                case GameState.GS_CLUB:
                case GameState.GS_CLUB_BATTLE:
                    levelManager = levelManagerGo.AddComponent<LevelManagerClub>();
                    break;
                case GameState.GS_LOGIN:                   
                    levelManager = levelManagerGo.AddComponent<LevelManagerLogin>();
                    break;
                case GameState.GS_SPLASH:

                    // Splash has no level manager, so InitUIPanel is not called for it.
                    return;
                default:
                    break;
            }
        }

        // InitUIPanel runs for both a reused and a newly added manager, so a reused one sets up
        // its panels again on each state change.
        levelManager.InitUIPanel();
    }
    /// <summary>
    /// 释放关卡管理器
    /// </summary>
    public void DestroyLevelManager()
    {
        // When the old and new states share a component, such as city to arena, it is released but
        // kept in place as the current manager.
        LevelManagerBase levelManagerBase = GetInstance().GetLevelManager(prevState);
        if (levelManagerBase == levelManager) 
        {
            levelManagerBase.Release(false);
        }

        // Every other level-manager component on the object is released and destroyed, so only the
        // current one remains.
        LevelManagerBase[] levelManagerBases = levelManagerGo.GetComponents<LevelManagerBase>();
        foreach (LevelManagerBase lmb in levelManagerBases)
        {
            if (lmb != levelManager)
            {
                lmb.Release(false);
                GameObject.Destroy(lmb);
            }
        }
    }
    /// <summary>
    /// 根据情境获取关卡管理器
    /// </summary>
    public static LevelManagerBase GetLevelManager()
    {
        return levelManager;
    }
    public LevelManagerBase GetLevelManager(GameState gs)
    {
        // Returns null when no levelManagerGo is set, and for states without a manager such as
        // splash.
        if (null == levelManagerGo)
        { 
            return null;
        }

        switch (gs)
        {
            case GameState.GS_CITY:
            case GameState.GS_ARENA:
            case GameState.GS_ORNAMENT:
            case GameState.GS_LEVELMAP:
                return levelManagerGo.GetComponent<LevelManagerCity>();
            case GameState.GS_BATTLE_PVE:
            case GameState.GS_CLUB_PVE:
            case GameState.GS_WARHIGHEST_PVE:
                return levelManagerGo.GetComponent<LevelManagerBattle>();
            case GameState.GS_BATTLE_PVP:
            case GameState.GS_CLUB_PVP:
                return levelManagerGo.GetComponent<LevelManagerPVP>();
            case GameState.GS_TOWER:
                return levelManagerGo.GetComponent<LevelManagerInfiniteTower>();
            case GameState.GS_WARHIGHEST:
                return levelManagerGo.GetComponent<LevelManagerWarhighest>();
            case GameState.GS_CLUB:
            case GameState.GS_CLUB_BATTLE:
                return levelManagerGo.GetComponent<LevelManagerClub>();
            case GameState.GS_LOGIN:
                return levelManagerGo.GetComponent<LevelManagerLogin>();
            default:
                break;
        }
        return null;
    }
    /// <summary>
    /// 开始显示战斗结算弹窗协程
    /// </summary>
    /// <param name="msg"></param>
    public void StartCoroutineShowJieSuan(GC_War_End_Msg msg)
    {
        StartCoroutine(ShowJieSuan(msg));
    }
    /// <summary>
    /// 展示战斗结算弹窗
    /// </summary>
    /// <param name="msg"></param>
    /// <returns></returns>
    public IEnumerator ShowJieSuan(GC_War_End_Msg msg)
    {
        // The result panel opens 2 seconds later with the message stored in BattleFieldDataCenter,
        // which is then cleared so it cannot be shown twice.
        yield return new WaitForSeconds(2f);
        UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel", BattleFieldDataCenter.battleJieSuanMsg);
        BattleFieldDataCenter.battleJieSuanMsg = null;
    }


    public void QuitGame()
    {
		// Sends the forced exit message before the application quits.
		SystemCGMessage.CG_Sys_Exit(true); //主动退出 强制退出
        Application.Quit();

    }


    /// <summary>
    /// 从服务器获取时间 并检查每天五点退出
    /// </summary>
    public static void CheckLoginOutOnTimeFive()
    {

        try
        {
            System.DateTime serverNow = SystemDataCenter.GetServerDateTime();

            System.DateTime fiveOClock = new System.DateTime(serverNow.Year, serverNow.Month, serverNow.Day, 5, 0, 0);

            if (serverNow > fiveOClock)
            {
                // For example, at 06:00 server time the target becomes 05:00 the next day; at
                // exactly 05:00 it stays today, because the comparison is strict.
                fiveOClock = new System.DateTime(fiveOClock.Ticks + System.TimeSpan.TicksPerDay);
            }

            // The job is stored under "checkTimeOnLoginOut"; ReturnTOLogin removes it under the
            // same key.
            ServerTimer.AddExecuteTimeList("checkTimeOnLoginOut", 
                CheckLoginOutCallBack, fiveOClock, 0, true);

        }

        catch (System.Exception ex)
        {
            Debug.LogError("CheckLoginOutOnTimeFive Error:" + ex.ToString());
        }
    }
    /// <summary>
    /// 获取当前时间距离NextFiveTime的时间间隔
    /// </summary>
    /// <returns></returns>
    public static long GetLoginOutCountdown()
    {
        System.DateTime serverNow = SystemDataCenter.GetServerDateTime();

        System.DateTime fiveOClock = new System.DateTime(serverNow.Year, serverNow.Month, serverNow.Day, 5, 0, 0);

        if (serverNow > fiveOClock)
        {
            fiveOClock = new System.DateTime(fiveOClock.Ticks + System.TimeSpan.TicksPerDay);
        }
       // ToFileTime counts 100-nanosecond steps, so at 04:00 server time the result is one hour,
       // 36,000,000,000.
       return fiveOClock.ToFileTime() - serverNow.ToFileTime();
    }

    private static void CheckLoginOutCallBack(double time)
    {
        // Only a callback value of 0 triggers the logout; any other value is ignored.
        if (time == 0)
        {
            // ReturnTOLogin removes the timer key, so the next day's 05:00 check is registered
            // again right after it.
            ReturnTOLogin(false, false);
            CheckLoginOutOnTimeFive();
        }
    }
    private static void ClearLastUserData()
    {
        // The platform account is logged off first, then the waiting indicator is hidden and every
        // cached data store is emptied.
        BasePlatform platformController = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platformController != null)
        {
            platformController.pxPlatformLogoff();
        }

        UIPanelManagerGlobal.HideFlower();
        NetService.ClearAllData();
        HeroDataCenter.Clear();
        TaskDataCenter.RemoveAllDatas();
        RoleDataCenter.RemoveAllDatas();
        BagDataCenter.RemoveAllData();
        BattleFieldDataCenter.RemoveAllDatas();
        ChargeDataCenter.RemoveAllDatas();
        MailDataCenter.RemoveAllDatas();
        OrnamentDataCenter.RemoveAllDatas();
        PvpDataCenter.RemoveAllDatas();
        TreasureDataCenter.RemoveAllDatas();
        PetDataCenter.RemoveAllData();
        WorldBossDataCenter.RemoveAllData();
        ArenaDataCenter.RemoveAllDatas();
        SignInLogic.RemoveAllDatas();
        DynamicDataCenter.RemoveAllData();
        DialogueLogic.RemoveCurrentData();
        DailyTaskDatacenter.RemoveAllData();
        OperationActivityDataCenter.RemoveAllData();
        ShareDataCenter.RemoveAllDatas();
        RedPointManager.GetInstance().RemoveAllData();
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData(); //公会红包跑马灯
        ClubBattleDataCenter.RemoveAllData();
        SystemDataCenter.RemoveAllDatas();
        AppStoreCallBackMessage.GetInstance().RemoveAllData();
        UIPlayerHornPanel.playerNoticePoolLst.Clear();
        UISystemHornPanel.systemNoticePoolLst.Clear();
        InviteDataCenter.RemoveAllDatas();
        WarhighestDataCenter.RemoveAllDatas();
        RecruitDataCenter.RemoveAllDatas();
    }
    /// <summary>
    /// 退出当前账号
    /// </summary>
    public void SendMessageCallReturnTOLogin()
    {
        // Returns to login without sending an exit message and keeps the stored login info.
        ReturnTOLogin(false, false);
    }

    /// <summary>
    /// 运行时数据异常
    /// </summary>
    public static void OnPlayerDataException()
    {
        // roleInfoData and its roleInfoBean must be loaded here, because the role name is read
        // without a null check.
        Debug.LogErrorFormat("!!!!!!玩家\"{0}\"数据异常!!!!!!", RoleDataCenter.roleInfoData.roleInfoBean.name);
        // The quit is scheduled by method name one second later; renaming ForceQuitAsDataException
        // means this string must change too.
        _instance.Invoke("ForceQuitAsDataException", 1.0f);
    }

    private void ForceQuitAsDataException()
    {
        Debug.Log("Application.Quit");
        Application.Quit();
    }

    void OnApplicationFocus(bool focusStatus)
    {
        if (focusStatus)
        { 
        }
    }


    /// <summary>
    /// 获取spreadID
    /// </summary>
    /// <returns></returns>
    public static string GetSpreadID()
    {
        string spreadID = "0";
        try
        {
            // Any exception while reading the region ID, such as settings not being loaded yet, is
            // logged and "0" is returned.
            spreadID = DownloadManager.setting.regionID.ToString();
        }
        catch (System.Exception exception)
        {
            Debug.LogError("GetSpreadID Exception" + exception);
        }
        return spreadID;
    }
    
    public static string GetADChannelID()
    {
        string adChannelID = "0";
        // A real channel ID is returned only for the QuickSDK platform when a controller exists;
        // every other case returns "0".
        if (platformType == (int)EmPlatformRype.QUICK_SDK)
        {
            BasePlatform platformController = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (platformController != null)
            {
                adChannelID = QuickSDKGameSdk.getServiceId();
            }
            else
            {
                adChannelID = "0";
            }
        }
        else
        {
            adChannelID = "0";
        }
        return adChannelID;
    }
    
    /// <summary>
    /// 显示隐藏LoadingBGCamera
    /// </summary>
    /// <param name="show"></param>
    public static void ShowLoadingBgCamera(bool show)
    {
        // Needs a registered _instance with loadingBgCamera assigned.
        Main._instance.loadingBgCamera.SetActive(show);
    }
}
