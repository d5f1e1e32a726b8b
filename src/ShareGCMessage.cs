/// <summary>
/// Connects server share and invitation messages to ShareGCHandler. CollectObservers registers one
/// decoding method per message type. Each method reads a new message object and forwards it to the
/// same-named ShareGCHandler method only when MUtils.ShowGCMessageError on its feedback returns
/// false. Messages whose feedback is flagged stop here.
/// </summary>
public class ShareGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        // Every registered type needs a matching method here, and each method forwards to the
        // same-named handler method.
        Register(NetMessageType.GC_Get_Share, GC_Get_Share);
        Register(NetMessageType.GC_Get_InvitationRewardList, GC_Get_InvitationRewardList);
        Register(NetMessageType.GC_Get_InvitationReward, GC_Get_InvitationReward);
        Register(NetMessageType.GC_Get_ActionReward, GC_Get_ActionReward);
        Register(NetMessageType.GC_Invitation, GC_Invitation);
        Register(NetMessageType.GC_Get_ActionCount, GC_Get_ActionCount);
        Register(NetMessageType.GC_Get_Invitation, GC_Get_Invitation);
        Register(NetMessageType.GC_Get_ShareList, GC_Get_ShareList);
        Register(NetMessageType.GC_Update_Share, GC_Update_Share);
        Register(NetMessageType.GC_Share, GC_Share);
        Register(NetMessageType.GC_Give_ShareReward, GC_Give_ShareReward);
    }

    /// <summary>
    /// Decodes GC_Get_Share_Msg and forwards it to ShareGCHandler.GC_Get_Share if feedback is not
    /// flagged.
    /// </summary>
    public void GC_Get_Share(MsgReader reader)
    {
        GC_Get_Share_Msg msg = new GC_Get_Share_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_Share(msg);
        }
    }

    /// <summary>
    /// Reads the invitation reward list and hands it on after the feedback check.
    /// </summary>
    public void GC_Get_InvitationRewardList(MsgReader reader)
    {
        GC_Get_InvitationRewardList_Msg msg = new GC_Get_InvitationRewardList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_InvitationRewardList(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Get_InvitationReward, forwarded only when ShowGCMessageError returns false.
    /// </summary>
    public void GC_Get_InvitationReward(MsgReader reader)
    {
        GC_Get_InvitationReward_Msg msg = new GC_Get_InvitationReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_InvitationReward(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Get_ActionReward, decoded and passed on when unflagged.
    /// </summary>
    public void GC_Get_ActionReward(MsgReader reader)
    {
        GC_Get_ActionReward_Msg msg = new GC_Get_ActionReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_ActionReward(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Invitation; flagged feedback keeps it from ShareGCHandler.
    /// </summary>
    public void GC_Invitation(MsgReader reader)
    {
        GC_Invitation_Msg msg = new GC_Invitation_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Invitation(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Get_ActionCount, forwarded after the feedback check.
    /// </summary>
    public void GC_Get_ActionCount(MsgReader reader)
    {
        GC_Get_ActionCount_Msg msg = new GC_Get_ActionCount_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_ActionCount(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Get_Invitation, decoded into a fresh message object and passed on.
    /// </summary>
    public void GC_Get_Invitation(MsgReader reader)
    {
        GC_Get_Invitation_Msg msg = new GC_Get_Invitation_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_Invitation(msg);
        }
    }

    /// <summary>
    /// Decodes GC_Get_ShareList_Msg and forwards it to ShareGCHandler.GC_Get_ShareList on unflagged
    /// feedback.
    /// </summary>
    public void GC_Get_ShareList(MsgReader reader)
    {
        GC_Get_ShareList_Msg msg = new GC_Get_ShareList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Get_ShareList(msg);
        }
    }

    /// <summary>
    /// Decodes GC_Update_Share_Msg and gives it to ShareGCHandler.GC_Update_Share after the check.
    /// </summary>
    public void GC_Update_Share(MsgReader reader)
    {
        GC_Update_Share_Msg msg = new GC_Update_Share_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Update_Share(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Share, dropped when its feedback is flagged.
    /// </summary>
    public void GC_Share(MsgReader reader)
    {
        GC_Share_Msg msg = new GC_Share_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Share(msg);
        }
    }

    /// <summary>
    /// Reply to CG_Give_ShareReward, forwarded when ShowGCMessageError returns false.
    /// </summary>
    public void GC_Give_ShareReward(MsgReader reader)
    {
        GC_Give_ShareReward_Msg msg = new GC_Give_ShareReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ShareGCHandler.GC_Give_ShareReward(msg);
        }
    }
}
