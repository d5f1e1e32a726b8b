/// <summary>
/// Receives tower-climb replies and pushes and forwards each to ClimbGCHandler. CollectObservers
/// binds eleven NetMessageType values to reader methods of the same name. Each reader creates a new
/// message object per packet, decodes it from the MsgReader, and passes it on only when
/// MUtils.ShowGCMessageError(msg.feedback) returns false. The class keeps no fields, so readers
/// never depend on each other or on the order in which packets arrive. Most replies share their
/// names with ClimbCGMessage requests.
/// </summary>
public class ClimbGCMessage : GCMessage
{
    /// <summary>
    /// Every GC type the client should react to must be registered here; an unregistered type has
    /// no reader bound in this class.
    /// </summary>
    protected override void CollectObservers()
    {
        // GC_Climb_StepsInfo, GC_Climb_ExpandInfo and GC_Climb_Info have no same-named request in
        // ClimbCGMessage; the later entries do.
        Register(NetMessageType.GC_Climb_StepsInfo, GC_Climb_StepsInfo);
        Register(NetMessageType.GC_Climb_ExpandInfo, GC_Climb_ExpandInfo);
        Register(NetMessageType.GC_Climb_Info, GC_Climb_Info);
        Register(NetMessageType.GC_Get_ClimbRanking, GC_Get_ClimbRanking);
        Register(NetMessageType.GC_Buy_Precious, GC_Buy_Precious);
        Register(NetMessageType.GC_Sweep_Steps, GC_Sweep_Steps);
        Register(NetMessageType.GC_Reset_Climb, GC_Reset_Climb);
        Register(NetMessageType.GC_Select_Att, GC_Select_Att);
        Register(NetMessageType.GC_Dekaron_HiddenPass, GC_Dekaron_HiddenPass);
        Register(NetMessageType.GC_Dekaron_Pass, GC_Dekaron_Pass);
        Register(NetMessageType.GC_Pass_Reward, GC_Pass_Reward);
    }

    /// <summary>
    /// The same decode-check-forward path is used by every reader below.
    /// </summary>
    public void GC_Climb_StepsInfo(MsgReader reader)
    {
        GC_Climb_StepsInfo_Msg msg = new GC_Climb_StepsInfo_Msg();
        msg.Read(reader);
        // Read runs first so feedback is populated; a true result leaves the message unused.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Climb_StepsInfo(msg);
        }
    }

    public void GC_Climb_ExpandInfo(MsgReader reader)
    {
        GC_Climb_ExpandInfo_Msg msg = new GC_Climb_ExpandInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Climb_ExpandInfo(msg);
        }
    }

    public void GC_Climb_Info(MsgReader reader)
    {
        GC_Climb_Info_Msg msg = new GC_Climb_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Climb_Info(msg);
        }
    }

    public void GC_Get_ClimbRanking(MsgReader reader)
    {
        GC_Get_ClimbRanking_Msg msg = new GC_Get_ClimbRanking_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // The ranking reply is handed over whole; no sorting or filtering happens at this
            // layer.
            ClimbGCHandler.GC_Get_ClimbRanking(msg);
        }
    }

    public void GC_Buy_Precious(MsgReader reader)
    {
        GC_Buy_Precious_Msg msg = new GC_Buy_Precious_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Buy_Precious(msg);
        }
    }

    public void GC_Sweep_Steps(MsgReader reader)
    {
        GC_Sweep_Steps_Msg msg = new GC_Sweep_Steps_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Sweep_Steps(msg);
        }
    }

    public void GC_Reset_Climb(MsgReader reader)
    {
        GC_Reset_Climb_Msg msg = new GC_Reset_Climb_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reset results go straight to the handler with no local state to clear here.
            ClimbGCHandler.GC_Reset_Climb(msg);
        }
    }

    public void GC_Select_Att(MsgReader reader)
    {
        GC_Select_Att_Msg msg = new GC_Select_Att_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Select_Att(msg);
        }
    }

    public void GC_Dekaron_HiddenPass(MsgReader reader)
    {
        GC_Dekaron_HiddenPass_Msg msg = new GC_Dekaron_HiddenPass_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClimbGCHandler.GC_Dekaron_HiddenPass(msg);
        }
    }

    public void GC_Dekaron_Pass(MsgReader reader)
    {
        GC_Dekaron_Pass_Msg msg = new GC_Dekaron_Pass_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // GC_Dekaron_Pass and GC_Dekaron_HiddenPass are separate types, so each has its own
            // reader and handler method.
            ClimbGCHandler.GC_Dekaron_Pass(msg);
        }
    }

    public void GC_Pass_Reward(MsgReader reader)
    {
        GC_Pass_Reward_Msg msg = new GC_Pass_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // The reward reply follows the same rule: a true feedback check means
            // ClimbGCHandler.GC_Pass_Reward is not called.
            ClimbGCHandler.GC_Pass_Reward(msg);
        }
    }
}
