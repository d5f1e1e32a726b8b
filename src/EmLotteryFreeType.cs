/// <summary>
/// LotteryTemplateVO.freeType: free draws per day, or free again after a cooldown.
/// </summary>
public enum EmLotteryFreeType
{
    Day = 1,
    Time = 2,
}
