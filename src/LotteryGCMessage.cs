/// <summary>
/// Routes the five lottery replies, including the lottery broadcast and the luck prop id, to
/// LotteryGCHandler. Each reader method builds its message, fills it from the reader and forwards
/// it only when MUtils.ShowGCMessageError returns false for its feedback, so no other result
/// reaches the handler.
/// </summary>
public class LotteryGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each type is bound to one method here; GC_Get_Lottery_BroadCast and GC_Get_Luck_Prop_Id
        // have no matching request in LotteryCGMessage.
        Register(NetMessageType.GC_Show_Lottery, GC_Show_Lottery);
        Register(NetMessageType.GC_Lottery, GC_Lottery);
        Register(NetMessageType.GC_Get_Lottery_BroadCast, GC_Get_Lottery_BroadCast);
        Register(NetMessageType.GC_Ref_Prop, GC_Ref_Prop);
        Register(NetMessageType.GC_Get_Luck_Prop_Id, GC_Get_Luck_Prop_Id);
    }

    public void GC_Show_Lottery(MsgReader reader)
    {
        GC_Show_Lottery_Msg msg = new GC_Show_Lottery_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LotteryGCHandler.GC_Show_Lottery(msg);
        }
    }

    public void GC_Lottery(MsgReader reader)
    {
        GC_Lottery_Msg msg = new GC_Lottery_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LotteryGCHandler.GC_Lottery(msg);
        }
    }

    public void GC_Get_Lottery_BroadCast(MsgReader reader)
    {
        GC_Get_Lottery_BroadCast_Msg msg = new GC_Get_Lottery_BroadCast_Msg();
        // Reading must come before the check, since feedback is only known once the message has
        // been read.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LotteryGCHandler.GC_Get_Lottery_BroadCast(msg);
        }
    }

    public void GC_Ref_Prop(MsgReader reader)
    {
        GC_Ref_Prop_Msg msg = new GC_Ref_Prop_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LotteryGCHandler.GC_Ref_Prop(msg);
        }
    }

    public void GC_Get_Luck_Prop_Id(MsgReader reader)
    {
        GC_Get_Luck_Prop_Id_Msg msg = new GC_Get_Luck_Prop_Id_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            LotteryGCHandler.GC_Get_Luck_Prop_Id(msg);
        }
    }
}
