using UnityEngine;

/// <summary>
/// The device model, as the login and statistics requests report it.
/// </summary>
public class PlatformName
{
    public static string GetPlatformName()
    {
        return SystemInfo.deviceModel;
    }
}
