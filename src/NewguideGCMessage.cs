/// <summary>
/// Receives guide and open-function replies and forwards them to NewguideGCHandler.
/// CollectObservers binds four message types to methods of the same names. Each method creates its
/// message object, reads it from the reader, then asks MUtils.ShowGCMessageError about the feedback
/// and calls the handler only on a false result. A reply with error feedback is therefore read in
/// full but never handled.
/// </summary>
public class NewguideGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Load_Newguide, GC_Load_Newguide);
        // The open-function load, update and check replies share this class and handler with the
        // guide load reply.
        Register(NetMessageType.GC_Load_OpenFunction, GC_Load_OpenFunction);
        Register(NetMessageType.GC_Update_OpenFunction, GC_Update_OpenFunction);
        Register(NetMessageType.GC_Check_OpenFunction, GC_Check_OpenFunction);
    }

    public void GC_Load_Newguide(MsgReader reader)
    {
        GC_Load_Newguide_Msg msg = new GC_Load_Newguide_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            NewguideGCHandler.GC_Load_Newguide(msg);
        }
    }

    public void GC_Load_OpenFunction(MsgReader reader)
    {
        GC_Load_OpenFunction_Msg msg = new GC_Load_OpenFunction_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            NewguideGCHandler.GC_Load_OpenFunction(msg);
        }
    }

    public void GC_Update_OpenFunction(MsgReader reader)
    {
        GC_Update_OpenFunction_Msg msg = new GC_Update_OpenFunction_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            NewguideGCHandler.GC_Update_OpenFunction(msg);
        }
    }

    public void GC_Check_OpenFunction(MsgReader reader)
    {
        GC_Check_OpenFunction_Msg msg = new GC_Check_OpenFunction_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            NewguideGCHandler.GC_Check_OpenFunction(msg);
        }
    }
}
