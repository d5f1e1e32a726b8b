/// <summary>
/// Registers one reader per daily-instance reply type and forwards each read message to the
/// WarDailyGCHandler method of the same name. A reader first reads the whole message, because
/// feedback is one of its fields. It forwards only when ShowGCMessageError returns false; otherwise
/// the message is dropped here.
/// </summary>
public class WarDailyGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each type maps to the reader of the same name, and a type not registered here reaches
        // none of these readers.
        Register(NetMessageType.GC_WarDaily_ChallengeTimes, GC_WarDaily_ChallengeTimes);
        Register(NetMessageType.GC_WarDaily_Challenge, GC_WarDaily_Challenge);
        Register(NetMessageType.GC_WarDaily_Hero_In, GC_WarDaily_Hero_In);
        Register(NetMessageType.GC_WarDaily_Show_Hero, GC_WarDaily_Show_Hero);
        Register(NetMessageType.GC_Update_WarDailyPvp, GC_Update_WarDailyPvp);
    }

    /// <summary>
    /// Every reader below follows the same steps: new message, Read, feedback check, forward.
    /// </summary>
    public void GC_WarDaily_ChallengeTimes(MsgReader reader)
    {
        GC_WarDaily_ChallengeTimes_Msg msg = new GC_WarDaily_ChallengeTimes_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarDailyGCHandler.GC_WarDaily_ChallengeTimes(msg);
        }
    }

    public void GC_WarDaily_Challenge(MsgReader reader)
    {
        GC_WarDaily_Challenge_Msg msg = new GC_WarDaily_Challenge_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarDailyGCHandler.GC_WarDaily_Challenge(msg);
        }
    }

    public void GC_WarDaily_Hero_In(MsgReader reader)
    {
        GC_WarDaily_Hero_In_Msg msg = new GC_WarDaily_Hero_In_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarDailyGCHandler.GC_WarDaily_Hero_In(msg);
        }
    }

    public void GC_WarDaily_Show_Hero(MsgReader reader)
    {
        GC_WarDaily_Show_Hero_Msg msg = new GC_WarDaily_Show_Hero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarDailyGCHandler.GC_WarDaily_Show_Hero(msg);
        }
    }

    public void GC_Update_WarDailyPvp(MsgReader reader)
    {
        GC_Update_WarDailyPvp_Msg msg = new GC_Update_WarDailyPvp_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            WarDailyGCHandler.GC_Update_WarDailyPvp(msg);
        }
    }
}
