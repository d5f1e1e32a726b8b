/// <summary>
/// Decodes the server's club-battle messages and hands each successful one to ClubBattleGCHandler.
/// CollectObservers binds every club-battle message type to one method of this class. Each method
/// follows the same three steps: create the message object, let it read its own payload from the
/// reader, then pass its feedback value to MUtils.ShowGCMessageError. The message reaches the
/// handler only when that call returns false. The class keeps no state of its own, so each incoming
/// message is decoded into a fresh object and then dropped once the handler returns.
/// </summary>
public class ClubBattleGCMessage : GCMessage
{
    /// <summary>
    /// Registration table read by the GCMessage base: a message type that has no Register line here
    /// is never routed to this class, so a new club-battle message needs both a line here and a
    /// method below.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Club_Enter_Battle, GC_Club_Enter_Battle);
        Register(NetMessageType.GC_Club_Pvp_Rank, GC_Club_Pvp_Rank);
        Register(NetMessageType.GC_Club_BuyChallenge_Info, GC_Club_BuyChallenge_Info);
        Register(NetMessageType.GC_Club_Level_Info, GC_Club_Level_Info);
        Register(NetMessageType.GC_Club_Battle_Inspire, GC_Club_Battle_Inspire);
        Register(NetMessageType.GC_Club_Battle_InspireList, GC_Club_Battle_InspireList);
        Register(NetMessageType.GC_Club_HeroHelpList_Show, GC_Club_HeroHelpList_Show);
        Register(NetMessageType.GC_Club_Help_Hero, GC_Club_Help_Hero);
        Register(NetMessageType.GC_Club_Help_Hero_Update, GC_Club_Help_Hero_Update);
        Register(NetMessageType.GC_Club_Help_Hero_Delete, GC_Club_Help_Hero_Delete);
        Register(NetMessageType.GC_Club_Battle_Status, GC_Club_Battle_Status);
        Register(NetMessageType.GC_Club_Battle_Rank, GC_Club_Battle_Rank);
        Register(NetMessageType.GC_Club_Battle_HeroIn, GC_Club_Battle_HeroIn);
        Register(NetMessageType.GC_Club_Battle_Challenge, GC_Club_Battle_Challenge);
        Register(NetMessageType.GC_Club_Battle_FirstKill, GC_Club_Battle_FirstKill);
    }

    /// <summary>
    /// Template for every method below: only the message class and the handler entry point change
    /// between them.
    /// </summary>
    public void GC_Club_Enter_Battle(MsgReader reader)
    {
        GC_Club_Enter_Battle_Msg msg = new GC_Club_Enter_Battle_Msg();
        // Read must run before the feedback check, because feedback is one of the fields Read
        // fills in.
        msg.Read(reader);
        // When the check returns true, the message goes no further and the handler never sees it,
        // so handler code can assume a successful reply.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Enter_Battle(msg);
        }
    }

    public void GC_Club_Pvp_Rank(MsgReader reader)
    {
        GC_Club_Pvp_Rank_Msg msg = new GC_Club_Pvp_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Pvp_Rank(msg);
        }
    }

    public void GC_Club_BuyChallenge_Info(MsgReader reader)
    {
        GC_Club_BuyChallenge_Info_Msg msg = new GC_Club_BuyChallenge_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_BuyChallenge_Info(msg);
        }
    }

    public void GC_Club_Level_Info(MsgReader reader)
    {
        GC_Club_Level_Info_Msg msg = new GC_Club_Level_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Level_Info(msg);
        }
    }

    public void GC_Club_Battle_Inspire(MsgReader reader)
    {
        GC_Club_Battle_Inspire_Msg msg = new GC_Club_Battle_Inspire_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_Inspire(msg);
        }
    }

    public void GC_Club_Battle_InspireList(MsgReader reader)
    {
        GC_Club_Battle_InspireList_Msg msg = new GC_Club_Battle_InspireList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_InspireList(msg);
        }
    }

    public void GC_Club_HeroHelpList_Show(MsgReader reader)
    {
        GC_Club_HeroHelpList_Show_Msg msg = new GC_Club_HeroHelpList_Show_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_HeroHelpList_Show(msg);
        }
    }

    public void GC_Club_Help_Hero(MsgReader reader)
    {
        GC_Club_Help_Hero_Msg msg = new GC_Club_Help_Hero_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Help_Hero(msg);
        }
    }

    /// <summary>
    /// The update and delete messages for helper heroes go through the same feedback gate, so a
    /// failed update leaves the handler's view unchanged.
    /// </summary>
    public void GC_Club_Help_Hero_Update(MsgReader reader)
    {
        GC_Club_Help_Hero_Update_Msg msg = new GC_Club_Help_Hero_Update_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Help_Hero_Update(msg);
        }
    }

    public void GC_Club_Help_Hero_Delete(MsgReader reader)
    {
        GC_Club_Help_Hero_Delete_Msg msg = new GC_Club_Help_Hero_Delete_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Help_Hero_Delete(msg);
        }
    }

    public void GC_Club_Battle_Status(MsgReader reader)
    {
        GC_Club_Battle_Status_Msg msg = new GC_Club_Battle_Status_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_Status(msg);
        }
    }

    public void GC_Club_Battle_Rank(MsgReader reader)
    {
        GC_Club_Battle_Rank_Msg msg = new GC_Club_Battle_Rank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_Rank(msg);
        }
    }

    public void GC_Club_Battle_HeroIn(MsgReader reader)
    {
        GC_Club_Battle_HeroIn_Msg msg = new GC_Club_Battle_HeroIn_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_HeroIn(msg);
        }
    }

    public void GC_Club_Battle_Challenge(MsgReader reader)
    {
        GC_Club_Battle_Challenge_Msg msg = new GC_Club_Battle_Challenge_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_Challenge(msg);
        }
    }

    /// <summary>
    /// Last registered type; any message added after it needs the same create, read, check and
    /// forward steps.
    /// </summary>
    public void GC_Club_Battle_FirstKill(MsgReader reader)
    {
        GC_Club_Battle_FirstKill_Msg msg = new GC_Club_Battle_FirstKill_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubBattleGCHandler.GC_Club_Battle_FirstKill(msg);
        }
    }
}
