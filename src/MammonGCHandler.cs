/// <summary>
/// Betting pool, broadcast and info replies go to BettingLogic.
/// </summary>
public class MammonGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件- 各个武将下注奖池信息
    /// </summary>
    public static void GC_Mammon_Betting(GC_Mammon_Betting_Msg msg)
    {
        BettingLogic.OnBettingDataUpdated(msg);
    }

    /// <summary>
    /// 游戏GC事件- 推送全服下注信息
    /// </summary>
    public static void GC_Mammon_Broad(GC_Mammon_Broad_Msg msg)
    {
        BettingLogic.OnPlayerBettingMsgListReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件- 聚宝下注信息
    /// </summary>
    public static void GC_Get_MammonInfo(GC_Get_MammonInfo_Msg msg)
    {
        BettingLogic.OnBettingDataRecieved(msg);
    }

    #endregion
}
