/// <summary>
/// Registers handlers for the shop list and buy replies. Each handler decodes its message from the
/// reader and passes it to MallGCHandler only when MUtils.ShowGCMessageError reports no error in
/// the feedback field.
/// </summary>
public class MallGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_Mall_List, GC_Show_Mall_List);
        Register(NetMessageType.GC_Buy_Mall, GC_Buy_Mall);
    }

    public void GC_Show_Mall_List(MsgReader reader)
    {
        GC_Show_Mall_List_Msg msg = new GC_Show_Mall_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MallGCHandler.GC_Show_Mall_List(msg);
        }
    }

    public void GC_Buy_Mall(MsgReader reader)
    {
        GC_Buy_Mall_Msg msg = new GC_Buy_Mall_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MallGCHandler.GC_Buy_Mall(msg);
        }
    }
}
