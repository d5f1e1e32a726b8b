/// <summary>
/// Forwards the mall item list and purchase replies to ShopDataCenter, which holds the shop state.
/// </summary>
public class MallGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-获取商店物品列表
    /// </summary>
    public static void GC_Show_Mall_List(GC_Show_Mall_List_Msg msg)
    {
        ShopDataCenter.ShowMallList(msg);
    }

    /// <summary>
    /// 游戏GC事件-购买物品
    /// </summary>
    public static void GC_Buy_Mall(GC_Buy_Mall_Msg msg)
    {
        ShopDataCenter.BuyMall(msg);
    }

    #endregion
}
