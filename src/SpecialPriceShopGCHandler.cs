/// <summary>
/// Broadcasts special price shop listings and purchases through DynamicDataCenter, and also feeds
/// the listing's refresh cooldown to the red point manager.
/// </summary>
public class SpecialPriceShopGCHandler
{
    public const int NormalSpecialShop = 1;
    public const int ClubSpecialShop = 2;
	public SpecialPriceShopGCHandler ()
	{
	}

	public static void GC_Show_SpecialPriceShop (GC_Show_SpecialPriceShop_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.PRICE_SHOP_SHOW, new object[]{msg});
        RedPointManager.GetInstance().PriceShopUpdate(msg.reFreshcdTime);
	}
	
	public static void GC_Buy_SpecialPriceShop (GC_Buy_SpecialPriceShop_Msg msg)
	{
		if (MUtils.ShowGCMessageError(msg.feedback))
		{
			// When the feedback check returns true, the same shop type is requested again with
			// needWait true, and nothing is broadcast.
			SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(msg.shopType, true);
			return;
		}
		else
		{
			DynamicDataCenter.ReceiveData(EmDataType.PRICE_SHOP_BUY, new object[]{msg});
		}
	}
}
