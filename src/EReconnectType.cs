/// <summary>
/// 短线重连时,登陆界面状态
/// </summary>
public enum EReconnectType
{
    ///< 不打开登陆界面
    ReconnectWithoutLoginUI = 0,
    ///< 打开登陆界面
    ReconnectWithLoginUI,
}
