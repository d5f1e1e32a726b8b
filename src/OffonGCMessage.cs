/// <summary>
/// Binds GC_Offon and GC_Update_Offon to methods that decode each reply and forward it to
/// OffonGCHandler. The handler is skipped whenever MUtils.ShowGCMessageError returns true for the
/// feedback.
/// </summary>
public class OffonGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Offon, GC_Offon);
        Register(NetMessageType.GC_Update_Offon, GC_Update_Offon);
    }

    public void GC_Offon(MsgReader reader)
    {
        GC_Offon_Msg msg = new GC_Offon_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OffonGCHandler.GC_Offon(msg);
        }
    }

    public void GC_Update_Offon(MsgReader reader)
    {
        GC_Update_Offon_Msg msg = new GC_Update_Offon_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OffonGCHandler.GC_Update_Offon(msg);
        }
    }
}
