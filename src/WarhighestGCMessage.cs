/// <summary>
/// Receives the war-highest server messages. CollectObservers ties each message type to a method
/// here. Each method decodes the payload into its matching message class. It forwards the result to
/// the WarhighestGCHandler method of the same name only when MUtils.ShowGCMessageError, given the
/// message's feedback, returns false.
/// </summary>
public class WarhighestGCMessage : GCMessage
{
    /// <summary>
    /// A new message needs both a Register line here and a handler method; a method without a
    /// Register line is not wired up by this class.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_WarHighest_Enter, GC_WarHighest_Enter);
        Register(NetMessageType.GC_WarHighest_Update, GC_WarHighest_Update);
        Register(NetMessageType.GC_WarHighest_Wave, GC_WarHighest_Wave);
        Register(NetMessageType.GC_WarHighest_Wave_Update, GC_WarHighest_Wave_Update);
        Register(NetMessageType.GC_WarHighest_Start, GC_WarHighest_Start);
        Register(NetMessageType.GC_WarHighest_Rank, GC_WarHighest_Rank);
        Register(NetMessageType.GC_WarHighest_Hero_In, GC_WarHighest_Hero_In);
    }

    public void GC_WarHighest_Enter(MsgReader reader)
    {
        GC_WarHighest_Enter_Msg msg = new GC_WarHighest_Enter_Msg();
        msg.Read(reader);
        // A true result from ShowGCMessageError stops here, so WarhighestGCHandler is not called
        // for that message.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Enter(msg);
        }
    }

    /// <summary>
    /// Every handler below repeats the same decode, check and forward steps; only the message class
    /// and the target method differ.
    /// </summary>
    public void GC_WarHighest_Update(MsgReader reader)
    {
        GC_WarHighest_Update_Msg msg = new GC_WarHighest_Update_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Update(msg);
        }
    }

    public void GC_WarHighest_Wave(MsgReader reader)
    {
        GC_WarHighest_Wave_Msg msg = new GC_WarHighest_Wave_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Wave(msg);
        }
    }

    public void GC_WarHighest_Wave_Update(MsgReader reader)
    {
        GC_WarHighest_Wave_Update_Msg msg = new GC_WarHighest_Wave_Update_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Wave_Update(msg);
        }
    }

    public void GC_WarHighest_Start(MsgReader reader)
    {
        GC_WarHighest_Start_Msg msg = new GC_WarHighest_Start_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Start(msg);
        }
    }

    public void GC_WarHighest_Rank(MsgReader reader)
    {
        GC_WarHighest_Rank_Msg msg = new GC_WarHighest_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Rank(msg);
        }
    }

    public void GC_WarHighest_Hero_In(MsgReader reader)
    {
        GC_WarHighest_Hero_In_Msg msg = new GC_WarHighest_Hero_In_Msg();
        // Read runs before the feedback check, so the whole payload is consumed even when the
        // message is then dropped.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarhighestGCHandler.GC_WarHighest_Hero_In(msg);
        }
    }
}
