/// <summary>
/// Channel numbers, compared with Main.platformType.
/// </summary>
public class PlatformType
{
    public const int PTT_91 = 1;
    public const int PTT_JUHESDK = 23;
    public const int PTT_ZHANGQUSDK = 24;
    public const int PTT_QUICKSDK = 31;

    public const int ZhangQu = PTT_ZHANGQUSDK;
    public const int QuickSDK = PTT_QUICKSDK;
}
