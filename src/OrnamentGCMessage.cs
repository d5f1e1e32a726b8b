/// <summary>
/// Routes eleven ornament server replies to OrnamentGCHandler. CollectObservers binds each message
/// type to the method of the same name. Every method creates a fresh message object, has it read
/// its body from the reader, and calls the matching handler method only when
/// MUtils.ShowGCMessageError returns false for that message's feedback. A reply flagged as an error
/// is therefore read in full but never handled. A new reply type needs both a Register call and a
/// method following the same pattern.
/// </summary>
public class OrnamentGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Chip and ornament lists arrive as Get_ and UpDate_ replies, each registered separately
        // with its own message class and handler method.
        Register(NetMessageType.GC_Get_OrnamentsChipInfo_List, GC_Get_OrnamentsChipInfo_List);
        Register(NetMessageType.GC_Get_OrnamentsInfo_List, GC_Get_OrnamentsInfo_List);
        Register(NetMessageType.GC_UpDate_OrnamentsChipInfo_List, GC_UpDate_OrnamentsChipInfo_List);
        Register(NetMessageType.GC_UpDate_OrnamentsInfo_List, GC_UpDate_OrnamentsInfo_List);
        // Replies named after the Dress, Unsnatch, Streng and Refine requests that
        // OrnamentCGMessage sends.
        Register(NetMessageType.GC_Dress_Ornaments, GC_Dress_Ornaments);
        Register(NetMessageType.GC_Unsnatch_Ornaments, GC_Unsnatch_Ornaments);
        Register(NetMessageType.GC_Streng_Ornaments, GC_Streng_Ornaments);
        Register(NetMessageType.GC_Refine_Ornaments, GC_Refine_Ornaments);
        Register(NetMessageType.GC_Compose_Ornaments, GC_Compose_Ornaments);
        // The two grab replies: role info list and result.
        Register(NetMessageType.GC_Grab_RoleInfoList, GC_Grab_RoleInfoList);
        Register(NetMessageType.GC_Grab_Result, GC_Grab_Result);
    }

    public void GC_Get_OrnamentsChipInfo_List(MsgReader reader)
    {
        GC_Get_OrnamentsChipInfo_List_Msg msg = new GC_Get_OrnamentsChipInfo_List_Msg();
        // Read runs before the error check, so the body is consumed whether or not the feedback
        // reports an error.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Get_OrnamentsChipInfo_List(msg);
        }
    }

    public void GC_Get_OrnamentsInfo_List(MsgReader reader)
    {
        GC_Get_OrnamentsInfo_List_Msg msg = new GC_Get_OrnamentsInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Get_OrnamentsInfo_List(msg);
        }
    }

    public void GC_UpDate_OrnamentsChipInfo_List(MsgReader reader)
    {
        GC_UpDate_OrnamentsChipInfo_List_Msg msg = new GC_UpDate_OrnamentsChipInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_UpDate_OrnamentsChipInfo_List(msg);
        }
    }

    public void GC_UpDate_OrnamentsInfo_List(MsgReader reader)
    {
        GC_UpDate_OrnamentsInfo_List_Msg msg = new GC_UpDate_OrnamentsInfo_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_UpDate_OrnamentsInfo_List(msg);
        }
    }

    public void GC_Dress_Ornaments(MsgReader reader)
    {
        GC_Dress_Ornaments_Msg msg = new GC_Dress_Ornaments_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Dress_Ornaments(msg);
        }
    }

    public void GC_Unsnatch_Ornaments(MsgReader reader)
    {
        GC_Unsnatch_Ornaments_Msg msg = new GC_Unsnatch_Ornaments_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Unsnatch_Ornaments(msg);
        }
    }

    public void GC_Streng_Ornaments(MsgReader reader)
    {
        GC_Streng_Ornaments_Msg msg = new GC_Streng_Ornaments_Msg();
        // GC_Streng_Ornaments_Msg does the decoding itself; this method only reads, checks the
        // feedback and forwards.
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Streng_Ornaments(msg);
        }
    }

    public void GC_Refine_Ornaments(MsgReader reader)
    {
        GC_Refine_Ornaments_Msg msg = new GC_Refine_Ornaments_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Refine_Ornaments(msg);
        }
    }

    public void GC_Compose_Ornaments(MsgReader reader)
    {
        GC_Compose_Ornaments_Msg msg = new GC_Compose_Ornaments_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Compose_Ornaments(msg);
        }
    }

    public void GC_Grab_RoleInfoList(MsgReader reader)
    {
        GC_Grab_RoleInfoList_Msg msg = new GC_Grab_RoleInfoList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Grab_RoleInfoList(msg);
        }
    }

    public void GC_Grab_Result(MsgReader reader)
    {
        // As in every method here, each call decodes into a new message object, so no state
        // carries over between grab results.
        GC_Grab_Result_Msg msg = new GC_Grab_Result_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            OrnamentGCHandler.GC_Grab_Result(msg);
        }
    }
}
