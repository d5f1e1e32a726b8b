/// <summary>
/// Passes the common, hero and equipment/ornament rank lists, and the player's own rank, into
/// RankingDataCenter, using a separate receiver for each message kind.
/// </summary>
public class RankGCHandler
{
    #region S event

    /// <summary>
    /// 游戏GC事件-通用排行榜
    /// </summary>
    public static void GC_Show_Rank(GC_Show_Rank_Msg msg)
    {
        RankingDataCenter.OnCommonRankListReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-英雄排行榜
    /// </summary>
    public static void GC_HeroShow_Rank(GC_HeroShow_Rank_Msg msg)
    {
        RankingDataCenter.OnHeroRankListReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-装备饰品叛离榜
    /// </summary>
    public static void GC_EquipOrnamentsShow_Rank(GC_EquipOrnamentsShow_Rank_Msg msg)
    {
        RankingDataCenter.OnEquipOrnamentListReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-获取自己排名
    /// </summary>
    public static void GC_Self_Rank(GC_Self_Rank_Msg msg)
    {
        // The player's own rank arrives apart from the lists, through its own receiver.
        RankingDataCenter.OnCommonSelfRankDataReceived(msg);
    }

    #endregion
}
