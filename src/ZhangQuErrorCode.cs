/// <summary>
/// Result codes checked by ZhangQuCallbackMessage: 1 means login succeeded and 2 means SDK
/// initialisation succeeded.
/// </summary>
public class ZhangQuErrorCode
{
	public const int ZHANGQU_SDK_LOGIN_SUCCESS = 1;

	public const int ZHANGQU_SDK_INIT_SUCCESS = 2;
}
