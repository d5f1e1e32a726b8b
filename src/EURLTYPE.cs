/// <summary>
/// 平台请求的URL类型
/// </summary>
public enum EURLTYPE
{
    /// <summary>
    /// Values are explicit and run 0 to 10 without gaps, so each member keeps one fixed index.
    /// </summary>
    E_URL_GUESTLOGINCENTER = 0,//快捷一键注册和登录
    E_URL_AWAKEGAME = 1,//唤醒游戏
    E_URL_SDKLOGINCENTER = 2,//上报平台玩家登录
    E_URL_NORMALREGISTER = 3,//玩家在平台自己注册
    E_RUL_PHONEREGISTER=4,  //手机注册 5.10版之前
    E_URL_NEWPHONEREGISTER=5,//手机注册 >5.10版
    E_URL_PHONEVARIFYCODE=6,//手机注册验证验证码
    E_URL_NORMALLOGINCENTER=7,//玩家在平台自己登录
    E_URL_FINDPASSWARD=8, //请求获取验证码  验证码的类型
    E_URL_FINDPWDVARIFYCODE=9,//找回登录密码 
    E_URL_GAMESERVER=10,//游戏内请求服务器列表
}
