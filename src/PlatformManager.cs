/// <summary>
/// Gives the platform SDK controller of the current channel (Main.platformType), or null for a
/// channel without one, which signs in through the login server.
/// </summary>
public class PlatformManager
{
    private static PlatformManager instance;

    private int controllerPlatformType = -1;
    private BasePlatform controller;

    public static PlatformManager GetInstance()
    {
        if (instance == null)
        {
            instance = new PlatformManager();
        }
        return instance;
    }

    public BasePlatform GetCurrentPlatformController()
    {
        if (controllerPlatformType != Main.platformType)
        {
            controllerPlatformType = Main.platformType;
            switch (Main.platformType)
            {
                case PlatformType.PTT_JUHESDK:
                    controller = new JuheAndroidSDK();
                    break;
                case PlatformType.PTT_ZHANGQUSDK:
                    controller = new ZhangQuAndroidSDK();
                    break;
                default:
                    controller = null;
                    break;
            }
        }
        return controller;
    }
}
