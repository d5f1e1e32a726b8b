/*
 * Runs the client login flow as a state machine. SetLoginState records the previous state and
 * opens the panel or starts the request for the new one; when extra arguments are passed,
 * CurStateDoSomething dispatches them to account login, guest login, registration,
 * verification-code or password-recovery requests. Each request builds a signed URL through GetUrl
 * and hands it to NetService with a callback that splits the '&'-separated reply and switches on
 * its leading status code. A successful center-server login fills userID, userCode and the
 * ever-logged server list; LS_LOGIN_GAMESERVER then requests the game server and, on success,
 * points NetService at the effective server. Shared state is static (remembered credentials
 * persisted in PlayerPrefs, the server list parsed by SetGameServerInfoByStr, the selected and
 * last servers), and Awake must run first because GetInstance returns the instance it stores.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_NDK;

/// <summary>
/// Only the last instance to run Awake is reachable through GetInstance; most state is static so
/// panels and network callbacks can read it directly, while userID and userCode live on the
/// instance and are read through GetInstance.
/// </summary>
public class LoginManager : MonoBehaviour
{
    //方图状态(含新 维护等)
    public static string[] imageStatus = new string[] { "BQ_WEIHU", "BQ_NEW" };
    //方图标签(含新 维护等)
    public static string[] imageTag = new string[] { string.Empty, "BQ_newsevers", "bq_huobao" };
    //---------------------------------------------------------
    //登陆信息
    public static bool isYKLogin = false;
    /// <summary>
    /// Written only through SetLoginInfo and GetPlayerPrefs; an empty value makes ChooseLoginType
    /// show the login-type panel instead of logging in automatically.
    /// </summary>
    public static string loginAccount = string.Empty;
    /// <summary>
    /// LS_NEW_LOGIN_REGIST auto-logs in only when isYKLogin is false and both this and loginAccount
    /// are non-empty, so the callbacks clear it to string.Empty whenever a retry must stop at the
    /// login panel.
    /// </summary>
    public static string loginPassword = string.Empty;
    /// <summary>
    /// Kept most-recent-first: LoginLoginServerOK removes the current account and reinserts it at
    /// index 0, so no account appears twice.
    /// </summary>
    public static List<string> everLoginAccountLst = new List<string>();
    [HideInInspector]
    public string userID;
    [HideInInspector]
    public string userCode;

    /// <summary>
    /// Null until the first successful SetGameServerInfoByStr; each later success clears and
    /// refills it, and GetGameServers searches it by serverID.
    /// </summary>
    public static List<GameServerVO> gameServersDataAll;

    /// <summary>
    /// Set by LoginLoginServerOK from the last server id in the login reply that also exists in
    /// gameServersDataAll.
    /// </summary>
    public static GameServerVO lastLoginGameServer;//最后一次用户登陆的游戏服
    /// <summary>
    /// Also defaulted by SetGameServerInfoByStr to the first listed server when nothing is selected
    /// yet; GetEffectServerInfo prefers it over every other choice.
    /// </summary>
    public static GameServerVO curSlectedGameServer;//当前用户选择的游戏服
    //已经登陆过的游戏服信息列表,排序为由近到远
    public static List<GameServerEverLogedVO> everLoginedServerList;
    /// <summary>
    /// Server id strings from the last login reply, in reply order, holding only ids that resolved
    /// to a known server; its last node becomes lastLoginGameServer.
    /// </summary>
    private LinkedList<string> currentServerList;
    //---------------------------------------------------------

    private static LoginManager instance;

    //主奖池唯一标示
    public static SafeInt uniqueId = 0;
    /// <summary>
    /// Reset to false on every successful game-server login.
    /// </summary>
    public static bool everOpendBindAccountPanel = false;
    /// <summary>
    /// When true at a successful center-server login, LoginLoginServerOK sends the bind message
    /// instead of moving to LS_LOGIN_SUCCESS, then clears the flag.
    /// </summary>
    public static bool isBindAccountIng = false;

    #region 开场动画及用户同意
    private static bool isShowUserAgreenment = true;
    /// <summary>
    /// The getter rereads PlayerPrefs every time, so the static field is only a copy of the stored
    /// value; a key that was never written reads as 0, so the getter returns false until the setter
    /// has stored true.
    /// </summary>
    public static bool IsShowUserAgreenment
    {
        get
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, which maps to false here.
            isShowUserAgreenment = PlayerPrefs.GetInt("IsShowUserAgreenment") == 1? true: false;
            return isShowUserAgreenment;
        }
        set 
        {
            isShowUserAgreenment = value;
            // Stored as 1 or 0 because PlayerPrefs has no bool type; the value survives restarts.
            PlayerPrefs.SetInt("IsShowUserAgreenment", isShowUserAgreenment? 1: 0);
        }
    }
    #endregion

    #region 防沉迷
    private static bool isShowProtectNotice = true;
    /// <summary>
    /// Same pattern as IsShowUserAgreenment under its own key: the getter rereads PlayerPrefs, and
    /// YKLogin consults it before every guest login.
    /// </summary>
    public static bool IsShowProtectNotice
    {
        get
        {
            isShowProtectNotice = PlayerPrefs.GetInt("IsShowProtectNotice") == 1 ? true : false;
            return isShowProtectNotice;
        }
        set
        {
            isShowProtectNotice = value;
            PlayerPrefs.SetInt("IsShowProtectNotice", isShowProtectNotice ? 1 : 0);
        }
    }
    #endregion

    //---------------------------------------------------------
    //登陆状态
    public static LoginState curLoginState = LoginState.LS_NONE;
    /// <summary>
    /// Captured at the start of every SetLoginState; ChooseLoginType reads it to tell whether it
    /// was entered right after LS_SWITCH_USER.
    /// </summary>
    private static LoginState preLoginState = LoginState.LS_NONE;
    /// <summary>
    /// Returns null before Awake has run, and several static methods here dereference the result
    /// without a check.
    /// </summary>
    public static LoginManager GetInstance()
    {
        return instance;
    }
    /// <summary>
    /// Stores the instance before anything else so callbacks can reach it; remembered credentials
    /// are loaded only when the device check passes, otherwise they keep their empty initial
    /// values.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (Main.CheckDevicesSupport())
        {
            GetPlayerPrefs();
        }
    }
    /// <summary>
    /// Order matters: preLoginState is saved first, the case handler runs, curLoginState is
    /// assigned, and only then are args dispatched, so CurStateDoSomething always switches on ls.
    /// Example: SetLoginState(LS_LOING_CENTERSERVER, LOGIN_OP_GUESTLOGIN) does nothing in the
    /// switch, sets curLoginState, then with one argument reaches CurStateDoSomething and calls
    /// YKLogin.
    /// </summary>
    public void SetLoginState(LoginState ls,params object[] args)
    {
        preLoginState = curLoginState;
        // curLoginState still holds the previous state at this point.
        TDDebug.LogLoad("LoginManager LoginState="+curLoginState.ToString());
        switch (ls)
        {
            case LoginState.LS_NONE:
                break;
            case LoginState.LS_CHOOSE_LOGIN_TYPE:
                UILoadingPanel.Hide();
                ChooseLoginType();
                break;
			case LoginState.LS_LOGIN_SUCCESS:
				UILoadingPanel.Hide();
                UIPanelManagerLocal.instance.OpenPanel("Login/UILoginServerPanel");
				break;
            case LoginState.LS_CHOOSE_SERVER:
                UIPanelManagerLocal.instance.OpenPanel("Login/ChooseServerPanel");
                break;
            case LoginState.LS_USER_AGREENMENT:
                UIPanelManagerLocal.instance.OpenPanel("Login/UserAgreenmentPanel");
                break;
            case LoginState.LS_USER_NOTICE:
                 UIPanelManagerLocal.instance.OpenPanel("Login/ProtectNoticePanel");
                break;
            case LoginState.LS_NEW_REGIST:
                 // A panel opens only when no arguments are given; with arguments the call is a
                 // request from an already open panel and is handled by CurStateDoSomething after
                 // the state is set.
                 if (args.Length == 0)
                 {
                     UIPanelManagerLocal.instance.OpenPanel("Login/LoginAndRegistpanel", 1);
                 }
                break;
            case LoginState.LS_NEW_LOGIN_REGIST:
                if (args.Length == 0)
                {
                    // With remembered non-guest credentials the login request is sent directly
                    // instead of showing the panel; the callbacks clear loginPassword on failure
                    // so re-entering this state then stops at the panel.
                    if (!isYKLogin && !string.IsNullOrEmpty(LoginManager.loginAccount) && !string.IsNullOrEmpty(LoginManager.loginPassword))
                    {
                        AccountLoginCenterServer(LoginManager.loginAccount, LoginManager.loginPassword);
                    }
                    else
                    {
                        UIPanelManagerLocal.instance.OpenPanel("Login/LoginAndRegistpanel");
                    }
                }
                break;
            case LoginState.LS_FIND_PASSWORD:
                if (args.Length == 0)
                {
                    UIPanelManagerLocal.instance.OpenPanel("Login/FindPasswordpanel");
                }
                break;
            // Nothing happens here; the real work is chosen by args[0] in CurStateDoSomething.
            case LoginState.LS_LOING_CENTERSERVER:
                break;
            case LoginState.LS_LOGIN_GAMESERVER:
			    LoginGameServer();
                break;
            case LoginState.LS_END:
                break ;
            default:
                break;
        }
        curLoginState = ls;

        // Callers that only change screen pass no arguments, so no request is sent for them.
        if (args.Length > 0)
        {
            CurStateDoSomething(args);
        }
    }

    /// <summary>
    /// Returns at once while the blocking input panel is active, so repeated triggers during a
    /// pending request are ignored. The user agreement is shown first while IsShowUserAgreenment is
    /// true; otherwise the game-server login request starts.
    /// </summary>
    void LoginGameServer()
    {
        if (ForceInputCtrl.IsActive())
        {
            return;
        }
        if (IsShowUserAgreenment)
        {
            SetLoginState(LoginState.LS_USER_AGREENMENT);
        }
        else
        {
            // Passed as the fourth argument of ShowForceInputPanel: 3 for the PTT_ZHANGQUSDK
            // platform type, 0 for all others.
            float tt = 0;
            if (Main.platformType == (int)PlatformType.PTT_ZHANGQUSDK)
            {
                tt = 3;
            }
            ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"),false, tt);
            // GetUrl returns GetLongUrl's result here, which is null when no effective server
            // exists; the reply arrives in GetLoginGameResult.
            NetService.instance.StartNewCoroutine(GetUrl(EURLTYPE.E_URL_GAMESERVER), GetLoginGameResult, true);
        }        
    }
    /// <summary>
    /// Reply fields are '&amp;'-separated: [0] status code, [3] isYKLogin flag, [4] uniqueId, and
    /// optionally [5] compression and [6] encoding flags. Example: a LOGIN_SUCC reply with fields
    /// 3..6 of "1", "42", "1", "0" sets isYKLogin true, uniqueId 42, compression on and encoding
    /// off.
    /// </summary>
    void GetLoginGameResult(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            // An empty reply hides the blocking panel here and returns early, skipping the shared
            // hide at the end.
            ForceInputCtrl.ShowForceInputPanel(false);
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
            return;
        }
        // The status field must be an integer; int.Parse throws otherwise.
        string[] loginGameServerReturns = str.Split('&');
        switch ((EmErrorNotice)(int.Parse(loginGameServerReturns[0])))
        {
            case EmErrorNotice.LOGIN_SUCC:
                isYKLogin = int.Parse(loginGameServerReturns[3]) == 1;
                uniqueId = int.Parse(loginGameServerReturns[4]);

                // More than 6 fields means indices 5 and 6 both exist; shorter replies leave the
                // NetService flags at their previous values.
                if (loginGameServerReturns.Length > 6)
                {
                    NetService.NET_MESSAGE_COMPRESS = int.Parse(loginGameServerReturns[5])==1;
                    NetService.NET_MESSAGE_ENCODE = int.Parse(loginGameServerReturns[6]) == 1;
                }
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerOK);
                // Must follow the success check because the message URL includes userID and the
                // effective server.
                SetGameServerUrl();
                everOpendBindAccountPanel = false;

                // 刷新密钥
                SystemGCHandler.RequestKey();
                //获取练习文本参数
                RoleDataCenter.RequestLouder("登录", StaticDataCenter.GetConstVO().hornloginrequesttime);

				break;
            case EmErrorNotice.PLATFORM_FAIL:
                // The notice is given Main's game object and a method name, used as its return
                // callback.
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(loginGameServerReturns[0]))).ToString()), Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin");
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.enterGameServerFail);
                break;
            case EmErrorNotice.PLATFORM_WHITE:
                MUtils.ShowNotice(StormLocalization.Get(EmErrorNotice.PLATFORM_WHITE.ToString()));
                break;
            case EmErrorNotice.PLATFORM_BLACK:
                // For this status field 1 carries the display text itself, shown without
                // localization.
                MUtils.ShowNotice(loginGameServerReturns[1]);
                break;
            default:
                Debug.Log("AUTHEN_FAIL");
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(loginGameServerReturns[0]))).ToString()));
                break ;
        }
        // Reached for every status code, so the blocking panel shown by LoginGameServer is always
        // hidden once a non-empty reply is handled.
        ForceInputCtrl.ShowForceInputPanel(false);
    }
    /// <summary>
    /// Builds the message URL from Config.GameServerSendMsgUrl with the effective server's url,
    /// port and the instance's userID; with no effective server NetService keeps its previous URL
    /// and only a log line is written.
    /// </summary>
    static void SetGameServerUrl()
    {
        GameServerVO server = GetEffectServerInfo();
        if (server != null)
        {
            string url = string.Format(Config.GameServerSendMsgUrl, server.url, server.port, GetInstance().userID);
            NetService.instance.SetUrl(url);
        }
        else
        {
            Debug.Log("SetGameServerUrl is null");
        }
    }
    //选择登录方式
    void ChooseLoginType()
    {
        // After LS_SWITCH_USER, login is handed to the platform controller when one exists;
        // otherwise remembered credentials decide between guest login, account login or the choice
        // panel.
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ShowLoginUI);
        if (preLoginState == LoginState.LS_SWITCH_USER)
        {
            BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (platform != null)
            {
                platform.pxUserLoginCenterServer();
                Debug.Log("platform.pxUserLoginCenterServer(); ");
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("Login/ChooseLoginTypePanel");
            }
        }
        else
        {
            if (isYKLogin && !string.IsNullOrEmpty(loginAccount))
            {
                // A remembered guest session keeps the device identifier as loginAccount, so a
                // non-empty account with isYKLogin true goes straight to guest login.
                SetLoginState(LoginState.LS_LOING_CENTERSERVER, LoginCenterOpType.LOGIN_OP_GUESTLOGIN);
            }
            else if (!isYKLogin && !string.IsNullOrEmpty(loginAccount))
            {
                // Account login goes through AccountLogin, which may still fall back to
                // LS_NEW_LOGIN_REGIST.
                SetLoginState(LoginState.LS_LOING_CENTERSERVER, LoginCenterOpType.LOGIN_OP_ACCOUTLOGIN);
            }
            else
            {
                UIPanelManagerLocal.instance.OpenPanel("Login/ChooseLoginTypePanel");
            }
        }
    }

    /// <summary>
    /// 根据当前登录的状态做的事情
    /// </summary>
    /// <param name="args">
    /// args[0] 登录服操作类型
    /// args[1] 用户名
    /// args[2] 密码
    /// </param>
    void CurStateDoSomething(params object[] args)
    {
        switch (curLoginState)
        {
            case LoginState.LS_LOING_CENTERSERVER:
                // args[0] is unboxed as int, so the boxed value must be an int or an enum whose
                // underlying type is int; ChooseLoginType passes the enum value directly.
                LoginCenterOpType loginOptype = (LoginCenterOpType)((int)args[0]);
                switch (loginOptype)
                {
                    case LoginCenterOpType.LOGIN_OP_ACCOUTLOGIN:
                        AccountLogin();
                        break;
                    case LoginCenterOpType.LOGIN_OP_GUESTLOGIN:
                        YKLogin();
                        break;
                    default:
                        break;
                }
                break;
            case LoginState.LS_NEW_LOGIN_REGIST:
            case LoginState.LS_NEW_REGIST:
                // The number of entries needed depends on the operation: normal login needs
                // args[1..2], both registrations need args[1..3], and the phone code request needs
                // args[1]; fewer entries throw IndexOutOfRangeException.
                LoginCenterOpType registerOptype = (LoginCenterOpType)((int)args[0]);
                switch (registerOptype)
                {
                    case LoginCenterOpType.LOGIN_OP_NORMALOGIN:
                        // args[1] is the account and args[2] the password.
                        AccountLoginCenterServer(args[1].ToString(), args[2].ToString());
                        break;
                    case LoginCenterOpType.LOGIN_OP_USERREGISTER:
                        // args[1] account, args[2] password, args[3] phone number.
                        RegistAccountNormal(args[1].ToString(), args[2].ToString(), args[3].ToString());
                        break;
                    case LoginCenterOpType.LOGIN_OP_PHONEREGISTER:
                        // args[1] phone number, args[2] password, args[3] verification code.
                        RegistAccountPhoneNew(args[1].ToString(), args[2].ToString(), args[3].ToString());
                        break;
                    case LoginCenterOpType.LOING_OP_GETPHONECODE:
                        GetPhoneVarifyCode(args[1].ToString());
                        break;
                    default:
                        break;
                }
                break;
            case LoginState.LS_FIND_PASSWORD:
                LoginCenterOpType findpasswordOptype = (LoginCenterOpType)((int)args[0]);
                switch (findpasswordOptype)
                {
                    case LoginCenterOpType.LOGIN_OP_FINDPWD:
                        // args[1] account, args[2] phone number, args[3] verification code.
                        SendFindPassword(args[1].ToString(), args[2].ToString(), args[3].ToString());
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// When a platform controller exists and the platform type is not PTT_91, login is delegated to
    /// the platform with the blocking panel shown; otherwise LS_NEW_LOGIN_REGIST without arguments
    /// either retries the remembered credentials or opens the login panel.
    /// </summary>
    void AccountLogin()
    {
        float tt = 0;
        if (Main.platformType == (int)PlatformType.PTT_ZHANGQUSDK)
        {
            tt = 3;
        }
        BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (platform != null && Main.platformType != (int)PlatformType.PTT_91)
        {
            ForceInputCtrl.ShowForceInputPanel(true, StormLocalization.Get("Call_Platform_login"), false, tt);
            platform.pxPlatformLogin();
        }
        else
        {
            SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
        }
    }
    //游客登录
    void YKLogin()
    {
        // While IsShowProtectNotice is true the notice panel is shown instead of logging in.
        if (IsShowProtectNotice)
        {
            SetLoginState(LoginState.LS_USER_NOTICE);
        }
        else
        {
            LoginCenterLoginServer();
        }
    }
    //游客登陆
    void LoginCenterLoginServer()
    {
        // The blocking panel is shown before the URL is built and hidden again if it is empty; on
        // a reply, GetLoginResult hides it.
        ForceInputCtrl.ShowForceInputPanel(true, null, false, 0);
        string loginUrl = GetUrl(EURLTYPE.E_URL_GUESTLOGINCENTER);
        if (string.IsNullOrEmpty(loginUrl))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            ForceInputCtrl.ShowForceInputPanel(false);
            return;
        }
        // The device identifier becomes the remembered account with an empty password; these
        // values reach PlayerPrefs only through SavePlayerPrefs when the reply is a success.
        SetLoginInfo(true, SystemInfo.deviceUniqueIdentifier, string.Empty);
        NetService.instance.StartNewCoroutine(loginUrl, GetLoginResult, false);
    }
    //登录验证
    void AccountLoginCenterServer(string account, string password)
    {
        // No blocking panel is shown on this path; GetUrl returns empty unless exactly two
        // arguments are given.
        string regestUrl = GetUrl(EURLTYPE.E_URL_NORMALLOGINCENTER, account, password);
        if (string.IsNullOrEmpty(regestUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        // Set before the request so the success callback saves exactly these credentials.
        SetLoginInfo(false, account, password);
        NetService.instance.StartNewCoroutine(regestUrl, GetLoginResult, false);
    }
    //获取验证码
    void GetPhoneVarifyCode(string phoneNumber)
    {
        // Leaves the remembered login info untouched; the result updates UIPhoneRegistpanel.
        string url = GetUrl(EURLTYPE.E_URL_PHONEVARIFYCODE, phoneNumber);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }
        NetService.instance.StartNewCoroutine(url, GetPhoneVarifyCodeResult, false);
    }
    //注册
    void RegistAccountNormal(string account, string password, string phoneNumber)
    {
        // Registration replies share the login layout, so GetNormalRegistResult can finish the
        // login on success.
        string regestUrl = GetUrl(EURLTYPE.E_URL_NORMALREGISTER, account, password, phoneNumber);
        if (string.IsNullOrEmpty(regestUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        SetLoginInfo(false, account, password);
        NetService.instance.StartNewCoroutine(regestUrl, GetNormalRegistResult, false);
    }
    void RegistAccountPhoneNew(string phoneNumber, string password, string varifyCode)
    {
        string url = GetUrl(EURLTYPE.E_URL_NEWPHONEREGISTER, phoneNumber, password, varifyCode);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        // The phone number becomes the remembered account and the password is not kept.
        SetLoginInfo(false, phoneNumber, string.Empty);
        NetService.instance.StartNewCoroutine(url, GetNormalRegistResult, false);
    }
    void SendFindPassword(string account, string phoneNumber, string identifyCode)
    {
        string url = GetUrl(EURLTYPE.E_URL_FINDPASSWARD, account, phoneNumber, identifyCode);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }
        // The account is remembered with an empty password so a later LS_NEW_LOGIN_REGIST shows
        // the panel instead of auto-login.
        SetLoginInfo(false, account, string.Empty);
        NetService.instance.StartNewCoroutine(url, GetFindPasswordResult, false);
    }
    //第三方平台登陆
    public void SDKLoginLoginServer(string loginMethod,string uin, string sessionStr)
    {
        // Public entry for platform logins; the remembered account and password are cleared, so
        // after a successful save ChooseLoginType finds an empty account and shows the choice
        // panel next time.
        string loginUrl = GetUrl(EURLTYPE.E_URL_SDKLOGINCENTER, loginMethod, uin, sessionStr);
        if (string.IsNullOrEmpty(loginUrl))
        {
            Debug.LogError("LoginServer loginUrl = null ");
            return;
        }
        SetLoginInfo(false, string.Empty, string.Empty);
        NetService.instance.StartNewCoroutine(loginUrl, GetLoginResult, false);
    }
    //登陆找回密码
    public void GetFindPasswordVarifyCode(string account, string phoneNumber)
    {
        // Only asks for a code; the result goes to GetFindVarifyCodeResult and no login info
        // changes.
        string url = GetUrl(EURLTYPE.E_URL_FINDPWDVARIFYCODE, account, phoneNumber);
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("get code Url = null ");
            return;
        }
        NetService.instance.StartNewCoroutine(url, GetFindVarifyCodeResult, false);
    }
    public void RegistAccountPhone(string phoneNumber, string varifyCode)
    {
        // Uses the two-argument E_RUL_PHONEREGISTER URL, unlike RegistAccountPhoneNew which also
        // sends a password.
        string regestUrl = GetUrl(EURLTYPE.E_RUL_PHONEREGISTER, phoneNumber, varifyCode);
        if (string.IsNullOrEmpty(regestUrl))
        {
            Debug.LogError("regist Url = null ");
            return;
        }
        SetLoginInfo(false, phoneNumber, string.Empty);
        NetService.instance.StartNewCoroutine(regestUrl, GetNormalRegistResult, false);
    }
    //登陆返回回调
    public void GetLoginResult(string str)
    {
        // Hidden first so every outcome, including an empty reply, releases the blocking panel.
        ForceInputCtrl.ShowForceInputPanel(false);
        // Only the status field is logged, not the whole reply.
        TDDebug.LogLoad("GetLoginResult status = " + (str == null ? string.Empty : str.Split('&')[0]));
        if (string.IsNullOrEmpty(str))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail);
            return;
        }

        // Reply layout: [0] status, [1] user id, [2] user code, [3] onward one entry per
        // previously used server.
        string[] loginCenterReturns = str.Split('&');
        int statusCode = -1;
        // int.TryParse writes 0 into statusCode when parsing fails, so the -1 initial value never
        // reaches the switch.
        int.TryParse(loginCenterReturns[0], out statusCode);

        switch ((EmErrorNotice)(statusCode))
        {
            case EmErrorNotice.LOGIN_SUCC:
            case EmErrorNotice.LOGINUC_SUCC:
            case EmErrorNotice.LOGINMI_SUCC:
            case EmErrorNotice.LOGINHUAWEI_SUCC:
            case EmErrorNotice.LOGIN360_SUCC:
            case EmErrorNotice.LOGINWDJ_SUCC:
            case EmErrorNotice.LOGINLENOVO_SUCC:
            case EmErrorNotice.LOGINBAIDU_SUCC:
            case EmErrorNotice.LOGINTENCENT_SUCC:
            case EmErrorNotice.LOGINWECHAT_SUCC:
            case EmErrorNotice.LOGINVIVO_SUCC:
            case EmErrorNotice.LOGINZQ_SUCC:
            case EmErrorNotice.LOGINQUICK_SUCC:
                // Credentials set before the request are persisted only on one of these success
                // codes.
                SavePlayerPrefs();
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerOK);
                LoginLoginServerOK(loginCenterReturns);

                // Field 1, the user id, is reported to both account-tracking calls.
                TalkingDataCpa.LoginAccount(loginCenterReturns[1]);
                ReyunUtil.LoginAccount(loginCenterReturns[1]);

                break;
            case EmErrorNotice.FINDPASSWORD_SUCC:
                SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            case EmErrorNotice.LOGIN_USERNAME_CANNOT_NULL:
            case EmErrorNotice.LOGIN_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.LOGIN_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.LOGIN_SAFEMD5_ERROE:
            case EmErrorNotice.LOGIN_PASSWORD_ERROR:
                // Field errors go to the login panel's label when it exists.
                if (UINormalLoginpanel.UiPhone != null)
                {
                    UINormalLoginpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)(int.Parse(loginCenterReturns[0]))).ToString());
                }
                else
                {
                    // 开场动画返回到界面有可能的异常情况
                    SetLoginInfo(false, loginAccount, string.Empty);
                    // With loginPassword now empty, LS_NEW_LOGIN_REGIST opens LoginAndRegistpanel
                    // instead of sending the login again.
                    GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                }
                Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.loginCenterServerFail);
                break;
            default:
                // Clearing the password before re-entering the state keeps LS_NEW_LOGIN_REGIST
                // from resending the same failing login; other states simply reopen their own
                // panel, or do nothing when they have none.
                SetLoginInfo(false, loginAccount, string.Empty);
                SetLoginState(curLoginState);
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(loginCenterReturns[0]))).ToString()));
                break;
        }
    }
    /// <summary>
    /// Handles both login and registration success: records the account, stores userID and
    /// userCode, rebuilds the server lists from fields 3 onward, selects the last used server and
    /// then either binds the account or moves to LS_LOGIN_SUCCESS.
    /// </summary>
    void LoginLoginServerOK(string[] returns)
    {
        // 中心服登陆成功才需要开启游戏公告
        if (Main.curState == GameState.GS_LOGIN)
        {
            // The game notice opens only while the game is still in its login state.
            Main.GetInstance().OpenGameNotice(true);
        }

        // For platform logins loginAccount is empty, so an empty entry is inserted; GetPlayerPrefs
        // drops it on load through RemoveEmptyEntries.
        if (everLoginAccountLst.Contains(loginAccount))
        {
            everLoginAccountLst.Remove(loginAccount);
        }
        everLoginAccountLst.Insert(0, loginAccount);

        // Fields 1 and 2 are required; a shorter reply throws here.
        userID = returns[1];
        userCode = returns[2];
        // Both lists are reused and cleared rather than replaced, so references held elsewhere see
        // the new contents.
        if (currentServerList == null)
        {
            currentServerList = new LinkedList<string>();
        }
        currentServerList.Clear();

        if (everLoginedServerList == null)
        {
            everLoginedServerList = new List<GameServerEverLogedVO>();
        }
        everLoginedServerList.Clear();

        // Each entry is "id|name|level|headIcon" and only the id is required; for example
        // "12|hero|30|5" yields server 12, name hero, level 30, head icon 5, while "12" leaves the
        // other fields at their defaults.
        for (int i = 3; i < returns.Length; i++)
        {
            GameServerEverLogedVO everLoginSevrverVO = new GameServerEverLogedVO();

            string[] temp = returns[i].Split('|');
            // The id must parse as an integer; GetGameServers returns null when the server list
            // has not been loaded or lacks that id.
            everLoginSevrverVO.serverVOInfo = GetGameServers(int.Parse(temp[0]));
            if (temp.Length > 1 && !string.IsNullOrEmpty(temp[1]))
            {
                everLoginSevrverVO.name = temp[1];
            }
            if (temp.Length > 2 && !string.IsNullOrEmpty(temp[2]))
            {
                everLoginSevrverVO.level = int.Parse(temp[2]);
            }
            if (temp.Length > 3 && !string.IsNullOrEmpty(temp[3]))
            {
                everLoginSevrverVO.headIcon = int.Parse(temp[3]);
            }

            // Entries whose server is unknown are dropped from both lists, so the two stay
            // aligned.
            if (everLoginSevrverVO.serverVOInfo != null)
            {
                currentServerList.AddLast(temp[0]);

                everLoginedServerList.Add(everLoginSevrverVO);
            }
        }

        // After reversal the last entry of the reply is at index 0.
        everLoginedServerList.Reverse();
        
        if (currentServerList != null && currentServerList.Count > 0)
        {
            // currentServerList.Last is the same server that is now first in
            // everLoginedServerList; with no resolved entries the previous selection is kept.
            lastLoginGameServer = GetGameServers(int.Parse(currentServerList.Last.Value));
            curSlectedGameServer = lastLoginGameServer;
        }

        //账号绑定
        if (isBindAccountIng)
        {
            // userID must be numeric here; long.Parse throws otherwise.
            RoleCGMessage.CG_Role_Bind(long.Parse(userID), userCode,true);
            isBindAccountIng = false;
        }
        else
        {
            SetLoginState(LoginState.LS_LOGIN_SUCCESS);
        }

        // Starts the analytics session keyed by platform type and channel id; the account type and
        // gender arguments are fixed.
        TalkingDataScript.TalkingGame.GameStart(Main.platformType+"_"+Main.GetADChannelID(), userID.ToString() , AccountType.ANONYMOUS, Gender.FEMALE);
    }
    /// <summary>
    /// Same reply layout as GetLoginResult, so every success code finishes through
    /// LoginLoginServerOK.
    /// </summary>
    void GetNormalRegistResult(string str)
    {
        ForceInputCtrl.ShowForceInputPanel(false);
        TDDebug.LogLoad("GetNormalRegistResult status = " + (str == null ? string.Empty : str.Split('&')[0]));
        if (string.IsNullOrEmpty(str))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("Login_LoginserverFeedBack_null"));
            return;
        }
        string[] normalRegistReturns = str.Split('&');
        switch ((EmErrorNotice)(int.Parse(normalRegistReturns[0])))
        {
            case EmErrorNotice.NEWPHONEREGISTERED_SUCC:
            case EmErrorNotice.PHONEREGISTERED_SUCC:
			case EmErrorNotice.LOGIN_SUCC:
                // The password is cleared before saving, so a registered account is remembered
                // without its password.
                SetLoginInfo(false, loginAccount, string.Empty);
                SavePlayerPrefs();

                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(normalRegistReturns[0]))).ToString()));
                // Invoke finds CloseLogPanel by name after 2 seconds, so renaming that method
                // breaks this call without a compile error.
                Invoke("CloseLogPanel", 2);
                LoginLoginServerOK(normalRegistReturns);

                TalkingDataCpa.RegisterAccount(normalRegistReturns[1]);
                TalkingDataCpa.LoginAccount(normalRegistReturns[1]);
                ReyunUtil.RegisterAccount(normalRegistReturns[1]);
                ReyunUtil.LoginAccount(normalRegistReturns[1]);
				break;
            case EmErrorNotice.REGISTER_FAILED:
            case EmErrorNotice.REGISTER_USERNAME_CANNOT_NULL:
            case EmErrorNotice.REGISTER_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_CANNOT_NULL:
            case EmErrorNotice.REGISTER_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.REGISTER_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.REGISTER_USERNAME_TOO_SHORT:
            case EmErrorNotice.REGISTER_USERNAME_TOO_LONG:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_SHORT:
            case EmErrorNotice.REGISTER_PASSWORD_TOO_LONG:
            case EmErrorNotice.REGISTER_CONFIRMPASSWORD_DIFFERENT:
            case EmErrorNotice.REGISTER_SAFEMD5_ERROE:
            case EmErrorNotice.REGISTER_BINDPHONE_NONUMBER:
            case EmErrorNotice.REGISTER_USENAME_USED:
                // When the panel is not open these errors produce no visible message.
                if (UINormalRegistpanel.UiPhone != null)
                {
                    UINormalRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)(int.Parse(normalRegistReturns[0]))).ToString());
                }
                break;
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.NEWPHONEREGISTERED_PASSWORD_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:

            case EmErrorNotice.NEWPHONEREGISTERED_GAMECODE_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.NEWPHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.NEWPHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.NEWPHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.NEWPHONEREGISTERED_FAILED:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_NONUMBER:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_GAMECODE_CANNOT_NULL:
                                       
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_CANNOT_NULL:
            case EmErrorNotice.PHONEREGISTERED_SAFEMD5_ERROE:
            case EmErrorNotice.PHONEREGISTERED_BINDPHONE_USE:
            case EmErrorNotice.PHONEREGISTERED_IDENTIFYCODE_ERROR:
            case EmErrorNotice.PHONEREGISTERED_FAILED:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)(int.Parse(normalRegistReturns[0]))).ToString());
                }
                break;
            default:
                SetLoginInfo(false, loginAccount, string.Empty);
                // Same retry rule as GetLoginResult: the password is cleared first so re-entering
                // the state does not resend the request automatically.
                SetLoginState(curLoginState);
                MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)(int.Parse(normalRegistReturns[0]))).ToString()));
                break;
        }
    }
    /// <summary>
    /// There is no empty check before the split, unlike the login callbacks; on success the
    /// verification step is marked done and the send button is reset.
    /// </summary>
    void GetPhoneVarifyCodeResult(string str)
    {
        Debug.Log("GetPhoneVarifyCodeResult resultStr = " + str);
        string[] getCodeReturns = str.Split('&');
        switch ((EmErrorNotice)(int.Parse(getCodeReturns[0])))
        {
            case EmErrorNotice.REGISTERFETCHIDENTIFYCODE_SUCC:
                // The panel is checked again before each use because it may not be open.
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.PhonAuthen_Succ();
                }
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get("Send_VarifyCode_OK");
                }
                break;
            default:
                if (UIPhoneRegistpanel.UiPhone != null)
                {
                    UIPhoneRegistpanel.UiPhone.ResetSendVarifyCodeButton();
                    UIPhoneRegistpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)(int.Parse(getCodeReturns[0]))).ToString());
                }
                break;
        }
    }
    /// <summary>
    /// On success the recovered account is saved with the empty password set by SendFindPassword,
    /// and LS_NEW_LOGIN_REGIST then opens the login panel.
    /// </summary>
    void GetFindPasswordResult(string str)
    {
        Debug.Log("GetFindPasswordResult resultStr = " + str);
        string[] getCodeReturns = str.Split('&');
        switch ((EmErrorNotice)(int.Parse(getCodeReturns[0])))
        {
            case EmErrorNotice.FINDPASSWORD_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Password_FindBack_OK"));
                SavePlayerPrefs();
                GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
                break;
            default:
                if (UIFindPasswordpanel.UiPhone != null)
                {
                    UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)(int.Parse(getCodeReturns[0]))).ToString());
                }
                break;
        }
    }
    /// <summary>
    /// Success shows a global notice; errors are shown only on the password-recovery panel if it is
    /// open.
    /// </summary>
    void GetFindVarifyCodeResult(string str)
    {
        Debug.Log("GetFindVarifyCodeResult resultStr = " + str);
		
		
        string[] getCodeReturns = str.Split('&');
        switch ((EmErrorNotice)(int.Parse(getCodeReturns[0])))
        {
            case EmErrorNotice.FINDPASSWORDFETCHIDENTIFYCODE_SUCC:
                MUtils.ShowNotice(StormLocalization.Get("Send_VarifyCode_OK"));
                break;
            default:
                if (UIFindPasswordpanel.UiPhone != null)
                {
                    UIFindPasswordpanel.UiPhone.lblErrorNotice.text = StormLocalization.Get(((EmErrorNotice)(int.Parse(getCodeReturns[0]))).ToString());
                }
                break;
        }
    }
    /// <summary>
    /// Returns the user to the login-type choice and shows field 1 of the reply as the message.
    /// </summary>
    void LoginLoginServerFail(string[] returns, EmErrorNotice statusCode)
    {
        SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
        MUtils.ShowNotice(returns[1]);
    }

    /// <summary>
    /// Requests role loading, resets scheduled notifications and reports the effective server id to
    /// analytics; with no effective server the report is skipped.
    /// </summary>
    public void LoginAuthenSucc()
    {
        RoleCGMessage.CG_Loading_Role(true);
        NotificationManager.GetInstance().CancelAllNotify();
        NotificationManager.GetInstance().SetAutoNotify();
        GameServerVO info = GetEffectServerInfo();
        if (info != null)
        {
            int serverid = info.serverID;
            TalkingDataScript.TalkingGame.GameChangeServer(serverid.ToString());
        }
    }
    #region 登陆信息
    /// <summary>
    /// 设置登陆信息
    /// </summary>
    public static void SetLoginInfo(bool isYK = false, string account = "", string password = "")
    {
        isYKLogin = isYK;
        loginAccount = account;
        loginPassword = password;
    }
    /// <summary>
    /// 保存登陆信息
    /// </summary>
    public static void SavePlayerPrefs()
    {
        PlayerPrefs.SetInt("FBLX_IsYKLogin", isYKLogin? 1: 0);
        PlayerPrefs.SetString("FBLX_LoginAccount", loginAccount);
        PlayerPrefs.SetString("FBLX_LoginPassword", loginPassword);
        SaveEverLoginAccountColPrefs();
    }
    /// <summary>
    /// 保存登陆账号收藏
    /// </summary>
    public static void SaveEverLoginAccountColPrefs()
    {
        string playerPrefsAccounts = string.Empty;
        foreach (string s in everLoginAccountLst)
        {
            playerPrefsAccounts = playerPrefsAccounts + s + "|";
        }
        PlayerPrefs.SetString("FBLX_EverLoginAccount", playerPrefsAccounts);
    }
    /// <summary>
    /// 获取上次登陆信息
    /// </summary>
    public static void GetPlayerPrefs()
    {
        isYKLogin = PlayerPrefs.GetInt("FBLX_IsYKLogin", 0) == 1;
        loginAccount = PlayerPrefs.GetString("FBLX_LoginAccount", string.Empty);
        loginPassword = PlayerPrefs.GetString("FBLX_LoginPassword", string.Empty);

        // RemoveEmptyEntries drops the trailing empty piece and any empty account.
        string[] accounts = PlayerPrefs.GetString("FBLX_EverLoginAccount", string.Empty).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
        everLoginAccountLst.Clear();
        foreach (string ever in accounts)
        {
            // Each account is inserted at index 0, so "b|a|" loads as ["a","b"], the reverse of
            // the stored order.
            everLoginAccountLst.Insert(0, ever);
        }
    }
    #endregion
    #region 游戏服
    /// <summary>
    /// Parses "code;id,name,url,port,state,working[,showId];..." into gameServersDataAll and
    /// returns true only when the code equals EServerListStatus.CODE. Example: a valid code
    /// followed by "5,S5,h,80,1,1" and "6,S6,h,81,1,1,9" yields server 5 with showServerID 5 and
    /// server 6 with showServerID 9, then reversal puts server 6 first.
    /// </summary>
    public static bool SetGameServerInfoByStr(string strResponse)
    {
        TDDebug.LogLogin("SetGameServerInfoByStr =" + strResponse);
        if (string.IsNullOrEmpty(strResponse))
        {
            MUtils.ShowNotice(StormLocalization.GetGULK("DownLoadServerInfoListError"));
            Debug.LogError("下载游戏服列表时发生网络连接错误,请检查您的网络设置");
            return false;
        }
        // Split always returns at least one element, so the length check below always passes; a
        // non-numeric code returns false without a notice.
        string[] strData = strResponse.Split(';');
        if (strData.Length > 0)
        {
            string statusCode = strData[0];
            // The initial 200 is overwritten by TryParse, which writes 0 on failure.
            int code = 200;
            bool isSucced = int.TryParse(statusCode, out code);
            if (isSucced)
            {
                if (code == (int)EServerListStatus.CODE)
                {                    //服务器游戏列表获取成功
                    if (gameServersDataAll == null)
                    {
                        gameServersDataAll = new List<GameServerVO>();
                    }
                    gameServersDataAll.Clear();
                    for (int i = 1; i < strData.Length; i++)
                    {
                        string[] serverInfo = strData[i].Split(',');
                        GameServerVO gameServer = new GameServerVO();
                        int j = 0;
                        // Each record needs at least six fields, and numeric fields must parse, or
                        // int.Parse throws and the list remains partly filled.
                        gameServer.serverID = int.Parse(serverInfo[j++]);
                        gameServer.serverName = serverInfo[j++];
                        gameServer.url = serverInfo[j++];
                        gameServer.port = serverInfo[j++];
                        gameServer.serverState = int.Parse(serverInfo[j++]);
                        gameServer.serverWorking = int.Parse(serverInfo[j++]);
                        // A seventh field supplies the displayed id; otherwise the real serverID
                        // is shown.
                        if (serverInfo.Length > 6)
                        {
                            gameServer.showServerID = int.Parse(serverInfo[j++]);
                        }
                        else
                        {
                            gameServer.showServerID = gameServer.serverID;
                        }
                        gameServersDataAll.Add(gameServer);
                    }
                    // Reversed so the last server in the reply is at index 0 and becomes the
                    // default selection.
                    gameServersDataAll.Reverse();
                    // An existing selection is kept across list refreshes.
                    if (gameServersDataAll.Count > 0 && curSlectedGameServer == null)
                    {
                        curSlectedGameServer = gameServersDataAll[0];
                    }
                    // The choose-server panel is refreshed only while that state is active.
                    if (curLoginState == LoginState.LS_CHOOSE_SERVER)
                    {
                        UIChooseServerPanel temp = UIPanelManagerLocal.instance.GetPanelCtrl<UIChooseServerPanel>("Login/ChooseServerPanel");
                        if (temp != null)
                        {
                            temp.RefreshServerAreaList();
                        }
                    }
                    Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ConnectCenterServerEnd);
                    return true;
                }
                else if (code == (int)EServerListStatus.CLIENTBATCHINVALID)
                {
                    Debug.LogError("请求中心服反馈:客户端批次号无效");
                    MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid"));
                }
                else if (code == (int)EServerListStatus.ARGUMENTINVALID)
                {
                    Debug.LogError("请求中心服反馈:无效参数");
                    MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchParamInvalid"));
                }
                else if (code == (int)EServerListStatus.NOSERVERLIST)
                {
                    Debug.LogError("请求中心服反馈:没有对应服务器列表");
                    MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_noserverlist"));
                }
                else
                {
                    Debug.LogError("请求中心服反馈:其他错误" + code);
                    MUtils.ShowNotice(StormLocalization.GetGULK("ClientBatchInvalid_other") + code);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Fallback order: current selection, then last logged server, then the first listed server;
    /// null when none exists.
    /// </summary>
    public static GameServerVO GetEffectServerInfo()
    {
        if (curSlectedGameServer != null)
        {
            return curSlectedGameServer;
        }
        else if (lastLoginGameServer != null)
        {
            return lastLoginGameServer;
        }
        else if (gameServersDataAll != null && gameServersDataAll.Count != 0)
        {
            return gameServersDataAll[0];
        }
        return null;
    }

    /// <summary>
    /// Returns an empty string when there is no effective server or its id is 0 or negative.
    /// </summary>
    public static string GetEffectServerId()
    {
        var serverInfo = GetEffectServerInfo();
        if (serverInfo == null || serverInfo.serverID <= 0)
        {
            return string.Empty;
        }
        return serverInfo.serverID.ToString();
    }

    public void SetSelectedServer(GameServerVO server)
    {
        curSlectedGameServer = server;
    }
    /// <summary>
    /// Linear search returning the first server with a matching id; null when the list has not been
    /// loaded yet or has no match.
    /// </summary>
    public static GameServerVO GetGameServers(int ID)
    {
        if (gameServersDataAll == null)
        {
            return null;
        }
        foreach (GameServerVO server in gameServersDataAll)
        {
            if (server.serverID == ID)
            {
                return server;
            }
        }
        return null;
    }
    #endregion
    #region 连接
    /// <summary>
    /// Each case requires an exact argument count and returns string.Empty otherwise, which every
    /// caller checks. The token is MUtils.Get16Md5Str over the request fields, Config.loginModelStr
    /// and Config.ClientLoginKey, uppercased in every case except the SDK login.
    /// </summary>
    public static string GetUrl(EURLTYPE type, params object[] args)
    {
        string url = string.Empty;
        string token = string.Empty;
        switch (type)
        {
            case EURLTYPE.E_URL_GUESTLOGINCENTER:
                string deviceID = SystemInfo.deviceUniqueIdentifier;
                string uname = string.Empty;
                // The guest user name is always empty, so the token covers only the device
                // identifier, model string and key.
                token = MUtils.Get16Md5Str(deviceID + uname + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                url = string.Format(DownloadManager.loginServerInfo + Config.QuickerLoginServerUrl, deviceID, uname, Config.loginModelStr, token);
                break;
            case EURLTYPE.E_URL_SDKLOGINCENTER:
                if (args.Length == 3)
                {
                    // This token uses args[1] and args[2] around the model string and is not
                    // uppercased.
                    token = MUtils.Get16Md5Str(args[1].ToString() + Config.loginModelStr + args[2].ToString() + Config.ClientLoginKey);
                    url = string.Format(DownloadManager.loginServerInfo + Config.SDKLoginServerUrl, args[0].ToString(), args[1].ToString(), args[2].ToString(), Config.loginModelStr, token);
                }
                break;
            case EURLTYPE.E_URL_NORMALREGISTER:
                if (args.Length == 3)
                {
                    // The password, args[1], fills both the password and the confirmation slots of
                    // the URL and is hashed twice.
                    token = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + args[1].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                    url = string.Format(DownloadManager.loginServerInfo +  Config.NormalRegistUrl, args[0].ToString(), args[1].ToString(), args[1].ToString(), Config.loginModelStr, token, args[2].ToString());
                }
                break;
            case EURLTYPE.E_RUL_PHONEREGISTER:
                if (args.Length == 2)
                {
                    token = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                    url = string.Format(DownloadManager.loginServerInfo + Config.PhoneRegisterIrl, args[0].ToString(), args[1].ToString(), Config.loginModelStr, token);
                }
                break;
			case EURLTYPE.E_URL_NEWPHONEREGISTER:
				if(args.Length == 3)
				{
					token = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + args[2].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
					url = string.Format(DownloadManager.loginServerInfo +  Config.newPhoneRegisterUrl,args[0].ToString(),args[1].ToString(),args[2].ToString(), Config.loginModelStr,token);
				}
				break;
            case EURLTYPE.E_URL_PHONEVARIFYCODE:
                if (args.Length == 1)
                {
                    token = MUtils.Get16Md5Str(args[0].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                    url = string.Format(DownloadManager.loginServerInfo + Config.RegistVarifyCodeUrl, args[0].ToString(), Config.loginModelStr, token);
                }
                break;
            case EURLTYPE.E_URL_NORMALLOGINCENTER:
                if (args.Length == 2)
                {
                    token = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                    url = string.Format(DownloadManager.loginServerInfo + Config.LoginCenterServerUrl, args[0].ToString(), args[1].ToString(), Config.loginModelStr, token);
                }
                break;
            case EURLTYPE.E_URL_FINDPASSWARD:
                if (args.Length == 3)
                {
                    token = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + args[2].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                    url = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordUrl, args[0].ToString(), args[1].ToString(), args[2].ToString(), Config.loginModelStr, token);
                }
                break;
            case EURLTYPE.E_URL_FINDPWDVARIFYCODE:
                if (args.Length == 2)
                {
                    token = MUtils.Get16Md5Str(args[0].ToString() + args[1].ToString() + Config.loginModelStr + Config.ClientLoginKey).ToUpper();
                    url = string.Format(DownloadManager.loginServerInfo + Config.FindPasswordVarifyCodeUrl, args[0].ToString(), args[1].ToString(), Config.loginModelStr,token);
                }
                break;
            case EURLTYPE.E_URL_AWAKEGAME:
            case EURLTYPE.E_URL_GAMESERVER:
                // These two types ignore args and use device and server data gathered in
                // GetLongUrl.
                url = GetLongUrl(type);
                break;
        }
        return url;
    }
    /// <summary>
    /// Builds the wake-game or game-server URL from device, channel, platform and server data;
    /// spaces are stripped because the values come from device names and OS strings.
    /// </summary>
    private static string GetLongUrl(EURLTYPE type)
    {
        string url = null;
        string platform = "windows";
        string imei = SystemInfo.deviceUniqueIdentifier;
        string deviceID =SystemInfo.deviceUniqueIdentifier;
        string mac = SystemInfo.deviceUniqueIdentifier;
        string ram = string.Empty;
        string device = PlatformName.GetPlatformName().Replace(" ", string.Empty);
        string system = SystemInfo.operatingSystem.Replace(" ", string.Empty);
        string version = Main.GetInstance().BundleVersion;

        string chl = Main.GetADChannelID();
        string pt = Main.platformType.ToString();
        string serverId = GetEffectServerId();
        platform = "android";
        ram = AndroidIntraction.getMacAddress();
        mac = AndroidIntraction.getIMEI();
        if (type == EURLTYPE.E_URL_AWAKEGAME)
        {
            // Token fields follow the same order as the format arguments below, with spaces
            // removed before Config.ClientLoginKey is appended.
            string token = MUtils.Get16Md5Str((Config.loginModelStr + DownloadManager.AppId + pt + chl + serverId + platform + imei + deviceID + mac + ram + device + system + version).Replace(" ", string.Empty) + Config.ClientLoginKey).ToUpper();
            url = string.Format(DownloadManager.loginServerInfo + Config.ActiveGameMarkPointUrl, Config.loginModelStr, DownloadManager.AppId, pt, chl, serverId, platform, imei, deviceID, mac, ram, device, system, version, token);
            url = url.Replace(" ", string.Empty);
        }
        else if (type == EURLTYPE.E_URL_GAMESERVER)
        {
            // Stays "0" unless the platform type is one of the two SDK types, which supply their
            // own service id.
            string url_y = "0";
            GameServerVO info = GetEffectServerInfo();
            if (info != null)
            {
				if (Main.platformType == (int)PlatformType.PTT_ZHANGQUSDK)
				{
					url_y = ZhangQuGameSdk.getServiceId();
				}
				else if(Main.platformType ==(int)PlatformType.PTT_QUICKSDK)
				{
					url_y = QuickSDKGameSdk.getServiceId();
				}
                // Needs userID and userCode from a successful center-server login and an existing
                // instance.
                url = string.Format(Config.LoginGameServerUrl, info.url, info.port, GetInstance().userID, GetInstance().userCode, url_y, DownloadManager.AppId, pt, chl, platform, imei, deviceID, mac, ram, device, system, version, serverId, Main.GetSpreadID());
                url = url.Replace(" ", string.Empty);
            }
        }
        // Null, not empty, when the game-server URL has no effective server.
        return url;
    }
    #endregion
    /// <summary>
    /// Public and called by name through Invoke from GetNormalRegistResult.
    /// </summary>
    public void CloseLogPanel()
    {
        UIPanelManagerGlobal.instance.ClosePanel("Global/UILogPanel");
    }
}
