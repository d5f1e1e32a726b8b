/// <summary>
/// Decodes the three broadcast replies from the server and routes each to the matching static
/// BroadcastGCHandler method. CollectObservers ties every GC type to its reader method. Each method
/// creates a fresh message object per packet, reads it, and forwards it only when
/// MUtils.ShowGCMessageError on its feedback returns false.
/// </summary>
public class BroadcastGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Get_BroadcastList, GC_Get_BroadcastList);
        Register(NetMessageType.GC_Get_Broadcast, GC_Get_Broadcast);
        Register(NetMessageType.GC_Get_SystemBroadcastList, GC_Get_SystemBroadcastList);
    }

    public void GC_Get_BroadcastList(MsgReader reader)
    {
        GC_Get_BroadcastList_Msg msg = new GC_Get_BroadcastList_Msg();
        msg.Read(reader);
        // The result of the feedback check alone decides whether the handler runs; there is no
        // other filtering or retry here.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BroadcastGCHandler.GC_Get_BroadcastList(msg);
        }
    }

    public void GC_Get_Broadcast(MsgReader reader)
    {
        GC_Get_Broadcast_Msg msg = new GC_Get_Broadcast_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BroadcastGCHandler.GC_Get_Broadcast(msg);
        }
    }

    public void GC_Get_SystemBroadcastList(MsgReader reader)
    {
        GC_Get_SystemBroadcastList_Msg msg = new GC_Get_SystemBroadcastList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            BroadcastGCHandler.GC_Get_SystemBroadcastList(msg);
        }
    }
}
