/// <summary>
/// Codes that Juhe init and login callbacks are compared against to detect success.
/// </summary>
public class JuheErrorCode
{
    public const int JUHE_SDK_LOGIN_SUCCESS = 1;
    public const int JUHE_SDK_INIT_SUCCESS = 2;
}
