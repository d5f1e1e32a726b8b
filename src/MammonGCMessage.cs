/// <summary>
/// Routes three server replies (betting, broadcast and Mammon info) to MammonGCHandler.
/// CollectObservers ties each message type to its method. Each method decodes a fresh message
/// object from the reader and calls the handler only when MUtils.ShowGCMessageError returns false
/// for the feedback field, so replies flagged as errors never reach it.
/// </summary>
public class MammonGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Mammon_Betting, GC_Mammon_Betting);
        Register(NetMessageType.GC_Mammon_Broad, GC_Mammon_Broad);
        Register(NetMessageType.GC_Get_MammonInfo, GC_Get_MammonInfo);
    }

    public void GC_Mammon_Betting(MsgReader reader)
    {
        GC_Mammon_Betting_Msg msg = new GC_Mammon_Betting_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MammonGCHandler.GC_Mammon_Betting(msg);
        }
    }

    public void GC_Mammon_Broad(MsgReader reader)
    {
        GC_Mammon_Broad_Msg msg = new GC_Mammon_Broad_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MammonGCHandler.GC_Mammon_Broad(msg);
        }
    }

    public void GC_Get_MammonInfo(MsgReader reader)
    {
        GC_Get_MammonInfo_Msg msg = new GC_Get_MammonInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MammonGCHandler.GC_Get_MammonInfo(msg);
        }
    }
}
