/// <summary>
/// Registers readers for the two VIP daily gift replies. Each reader fills its message from the
/// stream and passes it to VipGCHandler only when ShowGCMessageError returns false for its
/// feedback, so a message for which that call returns true stops here.
/// </summary>
public class VipGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_VipDailyGift, GC_Show_VipDailyGift);
        Register(NetMessageType.GC_Draw_VipDailyGift, GC_Draw_VipDailyGift);
    }

    public void GC_Show_VipDailyGift(MsgReader reader)
    {
        GC_Show_VipDailyGift_Msg msg = new GC_Show_VipDailyGift_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            VipGCHandler.GC_Show_VipDailyGift(msg);
        }
    }

    public void GC_Draw_VipDailyGift(MsgReader reader)
    {
        GC_Draw_VipDailyGift_Msg msg = new GC_Draw_VipDailyGift_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            VipGCHandler.GC_Draw_VipDailyGift(msg);
        }
    }
}
