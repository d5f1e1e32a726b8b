/// <summary>
/// Registers a reader for each pet reply type. Each reader parses its message from the MsgReader
/// and passes it to the PetGCHandler method of the same name only when MUtils.ShowGCMessageError
/// returns false for the message's feedback.
/// </summary>
public class PetGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // A reply type not registered here has no reader in this class.
        Register(NetMessageType.GC_Show_Pet_Info, GC_Show_Pet_Info);
        Register(NetMessageType.GC_Pet_Up, GC_Pet_Up);
        Register(NetMessageType.GC_Pet_Change_Dress, GC_Pet_Change_Dress);
        Register(NetMessageType.GC_Pet_Unlock_Dress, GC_Pet_Unlock_Dress);
    }

    public void GC_Show_Pet_Info(MsgReader reader)
    {
        GC_Show_Pet_Info_Msg msg = new GC_Show_Pet_Info_Msg();
        msg.Read(reader);
        // A true result ends handling here, so the handler never sees that message.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PetGCHandler.GC_Show_Pet_Info(msg);
        }
    }

    public void GC_Pet_Up(MsgReader reader)
    {
        GC_Pet_Up_Msg msg = new GC_Pet_Up_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PetGCHandler.GC_Pet_Up(msg);
        }
    }

    public void GC_Pet_Change_Dress(MsgReader reader)
    {
        GC_Pet_Change_Dress_Msg msg = new GC_Pet_Change_Dress_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PetGCHandler.GC_Pet_Change_Dress(msg);
        }
    }

    public void GC_Pet_Unlock_Dress(MsgReader reader)
    {
        GC_Pet_Unlock_Dress_Msg msg = new GC_Pet_Unlock_Dress_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            PetGCHandler.GC_Pet_Unlock_Dress(msg);
        }
    }
}
