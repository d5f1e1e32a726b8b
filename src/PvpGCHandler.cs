/// <summary>
/// Stores PVP battle info in PvpDataCenter for the battle flow to read.
/// </summary>
public class PvpGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-战斗信息
    /// </summary>
    public static void GC_PVP_Battle(GC_PVP_Battle_Msg msg)
    {
        PvpDataCenter.SetPvpBattleInfo(msg);
    }

    #endregion
}
