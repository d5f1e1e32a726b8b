/// <summary>
/// 枭雄榜
/// </summary>
public enum EWarHighestRankingType
{
    /// <summary>
    /// None is -1, so a default value reads as Rank.
    /// </summary>
    None = -1,
    Rank = 0,       // 排行榜
    Reward = 1,     // 奖励排行榜
}
