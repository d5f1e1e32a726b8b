/// <summary>
/// Dispatches the mystery shop replies (show, list and buy), each to its matching
/// MysteryShopGCHandler method. CollectObservers binds each message type to its method. Every
/// method builds a fresh message object, has it read the body from the reader, and passes it on
/// only when MUtils.ShowGCMessageError returns false for its feedback, so flagged replies are
/// decoded and then dropped.
/// </summary>
public class MysteryShopGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_MysteryShop, GC_Show_MysteryShop);
        Register(NetMessageType.GC_MysteryShop_List, GC_MysteryShop_List);
        Register(NetMessageType.GC_Buy_MysteryShop, GC_Buy_MysteryShop);
    }

    public void GC_Show_MysteryShop(MsgReader reader)
    {
        GC_Show_MysteryShop_Msg msg = new GC_Show_MysteryShop_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MysteryShopGCHandler.GC_Show_MysteryShop(msg);
        }
    }

    public void GC_MysteryShop_List(MsgReader reader)
    {
        GC_MysteryShop_List_Msg msg = new GC_MysteryShop_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MysteryShopGCHandler.GC_MysteryShop_List(msg);
        }
    }

    public void GC_Buy_MysteryShop(MsgReader reader)
    {
        GC_Buy_MysteryShop_Msg msg = new GC_Buy_MysteryShop_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MysteryShopGCHandler.GC_Buy_MysteryShop(msg);
        }
    }
}
