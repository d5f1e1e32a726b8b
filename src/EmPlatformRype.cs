/// <summary>
/// Platform kinds; QUICK_SDK takes its value from PlatformType.PTT_QUICKSDK.
/// </summary>
public enum EmPlatformRype
{
    QUICK_SDK = PlatformType.PTT_QUICKSDK,
}
