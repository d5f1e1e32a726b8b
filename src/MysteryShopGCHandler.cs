/// <summary>
/// Raises data events that carry the mystery shop messages to the shop views, with no data center
/// storing them here. The show reply also passes the free refresh count and cooldown to the
/// red-point manager.
/// </summary>
public class MysteryShopGCHandler
{
    #region Sned packet

    /// <summary>
    /// 游戏GC事件- 显示神秘商店
    /// </summary>
    public static void GC_Show_MysteryShop(GC_Show_MysteryShop_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_SHOW, msg);
        // The red point is driven by the free refresh count together with the cooldown time.
        RedPointManager.GetInstance().MysteryShopFreeOpen(msg.freeRefreshTimes, msg.freecdTime);
    }

    /// <summary>
    /// 游戏GC事件- 显示神秘商店物品
    /// </summary>
    public static void GC_MysteryShop_List(GC_MysteryShop_List_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_LIST, msg);
    }

    /// <summary>
    /// 游戏GC事件- 购买神秘商店
    /// </summary>
    public static void GC_Buy_MysteryShop(GC_Buy_MysteryShop_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.MYSTERY_SHOP_BUY, msg);
    }

    #endregion
}
