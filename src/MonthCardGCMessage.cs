/// <summary>
/// Listens for the month card show and update replies. Each reply is decoded into its own message
/// object and forwarded to MonthCardGCHandler. When MUtils.ShowGCMessageError flags the feedback
/// field, the reply is still decoded but nothing is forwarded.
/// </summary>
public class MonthCardGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_MonthCard_Info, GC_Show_MonthCard_Info);
        Register(NetMessageType.GC_Update_MonthCard_Info, GC_Update_MonthCard_Info);
    }

    public void GC_Show_MonthCard_Info(MsgReader reader)
    {
        GC_Show_MonthCard_Info_Msg msg = new GC_Show_MonthCard_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MonthCardGCHandler.GC_Show_MonthCard_Info(msg);
        }
    }

    public void GC_Update_MonthCard_Info(MsgReader reader)
    {
        GC_Update_MonthCard_Info_Msg msg = new GC_Update_MonthCard_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            MonthCardGCHandler.GC_Update_MonthCard_Info(msg);
        }
    }
}
