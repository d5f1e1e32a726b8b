/// <summary>
/// Registers two shop reply types and decodes each from reader. The show reply reaches
/// SpecialPriceShopGCHandler only when MUtils.ShowGCMessageError returns false for its feedback.
/// The buy reply is passed on without that check, so its handler gets every reply.
/// </summary>
public class SpecialPriceShopGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_SpecialPriceShop, GC_Show_SpecialPriceShop);
        Register(NetMessageType.GC_Buy_SpecialPriceShop, GC_Buy_SpecialPriceShop);
    }

    public void GC_Show_SpecialPriceShop(MsgReader reader)
    {
        GC_Show_SpecialPriceShop_Msg msg = new GC_Show_SpecialPriceShop_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            SpecialPriceShopGCHandler.GC_Show_SpecialPriceShop(msg);
        }
    }

    public void GC_Buy_SpecialPriceShop(MsgReader reader)
    {
        GC_Buy_SpecialPriceShop_Msg msg = new GC_Buy_SpecialPriceShop_Msg();
        msg.Read(reader);
        SpecialPriceShopGCHandler.GC_Buy_SpecialPriceShop(msg);
    }
}
