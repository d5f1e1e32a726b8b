/// <summary>
/// Routes the three level-up fund replies to LevelupfundGCHandler. Each reader method reads its
/// message whole and passes it on only when MUtils.ShowGCMessageError returns false for its
/// feedback.
/// </summary>
public class LevelupfundGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_LevelUpFund, GC_Show_LevelUpFund);
        Register(NetMessageType.GC_Active_LevelUpFund, GC_Active_LevelUpFund);
        Register(NetMessageType.GC_Award_LevelUpFund, GC_Award_LevelUpFund);
    }

    public void GC_Show_LevelUpFund(MsgReader reader)
    {
        GC_Show_LevelUpFund_Msg msg = new GC_Show_LevelUpFund_Msg();
        msg.Read(reader);
        // Any other result drops the message here, so the handler sees only replies that pass this
        // check.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LevelupfundGCHandler.GC_Show_LevelUpFund(msg);
        }
    }

    public void GC_Active_LevelUpFund(MsgReader reader)
    {
        GC_Active_LevelUpFund_Msg msg = new GC_Active_LevelUpFund_Msg();
        // Read fills in feedback, so it must come before the check.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LevelupfundGCHandler.GC_Active_LevelUpFund(msg);
        }
    }

    public void GC_Award_LevelUpFund(MsgReader reader)
    {
        GC_Award_LevelUpFund_Msg msg = new GC_Award_LevelUpFund_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LevelupfundGCHandler.GC_Award_LevelUpFund(msg);
        }
    }
}
