/// <summary>
/// Static settings for the ZhangQu SDK: app credentials passed to initSDK, and server script paths
/// appended to DownloadManager.loginServerInfo, with loginMethod a format string for five
/// positional values.
/// </summary>
public static class ZhangQuConfig
{
	public static string appid = "1";

	public static string appKey = "1";

	public static string loginMethod = "loginAndroidZQ.py?sdkUin={0}&sdkToken={1}&serviceId={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";

	public static string chargeMethod = "chargeAndroidZQ.py";
}
