/*
 * Holds global switches, server request templates and tuning limits as static members of Config,
 * plus EmMarkPoint, the integer codes for the startup and login tracking points. Nothing here runs
 * by itself: other code reads the flags and passes the URL templates to string.Format. Each
 * template's numbered placeholders therefore fix the order and count of arguments a caller must
 * supply. Every member except ANALYSIS_NET_MESSAGE_ORDERLY is a mutable static, so a change made
 * at runtime is seen by every later reader.
 */
using UnityEngine;

public class Config   
{
    /// <summary>
    /// 関鍵位的定義（int）
    /// </summary>
    public enum EmMarkPoint : int
    {
        /// <summary>
        /// Codes rise mostly in steps of 100 in the order of the startup and login sequence, with
        /// 100350 placed between the start and end of version-file loading. Keep new codes unique,
        /// because two members sharing one int value cannot be told apart.
        /// </summary>
        OpenGame = 100100,                                  //打開游戲
        CheckUpdateAPPVersion = 100200,                     //検査游戲APP版本
        LoadVersionFileStart = 100300,                      //読取version文件開始
        LoadVersionFileEnd = 100350,                        //読取version文件結束
        CheckResource = 100400,                             //検査需要文件
        DownloadRes = 100500,                               //検是否需要更新下載文件
        AfterDownLoad = 100600,                             //下載完成後的激活策略
        ConnectCenterServerStart = 100700,                  //中心服（登陸服）通体檢測開如
        ConnectCenterServerEnd = 100800,                    //中心服（登陸服）通体檢測結束
        InitializeData = 100900,                            //初始化中心服（登陸服）的目録清単
        ShowLoginUI = 101000,                               //弾出登陸界面
        ClickQuickLogin = 101100,                           //単撃快速登陸
        ClickAccountLogin = 101200,                         //単撃帳号登陸
        ClickQuickLoginToRegister = 101300,                 //単撃快速登陸里的往冊按例
        ClickQuickLoginToContinue = 101400,                 //単撃快速登陸里的繼続登陸按例
        ClickAccountUI_Login = 101500,                      //在帳号登陸界面点撃登陸
        ClickAccountUI_Login_successSend = 101600,          //在帳号登陸界面点撃登陸的成功返回
        ClickAccountUI_PhoneRegist = 101700,                //在帳号登陸界面点撃手机往冊
        ClickAccountUI_PhoneRegist_successSend = 101800,    //在帳号登陸界面点撃手机往冊的成功返回
        ClickAccountUI_AccountRegist = 101900,              //在帳号登陸界面点撃帳号往冊
        ClickAccountUI_AccountRegist_successSend = 102000,  //在帳号登陸界面点撃帳号往冊的成功返回
        loginCenterServerOK = 102100,                       //連接中心服（登陸服）完成
        loginCenterServerFail = 102200,                     //連接中心服（登陸服）失敗
        OpenAnnouncement = 102300,                          //打開公告
        CloseAnnouncement = 102400,                         //関閉公告
        ClickEnterGame = 102500,                            //単撃進入游戏
        enterGameServerOK = 102600,                         //進入服務器完成
        enterGameServerFail = 102700,                       //進入服務器失敗
    }

    //この宏定義是為汽箱檢測服、不是平台的号
    public static bool CHECKUPDATEWITHSERVER = true;
    //高清版本開電
    public static bool HD_VERSION = true;

    public static bool useNewLoginUI = false;

    public static bool OpenBugly = false;
    //正式充値開闘
    public static bool USE_TEST_RECHARGE = true;

    //用服務器消息併序模式 （true為併序，false為串序）泰国版本
    public static readonly bool ANALYSIS_NET_MESSAGE_ORDERLY = false;
    
    //後台地址
    public static string FindPasswordUrl = "/findPassWord.py?userName={0}&bindPhone={1}&identifyCode={2}&gameCode={3}&safeMd5={4}";

    /// <summary>
    /// Slash-prefixed templates like this one carry no host, so the server base address has to be
    /// put in front of them; placeholders {0} to {3} are filled in the order shown.
    /// </summary>
    public static string FindPasswordVarifyCodeUrl = "/findPassWordFetchIdentifyCode.py?userName={0}&bindPhone={1}&gameCode={2}&safeMd5={3}";
    public static string LoginCenterServerUrl = "/login.py?userName={0}&passWord={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

    public static string RegistVarifyCodeUrl = "/registerFetchIdentifyCode.py?bindPhone={0}&gameCode={1}&safeMd5={2}";
    public static string PhoneRegisterIrl = "/phoneRegister.py?bindPhone={0}&identifyCode={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

    public static string newPhoneRegisterUrl = "/newPhoneRegister.py?bindPhone={0}&passWord={1}&identifyCode={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";

    public static string NormalRegistUrl = "/registered.py?userName={0}&passWord={1}&confirmPassWord={2}&gameCode={3}&safeMd5={4}&bindPhone={5}&serverShowEnum=2";

    /// <summary>
    /// Unlike the slash-prefixed templates, the whole base address arrives as the {0} argument, so
    /// the caller supplies the full endpoint.
    /// </summary>
    public static string SDKLoginServerUrl = "{0}?sdkUin={1}&sdkToken={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2"; //0為服務器IP 1為SDKUin 2為SDK授权用的Token碼
    //新快速登陸
    public static string QuickerLoginServerUrl = "newQuickerData.py?IDFA={0}&IDFV={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

    /// <summary>
    /// Eighteen arguments, {0} through {17}, must be passed in exactly this order; passing fewer
    /// makes string.Format throw a FormatException.
    /// </summary>
    public static string LoginGameServerUrl = "http://{0}:{1}/checkLogin?uid={2}&usercode={3}&serviceId={4}&appId={5}&sdkEnum={6}&adSpreadChannel={7}&appType={8}&deviceIDFA={9}&deviceIDFV={10}&deviceIMEI={11}&deviceMac={12}&deviceModel={13}&deviceOS={14}&clientVersion={15}&serverId={16}&spreadPakageId={17}";//request to game server login, the first {0} = serverIP, the second {1} = port for login
    /// <summary>
    /// Like StartGameMarkPointUrl, this has neither a host nor a leading slash, so whatever is
    /// joined in front must end with one.
    /// </summary>
    public static string ActiveGameMarkPointUrl = "activeIDFA.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&safeMd5={13}";
    public static string GameServerSendMsgUrl = "http://{0}:{1}/hr?uid={2}";//request to game server after had logined successfully, {0} = serverIP, {1} = port for game play

    /// <summary>
    /// {0} takes the base address, and the path follows it with its own slash; MsgHandleTimeUrl
    /// below uses the same layout.
    /// </summary>
    public static string ExceptionMarkUrl = "{0}/exceptionInfo.py?gameCode={1}&deviceCode={2}&roleId={3}&roleName={4}&exceptionInfo={5}&exceptionLv={6}&version={7}&platform={8}&device={9}&serverId={10}";

    public static string StartGameMarkPointUrl = "flowUser.py?gameCode={0}&appId={1}&sdkEnum={2}&adSpreadChannel={3}&serverId={4}&appType={5}&deviceIDFA={6}&deviceIDFV={7}&deviceIMEI={8}&deviceMac={9}&deviceModel={10}&deviceOS={11}&clientVersion={12}&monitorPoint={13}";
    public static string MsgHandleTimeUrl = "{0}/clientTimeout.py?gameCode={1}&serverId={2}&humanId={3}&version={4}&serialId={5}&msgId={6}&costTime={7}&sendTime={8}&recvTime={9}&minCostTime={10}&sendTimes={11}&uniqueId={12}&finalTime={13}";

    public static string loginModelStr = "3";
    public static string ClientLoginKey = "YOUR_CLIENT_LOGIN_KEY";

    public static int limitMemory = 600;
    public static int limitProcessorCount = 2;
}
