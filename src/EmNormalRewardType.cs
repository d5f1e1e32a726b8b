/// <summary>
/// Reward kinds; YuanBao carries the numeric value of EItemType.Diamond.
/// </summary>
public enum EmNormalRewardType
{
    YuanBao = (int)EItemType.Diamond,
}
