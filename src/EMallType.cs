/// <summary>
/// Mall kinds whose values are ShopDataCenter's shop type constants.
/// </summary>
public enum EMallType
{
    SHOP_PVP = ShopDataCenter.REWARD_SHOP,
    SHOP_CLUB = ShopDataCenter.CLUB_NORMAL_SHOP,
    SHOP_CLUB_BOSS = ShopDataCenter.CLUB_REWARD_SHOP,
}
