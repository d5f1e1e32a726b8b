/// <summary>
/// Receives the club gift messages from the server and passes them to ClubGiftGCHandler.
/// CollectObservers ties each NetMessageType to the handler of the same name. Each handler reads a
/// new message object from the reader and forwards it only when MUtils.ShowGCMessageError returns
/// false for its feedback.
/// </summary>
public class ClubGiftGCMessage : GCMessage
{
    /// <summary>
    /// A message type missing from this list is never decoded or forwarded by this class.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Load_Club_Gift_Info, GC_Load_Club_Gift_Info);
        Register(NetMessageType.GC_Update_GetClubGift, GC_Update_GetClubGift);
        Register(NetMessageType.GC_Update_MyGetClubGift, GC_Update_MyGetClubGift);
        Register(NetMessageType.GC_Update_ClubGiftInfo, GC_Update_ClubGiftInfo);
        Register(NetMessageType.GC_SendClubGift, GC_SendClubGift);
        Register(NetMessageType.GC_GetClubGift, GC_GetClubGift);
        Register(NetMessageType.GC_Show_RoleSendGiftRank, GC_Show_RoleSendGiftRank);
        Register(NetMessageType.GC_Show_GiftRewardInfo, GC_Show_GiftRewardInfo);
    }

    /// <summary>
    /// The message is read in full before feedback is checked, since feedback comes from the
    /// payload.
    /// </summary>
    public void GC_Load_Club_Gift_Info(MsgReader reader)
    {
        GC_Load_Club_Gift_Info_Msg msg = new GC_Load_Club_Gift_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_Load_Club_Gift_Info(msg);
        }
    }

    /// <summary>
    /// A true check result drops the update, and ClubGiftGCHandler is not called.
    /// </summary>
    public void GC_Update_GetClubGift(MsgReader reader)
    {
        GC_Update_GetClubGift_Msg msg = new GC_Update_GetClubGift_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_Update_GetClubGift(msg);
        }
    }

    /// <summary>
    /// The player's own gift update goes through the same decode and check.
    /// </summary>
    public void GC_Update_MyGetClubGift(MsgReader reader)
    {
        GC_Update_MyGetClubGift_Msg msg = new GC_Update_MyGetClubGift_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_Update_MyGetClubGift(msg);
        }
    }

    /// <summary>
    /// Gift info updates are forwarded to ClubGiftGCHandler.GC_Update_ClubGiftInfo on a false
    /// check.
    /// </summary>
    public void GC_Update_ClubGiftInfo(MsgReader reader)
    {
        GC_Update_ClubGiftInfo_Msg msg = new GC_Update_ClubGiftInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_Update_ClubGiftInfo(msg);
        }
    }

    /// <summary>
    /// Send gift replies are decoded into a fresh message and checked before forwarding.
    /// </summary>
    public void GC_SendClubGift(MsgReader reader)
    {
        GC_SendClubGift_Msg msg = new GC_SendClubGift_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_SendClubGift(msg);
        }
    }

    /// <summary>
    /// Claim replies reach ClubGiftGCHandler.GC_GetClubGift only when the check passes.
    /// </summary>
    public void GC_GetClubGift(MsgReader reader)
    {
        GC_GetClubGift_Msg msg = new GC_GetClubGift_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_GetClubGift(msg);
        }
    }

    /// <summary>
    /// Sender rank replies follow the same steps to the handler of the same name.
    /// </summary>
    public void GC_Show_RoleSendGiftRank(MsgReader reader)
    {
        GC_Show_RoleSendGiftRank_Msg msg = new GC_Show_RoleSendGiftRank_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_Show_RoleSendGiftRank(msg);
        }
    }

    /// <summary>
    /// Reward info replies are dropped here when the check returns true.
    /// </summary>
    public void GC_Show_GiftRewardInfo(MsgReader reader)
    {
        GC_Show_GiftRewardInfo_Msg msg = new GC_Show_GiftRewardInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ClubGiftGCHandler.GC_Show_GiftRewardInfo(msg);
        }
    }
}
