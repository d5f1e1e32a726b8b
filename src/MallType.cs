/// <summary>
/// Shop types of the goods (the shop lists of ShopDataCenter).
/// </summary>
public enum MallType
{
    MALL_TYPE_PVP = ShopDataCenter.REWARD_SHOP,
    MALL_TYPE_CLUB = ShopDataCenter.CLUB_NORMAL_SHOP,
    MALL_TYPE_BIG_CLUB = ShopDataCenter.CLUB_REWARD_SHOP,
    MALL_TYPE_SHAKE_SHOP = ShopDataCenter.SHAKE_DICE_SHOP,
    MALL_TYPE_ARENA = ShopDataCenter.ARENA_JUNIOR_SHOP,
    MALL_TYPE_HEIGHT_ARENA = ShopDataCenter.ARENA_SENIOR_SHOP,
    MALL_TYPE_ARENA_SUB = ShopDataCenter.ARENA_TOP_SHOP,
    MALL_TYPE_HEIGHT_ARENA_SUB = 15,
}
