/// <summary>
/// Routes server role messages to RoleGCHandler. CollectObservers ties each message type to a
/// method here, and that method decodes a fresh message object from the reader. The method forwards
/// the message to the same-named RoleGCHandler method only when
/// MUtils.ShowGCMessageError(msg.feedback) returns false. A true result ends handling here, and the
/// handler is never called.
/// </summary>
public class RoleGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Each Register line pairs a message type with its decoder method, so a new message type
        // needs both a method and a line here.
        Register(NetMessageType.GC_Aync_Request, GC_Aync_Request);
        Register(NetMessageType.GC_Loading_Role, GC_Loading_Role);
        Register(NetMessageType.GC_Update_Role, GC_Update_Role);
        Register(NetMessageType.GC_Update_RoleRes, GC_Update_RoleRes);
        Register(NetMessageType.GC_Update_RoleWar, GC_Update_RoleWar);
        Register(NetMessageType.GC_Enter_Game, GC_Enter_Game);
        Register(NetMessageType.GC_ReFreshname, GC_ReFreshname);
        Register(NetMessageType.GC_Rename, GC_Rename);
        Register(NetMessageType.GC_Role_Bind, GC_Role_Bind);
        Register(NetMessageType.GC_Role_PveHero, GC_Role_PveHero);
        Register(NetMessageType.GC_Role_PvpHero, GC_Role_PvpHero);
        Register(NetMessageType.GC_Change_HeadIcon, GC_Change_HeadIcon);
        Register(NetMessageType.GC_FirstLogin, GC_FirstLogin);
        Register(NetMessageType.GC_Get_AdvFigure, GC_Get_AdvFigure);
    }

    /// <summary>
    /// Decodes GC_Aync_Request_Msg and forwards it to RoleGCHandler.GC_Aync_Request if the feedback
    /// check passes.
    /// </summary>
    public void GC_Aync_Request(MsgReader reader)
    {
        GC_Aync_Request_Msg msg = new GC_Aync_Request_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Aync_Request(msg);
        }
    }

    public void GC_Loading_Role(MsgReader reader)
    {
        // A new message object per packet keeps fields from one packet from leaking into the next.
        GC_Loading_Role_Msg msg = new GC_Loading_Role_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reached only when ShowGCMessageError reports no error for this loading reply.
            RoleGCHandler.GC_Loading_Role(msg);
        }
    }

    /// <summary>
    /// Reads GC_Update_Role_Msg and passes it on to RoleGCHandler.GC_Update_Role when its feedback
    /// is not flagged.
    /// </summary>
    public void GC_Update_Role(MsgReader reader)
    {
        GC_Update_Role_Msg msg = new GC_Update_Role_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Update_Role(msg);
        }
    }

    /// <summary>
    /// Handles GC_Update_RoleRes the same way, forwarding it only on an unflagged feedback.
    /// </summary>
    public void GC_Update_RoleRes(MsgReader reader)
    {
        GC_Update_RoleRes_Msg msg = new GC_Update_RoleRes_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Update_RoleRes(msg);
        }
    }

    /// <summary>
    /// Decodes GC_Update_RoleWar_Msg and gives it to RoleGCHandler.GC_Update_RoleWar after the
    /// feedback check.
    /// </summary>
    public void GC_Update_RoleWar(MsgReader reader)
    {
        GC_Update_RoleWar_Msg msg = new GC_Update_RoleWar_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Update_RoleWar(msg);
        }
    }

    /// <summary>
    /// Forwards the decoded GC_Enter_Game_Msg to RoleGCHandler only when ShowGCMessageError returns
    /// false.
    /// </summary>
    public void GC_Enter_Game(MsgReader reader)
    {
        GC_Enter_Game_Msg msg = new GC_Enter_Game_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Enter_Game(msg);
        }
    }

    /// <summary>
    /// Answers CG_ReFreshname by decoding the reply and handing it to RoleGCHandler.GC_ReFreshname.
    /// </summary>
    public void GC_ReFreshname(MsgReader reader)
    {
        GC_ReFreshname_Msg msg = new GC_ReFreshname_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_ReFreshname(msg);
        }
    }

    /// <summary>
    /// The reply to CG_Rename is handled here and is dropped when its feedback is flagged.
    /// </summary>
    public void GC_Rename(MsgReader reader)
    {
        GC_Rename_Msg msg = new GC_Rename_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Rename(msg);
        }
    }

    /// <summary>
    /// Decodes the reply to CG_Role_Bind and forwards it on unflagged feedback.
    /// </summary>
    public void GC_Role_Bind(MsgReader reader)
    {
        GC_Role_Bind_Msg msg = new GC_Role_Bind_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Role_Bind(msg);
        }
    }

    /// <summary>
    /// Reads GC_Role_PveHero_Msg and passes it to RoleGCHandler.GC_Role_PveHero after the check.
    /// </summary>
    public void GC_Role_PveHero(MsgReader reader)
    {
        GC_Role_PveHero_Msg msg = new GC_Role_PveHero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Role_PveHero(msg);
        }
    }

    /// <summary>
    /// Reads GC_Role_PvpHero_Msg and passes it to RoleGCHandler.GC_Role_PvpHero after the check.
    /// </summary>
    public void GC_Role_PvpHero(MsgReader reader)
    {
        GC_Role_PvpHero_Msg msg = new GC_Role_PvpHero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Role_PvpHero(msg);
        }
    }

    /// <summary>
    /// Decodes the reply to CG_Change_HeadIcon and forwards it if not flagged.
    /// </summary>
    public void GC_Change_HeadIcon(MsgReader reader)
    {
        GC_Change_HeadIcon_Msg msg = new GC_Change_HeadIcon_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Change_HeadIcon(msg);
        }
    }

    /// <summary>
    /// Decodes GC_FirstLogin_Msg and hands it to RoleGCHandler.GC_FirstLogin on unflagged feedback.
    /// </summary>
    public void GC_FirstLogin(MsgReader reader)
    {
        GC_FirstLogin_Msg msg = new GC_FirstLogin_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_FirstLogin(msg);
        }
    }

    /// <summary>
    /// Decodes GC_Get_AdvFigure_Msg and forwards it to RoleGCHandler.GC_Get_AdvFigure after the
    /// feedback check.
    /// </summary>
    public void GC_Get_AdvFigure(MsgReader reader)
    {
        GC_Get_AdvFigure_Msg msg = new GC_Get_AdvFigure_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            RoleGCHandler.GC_Get_AdvFigure(msg);
        }
    }
}
