/// <summary>
/// Receives the club messages from the server and passes each one to ClubGCHandler.
/// CollectObservers binds every NetMessageType to a handler of the same name. Each handler builds a
/// fresh message object, lets it read its fields from the reader, and forwards it only when
/// MUtils.ShowGCMessageError returns false for the feedback it carried. No state is kept between
/// messages, so the handlers do not depend on each other or on call order.
/// </summary>
public class ClubGCMessage : GCMessage
{
    /// <summary>
    /// Each Register pairs a message type with the method that decodes it, and a type left out here
    /// never reaches ClubGCHandler. Type, method, message class and handler method share one name
    /// throughout.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Enter_Club, GC_Enter_Club);
        Register(NetMessageType.GC_Load_Club_Info, GC_Load_Club_Info);
        Register(NetMessageType.GC_Load_Club_Log_Info, GC_Load_Club_Log_Info);
        Register(NetMessageType.GC_Update_Club_Info, GC_Update_Club_Info);
        Register(NetMessageType.GC_Update_My_Club_Info, GC_Update_My_Club_Info);
        Register(NetMessageType.GC_Update_Club_Notice_Info, GC_Update_Club_Notice_Info);
        Register(NetMessageType.GC_Update_Club_Log_Info, GC_Update_Club_Log_Info);
        Register(NetMessageType.GC_Out_Club, GC_Out_Club);
        Register(NetMessageType.GC_Club_List_Info, GC_Club_List_Info);
        Register(NetMessageType.GC_Show_Club_Info, GC_Show_Club_Info);
        Register(NetMessageType.GC_Join_Club, GC_Join_Club);
        Register(NetMessageType.GC_ReFresh_Club_Name, GC_ReFresh_Club_Name);
        Register(NetMessageType.GC_Create_Club, GC_Create_Club);
        Register(NetMessageType.GC_Search_Club, GC_Search_Club);
        Register(NetMessageType.GC_Get_Club_Member_Info, GC_Get_Club_Member_Info);
        Register(NetMessageType.GC_Get_Apply_Info, GC_Get_Apply_Info);
        Register(NetMessageType.GC_Modify_Club_Name, GC_Modify_Club_Name);
        Register(NetMessageType.GC_Modify_Club_Notice, GC_Modify_Club_Notice);
        Register(NetMessageType.GC_Modify_Club_Affiche, GC_Modify_Club_Affiche);
        Register(NetMessageType.GC_Modify_Club_Apply, GC_Modify_Club_Apply);
        Register(NetMessageType.GC_Get_Contribute_State, GC_Get_Contribute_State);
        Register(NetMessageType.GC_Get_Score_Reward, GC_Get_Score_Reward);
        Register(NetMessageType.GC_Contribution, GC_Contribution);
        Register(NetMessageType.GC_Quit_Club, GC_Quit_Club);
        Register(NetMessageType.GC_Evict_Club, GC_Evict_Club);
        Register(NetMessageType.GC_Abdicate_Club, GC_Abdicate_Club);
        Register(NetMessageType.GC_Replace_Lead, GC_Replace_Lead);
        Register(NetMessageType.GC_Accept_Apply, GC_Accept_Apply);
        Register(NetMessageType.GC_Reject_Apply, GC_Reject_Apply);
        Register(NetMessageType.GC_Show_Club_Rank, GC_Show_Club_Rank);
        Register(NetMessageType.GC_Get_Club_Id, GC_Get_Club_Id);
        Register(NetMessageType.GC_Appoint_ViceLead, GC_Appoint_ViceLead);
        Register(NetMessageType.GC_Cancle_ViceLead, GC_Cancle_ViceLead);
        Register(NetMessageType.GC_Dissolve_Club, GC_Dissolve_Club);
    }

    public void GC_Enter_Club(MsgReader reader)
    {
        GC_Enter_Club_Msg msg = new GC_Enter_Club_Msg();
        // Read has to come before the check, since feedback is filled in from the payload along
        // with the other fields.
        msg.Read(reader);
        // When the check returns true the message stops here and ClubGCHandler.GC_Enter_Club is
        // not called.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Enter_Club(msg);
        }
    }

    /// <summary>
    /// Decodes GC_Load_Club_Info_Msg and hands it on only if its feedback passes the same check.
    /// </summary>
    public void GC_Load_Club_Info(MsgReader reader)
    {
        GC_Load_Club_Info_Msg msg = new GC_Load_Club_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Load_Club_Info(msg);
        }
    }

    /// <summary>
    /// Club log load messages follow the same path; a failed check leaves ClubGCHandler untouched.
    /// </summary>
    public void GC_Load_Club_Log_Info(MsgReader reader)
    {
        GC_Load_Club_Log_Info_Msg msg = new GC_Load_Club_Log_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Load_Club_Log_Info(msg);
        }
    }

    /// <summary>
    /// A fresh message object per call means no fields carry over from an earlier club update.
    /// </summary>
    public void GC_Update_Club_Info(MsgReader reader)
    {
        GC_Update_Club_Info_Msg msg = new GC_Update_Club_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Update_Club_Info(msg);
        }
    }

    /// <summary>
    /// Routes the player's own club info update to ClubGCHandler.GC_Update_My_Club_Info after the
    /// feedback check.
    /// </summary>
    public void GC_Update_My_Club_Info(MsgReader reader)
    {
        GC_Update_My_Club_Info_Msg msg = new GC_Update_My_Club_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Update_My_Club_Info(msg);
        }
    }

    /// <summary>
    /// Notice updates are decoded in full before the check, so the reader is consumed even when the
    /// message is dropped.
    /// </summary>
    public void GC_Update_Club_Notice_Info(MsgReader reader)
    {
        GC_Update_Club_Notice_Info_Msg msg = new GC_Update_Club_Notice_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Update_Club_Notice_Info(msg);
        }
    }

    /// <summary>
    /// Log updates take the same steps, and the handler is reached only on a false check result.
    /// </summary>
    public void GC_Update_Club_Log_Info(MsgReader reader)
    {
        GC_Update_Club_Log_Info_Msg msg = new GC_Update_Club_Log_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Update_Club_Log_Info(msg);
        }
    }

    /// <summary>
    /// Leaving-club messages are forwarded to ClubGCHandler.GC_Out_Club only on a false check.
    /// </summary>
    public void GC_Out_Club(MsgReader reader)
    {
        GC_Out_Club_Msg msg = new GC_Out_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Out_Club(msg);
        }
    }

    /// <summary>
    /// Club list replies reach ClubGCHandler.GC_Club_List_Info only when their feedback passes.
    /// </summary>
    public void GC_Club_List_Info(MsgReader reader)
    {
        GC_Club_List_Info_Msg msg = new GC_Club_List_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Club_List_Info(msg);
        }
    }

    /// <summary>
    /// Decodes a single club's details for GC_Show_Club_Info; a true check result drops them.
    /// </summary>
    public void GC_Show_Club_Info(MsgReader reader)
    {
        GC_Show_Club_Info_Msg msg = new GC_Show_Club_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Show_Club_Info(msg);
        }
    }

    /// <summary>
    /// Join replies are read, checked and then passed to the handler of the same name.
    /// </summary>
    public void GC_Join_Club(MsgReader reader)
    {
        GC_Join_Club_Msg msg = new GC_Join_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Join_Club(msg);
        }
    }

    /// <summary>
    /// Club name refreshes take the same decode, check and forward path as the others.
    /// </summary>
    public void GC_ReFresh_Club_Name(MsgReader reader)
    {
        GC_ReFresh_Club_Name_Msg msg = new GC_ReFresh_Club_Name_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_ReFresh_Club_Name(msg);
        }
    }

    /// <summary>
    /// Creation replies go to ClubGCHandler.GC_Create_Club only after the feedback check returns
    /// false.
    /// </summary>
    public void GC_Create_Club(MsgReader reader)
    {
        GC_Create_Club_Msg msg = new GC_Create_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Create_Club(msg);
        }
    }

    /// <summary>
    /// Search results are dropped here when the check returns true; otherwise the handler receives
    /// them.
    /// </summary>
    public void GC_Search_Club(MsgReader reader)
    {
        GC_Search_Club_Msg msg = new GC_Search_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Search_Club(msg);
        }
    }

    /// <summary>
    /// Member info replies are decoded into a new GC_Get_Club_Member_Info_Msg before the check.
    /// </summary>
    public void GC_Get_Club_Member_Info(MsgReader reader)
    {
        GC_Get_Club_Member_Info_Msg msg = new GC_Get_Club_Member_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Get_Club_Member_Info(msg);
        }
    }

    /// <summary>
    /// Application list replies follow the same route to ClubGCHandler.GC_Get_Apply_Info.
    /// </summary>
    public void GC_Get_Apply_Info(MsgReader reader)
    {
        GC_Get_Apply_Info_Msg msg = new GC_Get_Apply_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Get_Apply_Info(msg);
        }
    }

    /// <summary>
    /// Rename replies reach the handler only when their feedback passes the check.
    /// </summary>
    public void GC_Modify_Club_Name(MsgReader reader)
    {
        GC_Modify_Club_Name_Msg msg = new GC_Modify_Club_Name_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Modify_Club_Name(msg);
        }
    }

    /// <summary>
    /// Notice edits are read, checked and forwarded to ClubGCHandler.GC_Modify_Club_Notice.
    /// </summary>
    public void GC_Modify_Club_Notice(MsgReader reader)
    {
        GC_Modify_Club_Notice_Msg msg = new GC_Modify_Club_Notice_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Modify_Club_Notice(msg);
        }
    }

    /// <summary>
    /// Affiche edits use the same steps; a true check result ends processing here.
    /// </summary>
    public void GC_Modify_Club_Affiche(MsgReader reader)
    {
        GC_Modify_Club_Affiche_Msg msg = new GC_Modify_Club_Affiche_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Modify_Club_Affiche(msg);
        }
    }

    /// <summary>
    /// Replies to apply setting changes go to ClubGCHandler.GC_Modify_Club_Apply after the check.
    /// </summary>
    public void GC_Modify_Club_Apply(MsgReader reader)
    {
        GC_Modify_Club_Apply_Msg msg = new GC_Modify_Club_Apply_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Modify_Club_Apply(msg);
        }
    }

    /// <summary>
    /// Contribution state is forwarded only when the feedback check returns false.
    /// </summary>
    public void GC_Get_Contribute_State(MsgReader reader)
    {
        GC_Get_Contribute_State_Msg msg = new GC_Get_Contribute_State_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Get_Contribute_State(msg);
        }
    }

    /// <summary>
    /// Score reward replies are decoded fully, then passed on only on a false check.
    /// </summary>
    public void GC_Get_Score_Reward(MsgReader reader)
    {
        GC_Get_Score_Reward_Msg msg = new GC_Get_Score_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Get_Score_Reward(msg);
        }
    }

    /// <summary>
    /// Contribution replies reach ClubGCHandler.GC_Contribution through the same check.
    /// </summary>
    public void GC_Contribution(MsgReader reader)
    {
        GC_Contribution_Msg msg = new GC_Contribution_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Contribution(msg);
        }
    }

    /// <summary>
    /// Quit replies are dropped here if the check returns true.
    /// </summary>
    public void GC_Quit_Club(MsgReader reader)
    {
        GC_Quit_Club_Msg msg = new GC_Quit_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Quit_Club(msg);
        }
    }

    /// <summary>
    /// Eviction replies take the decode, check and forward path to the handler of the same name.
    /// </summary>
    public void GC_Evict_Club(MsgReader reader)
    {
        GC_Evict_Club_Msg msg = new GC_Evict_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Evict_Club(msg);
        }
    }

    /// <summary>
    /// Abdication replies reach ClubGCHandler.GC_Abdicate_Club only after the feedback check.
    /// </summary>
    public void GC_Abdicate_Club(MsgReader reader)
    {
        GC_Abdicate_Club_Msg msg = new GC_Abdicate_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Abdicate_Club(msg);
        }
    }

    /// <summary>
    /// Leader replacement replies follow the same route, and nothing is forwarded on a true check.
    /// </summary>
    public void GC_Replace_Lead(MsgReader reader)
    {
        GC_Replace_Lead_Msg msg = new GC_Replace_Lead_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Replace_Lead(msg);
        }
    }

    /// <summary>
    /// Accepted applications are read into a new message and forwarded on a false check.
    /// </summary>
    public void GC_Accept_Apply(MsgReader reader)
    {
        GC_Accept_Apply_Msg msg = new GC_Accept_Apply_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Accept_Apply(msg);
        }
    }

    /// <summary>
    /// Rejected applications take the same path to ClubGCHandler.GC_Reject_Apply.
    /// </summary>
    public void GC_Reject_Apply(MsgReader reader)
    {
        GC_Reject_Apply_Msg msg = new GC_Reject_Apply_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Reject_Apply(msg);
        }
    }

    /// <summary>
    /// Club rank replies are checked before ClubGCHandler.GC_Show_Club_Rank sees them.
    /// </summary>
    public void GC_Show_Club_Rank(MsgReader reader)
    {
        GC_Show_Club_Rank_Msg msg = new GC_Show_Club_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Show_Club_Rank(msg);
        }
    }

    /// <summary>
    /// Club id replies reach the handler only when the feedback check returns false.
    /// </summary>
    public void GC_Get_Club_Id(MsgReader reader)
    {
        GC_Get_Club_Id_Msg msg = new GC_Get_Club_Id_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Get_Club_Id(msg);
        }
    }

    /// <summary>
    /// Vice leader appointments are decoded, checked and then forwarded.
    /// </summary>
    public void GC_Appoint_ViceLead(MsgReader reader)
    {
        GC_Appoint_ViceLead_Msg msg = new GC_Appoint_ViceLead_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Appoint_ViceLead(msg);
        }
    }

    /// <summary>
    /// Vice leader removals go through the same decode and check before reaching the handler.
    /// </summary>
    public void GC_Cancle_ViceLead(MsgReader reader)
    {
        GC_Cancle_ViceLead_Msg msg = new GC_Cancle_ViceLead_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Cancle_ViceLead(msg);
        }
    }

    /// <summary>
    /// Dissolve replies are the last type registered and take the same path to
    /// ClubGCHandler.GC_Dissolve_Club.
    /// </summary>
    public void GC_Dissolve_Club(MsgReader reader)
    {
        GC_Dissolve_Club_Msg msg = new GC_Dissolve_Club_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGCHandler.GC_Dissolve_Club(msg);
        }
    }
}
