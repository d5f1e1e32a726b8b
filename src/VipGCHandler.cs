/// <summary>
/// The status reply and the draw reply both pass isDraw to the same ChargeDataCenter update, so
/// either one keeps the daily gift state current.
/// </summary>
public class VipGCHandler
{
	public VipGCHandler()
	{
	}

	public static void GC_Show_VipDailyGift(GC_Show_VipDailyGift_Msg msg)
	{
		ChargeDataCenter.OnDailyGiftStatusUpdate(msg.isDraw);
	}

	public static void GC_Draw_VipDailyGift(GC_Draw_VipDailyGift_Msg msg)
	{
		ChargeDataCenter.OnDailyGiftStatusUpdate(msg.isDraw);
	}
}
