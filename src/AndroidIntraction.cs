using UnityEngine;

/// <summary>
/// Calls into the Android side of the app: the channel number, device ids, the clipboard and
/// WeChat. Without a device the calls give no value.
/// </summary>
public class AndroidIntraction
{
    private const string JAVA_CLASS = "AndroidIntraction";

    private static CSharpCallJavaBridge bridge = new CSharpCallJavaBridge(JAVA_CLASS);

    public static int getPlatformType()
    {
        return bridge.CallMethodReturnInt("getPlatformType");
    }

    public static string getMacAddress()
    {
        return CallReturnString("getMacAddress");
    }

    public static string getIMEI()
    {
        return CallReturnString("getIMEI");
    }

    public static void CopyText(params object[] args)
    {
        bridge.CallMethodReturnVoid("CopyText", args);
    }

    public static void OpenWeiXin()
    {
        bridge.CallMethodReturnVoid("OpenWeiXin");
    }

    private static string CallReturnString(string apiName)
    {
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass(JAVA_CLASS))
        {
            return androidJavaClass.CallStatic<string>(apiName);
        }
    }
}
