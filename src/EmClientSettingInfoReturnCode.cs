/// <summary>
/// 游戏配置与安全验证码返回码(6400+)
/// </summary>
public enum EmClientSettingInfoReturnCode
{
    /// <summary>
    /// Only 6400 reports success; 6401 to 6408 each name a failure.
    /// </summary>
    CLIENTCONFIG_SUCC = 6400,//成功
    CLIENTCONFIG_FAIL = 6401,//失败
    CLIENTCONFIG_PASSPORTID_CANNOT_NULL = 6402,//通行证ID不能为空
    CLIENTCONFIG_HUMANID_CANNOT_NULL = 6403,//角色ID不能为空
    CLIENTCONFIG_SDKENUM_CANNOT_NULL = 6404,//平台ID不能为空
    CLIENTCONFIG_SERVERID_CANNOT_NULL = 6405,//服务器ID不能为空
    CLIENTCONFIG_GAMECODE_CANNOT_NULL = 6406,//游戏码不能为空
    CLIENTCONFIG_SAFEMD5_CANNOT_NULL = 6407,//安全标识码不能为空
    CLIENTCONFIG_SAFEMD5_ERROE = 6408,//安全标识码错误
}
