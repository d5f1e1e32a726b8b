/// <summary>
/// Keeps the latest boss list message and the Time.realtimeSinceStartup moment it arrived,
/// notifying DynamicDataCenter; RemoveAllData clears both and drops the related callbacks.
/// </summary>
public class WorldBossDataCenter
{
    public static GC_Get_BossList_Msg worldBossInfo = null;
    public static float lastUpdateBossCDTime = 0;

    public static void ReceiveBossFightInfoFromServer(GC_Get_BossList_Msg info)
    {
        worldBossInfo = info;
        lastUpdateBossCDTime = UnityEngine.Time.realtimeSinceStartup;
        DynamicDataCenter.ReceiveData(EmDataType.WORLDBOSS_INFO);
    }

    public static void RemoveAllData()
    {
        worldBossInfo = null;
        lastUpdateBossCDTime = 0;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WORLDBOSS_INFO);
    }
}
