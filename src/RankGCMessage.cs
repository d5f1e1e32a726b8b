/// <summary>
/// Registers readers for four rank reply types. Each parses its message from the MsgReader and
/// forwards it to the RankGCHandler method of the same name only when MUtils.ShowGCMessageError
/// returns false for the feedback.
/// </summary>
public class RankGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_Rank, GC_Show_Rank);
        // The hero and equip-ornament rank replies have no request of their own in RankCGMessage,
        // but they are read and gated like the others.
        Register(NetMessageType.GC_HeroShow_Rank, GC_HeroShow_Rank);
        Register(NetMessageType.GC_EquipOrnamentsShow_Rank, GC_EquipOrnamentsShow_Rank);
        Register(NetMessageType.GC_Self_Rank, GC_Self_Rank);
    }

    public void GC_Show_Rank(MsgReader reader)
    {
        GC_Show_Rank_Msg msg = new GC_Show_Rank_Msg();
        msg.Read(reader);
        // On a true result the message is dropped, and the handler is not called.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RankGCHandler.GC_Show_Rank(msg);
        }
    }

    public void GC_HeroShow_Rank(MsgReader reader)
    {
        GC_HeroShow_Rank_Msg msg = new GC_HeroShow_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RankGCHandler.GC_HeroShow_Rank(msg);
        }
    }

    public void GC_EquipOrnamentsShow_Rank(MsgReader reader)
    {
        GC_EquipOrnamentsShow_Rank_Msg msg = new GC_EquipOrnamentsShow_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RankGCHandler.GC_EquipOrnamentsShow_Rank(msg);
        }
    }

    public void GC_Self_Rank(MsgReader reader)
    {
        GC_Self_Rank_Msg msg = new GC_Self_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RankGCHandler.GC_Self_Rank(msg);
        }
    }
}
