/// <summary>
/// WPB提示功能类型
/// </summary>
public enum ENoticFunction
{
    /// <summary>
    /// Values are implicit, 0 to 3, and Notice at 0 is the default.
    /// </summary>
    Notice, //提示 
    Reconnect, // 断线重连
    Validate, //验证登录
    ExitGame, //退回平台登录提示
}
