public class IDIPConfig
{
    /// <summary>
    /// Channel numbers, compared with Main.platformType. OFFICIAL_FULL is the package without a
    /// platform SDK, which signs in through the login server.
    /// </summary>
    public class Channel
    {
        public const int OFFICIAL_FULL = 0;
        public const int WEIXIN = 2;
        public const int ZQGAME = PlatformType.PTT_ZHANGQUSDK;
        public const int QUICK_SDK_GAME = PlatformType.PTT_QUICKSDK;
    }
}
