/// <summary>
/// Routes the server's five Impress replies to ImpressGCHandler. CollectObservers ties each message
/// type to one reader method. Each method builds its message, reads it whole from the reader, and
/// passes it on only when MUtils.ShowGCMessageError returns false for its feedback, so on any other
/// result the handler is never called.
/// </summary>
public class ImpressGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each type is bound to exactly one reader method here; a type left out of this list
        // reaches none of these methods.
        Register(NetMessageType.GC_Show_Worship, GC_Show_Worship);
        Register(NetMessageType.GC_Worship, GC_Worship);
        Register(NetMessageType.GC_Show_Ballot, GC_Show_Ballot);
        Register(NetMessageType.GC_Ballot, GC_Ballot);
        Register(NetMessageType.GC_Show_Ranks, GC_Show_Ranks);
    }

    public void GC_Show_Worship(MsgReader reader)
    {
        GC_Show_Worship_Msg msg = new GC_Show_Worship_Msg();
        // Read must come first, because feedback is only filled in by reading the message.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ImpressGCHandler.GC_Show_Worship(msg);
        }
    }

    public void GC_Worship(MsgReader reader)
    {
        GC_Worship_Msg msg = new GC_Worship_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ImpressGCHandler.GC_Worship(msg);
        }
    }

    public void GC_Show_Ballot(MsgReader reader)
    {
        GC_Show_Ballot_Msg msg = new GC_Show_Ballot_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ImpressGCHandler.GC_Show_Ballot(msg);
        }
    }

    public void GC_Ballot(MsgReader reader)
    {
        GC_Ballot_Msg msg = new GC_Ballot_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ImpressGCHandler.GC_Ballot(msg);
        }
    }

    public void GC_Show_Ranks(MsgReader reader)
    {
        GC_Show_Ranks_Msg msg = new GC_Show_Ranks_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ImpressGCHandler.GC_Show_Ranks(msg);
        }
    }
}
