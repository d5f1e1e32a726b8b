/// <summary>
/// Reward kinds (EItemType) of the world boss rewards.
/// </summary>
public enum EmRewardItemType
{
    Coin = (int)EItemType.Silver,
    Item = (int)EItemType.NormalItem,
}
