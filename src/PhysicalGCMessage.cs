/// <summary>
/// Registers readers for three physical reply types. Each parses its message and forwards it to the
/// PhysicalGCHandler method of the same name, but only when MUtils.ShowGCMessageError returns false
/// for the feedback.
/// </summary>
public class PhysicalGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Show_Physical, GC_Show_Physical);
        // Unlike the other two, this type has no matching send method in PhysicalCGMessage, yet it
        // is read and gated the same way.
        Register(NetMessageType.GC_Update_Physical, GC_Update_Physical);
        Register(NetMessageType.GC_Free_Add_Physical, GC_Free_Add_Physical);
    }

    public void GC_Show_Physical(MsgReader reader)
    {
        GC_Show_Physical_Msg msg = new GC_Show_Physical_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PhysicalGCHandler.GC_Show_Physical(msg);
        }
    }

    public void GC_Update_Physical(MsgReader reader)
    {
        GC_Update_Physical_Msg msg = new GC_Update_Physical_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PhysicalGCHandler.GC_Update_Physical(msg);
        }
    }

    public void GC_Free_Add_Physical(MsgReader reader)
    {
        GC_Free_Add_Physical_Msg msg = new GC_Free_Add_Physical_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PhysicalGCHandler.GC_Free_Add_Physical(msg);
        }
    }
}
