/// <summary>
/// Passes worship and ballot lists, worship and ballot results, and rank lists straight to static
/// ImpressPanel receivers, which hold and show the data themselves without a data center in
/// between.
/// </summary>
public class ImpressGCHandler
{
    #region Sned packet

    /// <summary>
    /// 返回显示膜拜排行榜
    /// </summary>
    public static void GC_Show_Worship(GC_Show_Worship_Msg msg)
    {
        ImpressPanel.ReceiveImpressInfoFromServer(msg);
    }

    /// <summary>
    /// 返回是否成功膜拜
    /// </summary>
    public static void GC_Worship(GC_Worship_Msg msg)
    {
        ImpressPanel.ReceiveImpressResultFromServer(msg);
    }

    /// <summary>
    /// 返回显示投票排行榜
    /// </summary>
    public static void GC_Show_Ballot(GC_Show_Ballot_Msg msg)
    {
        ImpressPanel.ReceiveShowBallotFromServer(msg);
    }

    /// <summary>
    /// 返回是否成功投票
    /// </summary>
    public static void GC_Ballot(GC_Ballot_Msg msg)
    {
        ImpressPanel.ReceiveBallotResultFromServer(msg);
    }

    /// <summary>
    /// 返回显示膜拜排行榜
    /// </summary>
    public static void GC_Show_Ranks(GC_Show_Ranks_Msg msg)
    {
        // Ranks have their own receiver, separate from the worship list's receiver.
        ImpressPanel.ReceiveShowRanksFromServer(msg);
    }

    #endregion
}
