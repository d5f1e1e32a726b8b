/// <summary>
/// One preview reward row for the result grid, wrapping a single server-reported reward.
/// </summary>
public class RetrieveShowInfo { //分解结果
    public RewardData rewardData;
} //RetrieveShowInfo
