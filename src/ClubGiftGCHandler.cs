/// <summary>
/// Receives club red-packet messages from the server and writes their counts and gift lists into
/// ClubRedPacketDataCenter, which holds the state the red-packet panels read. The full-load handler
/// sets both counters and all three gift lists at once. The update handlers patch one list each,
/// passing the message's operation type along. A send result shows a tip, lists the chosen packet's
/// reward and closes the choose panel. A pick result feeds its reward into the red-packet panel's
/// animation, and rank messages open one of two rank panels depending on the rank type.
/// </summary>
public class ClubGiftGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-同步玩家帮会红包数据
    /// </summary>
    public static void GC_Load_Club_Gift_Info(GC_Load_Club_Gift_Info_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPSendTimes(msg.sendTimes);
        ClubRedPacketDataCenter.UpdateCPGetTimes(msg.getTimes);
        ClubRedPacketDataCenter.SetCPMyGiftInfoList(msg.myGiftInfoList);
        ClubRedPacketDataCenter.SetCPClubGiftInfoList(msg.clubGiftInfoList);
        ClubRedPacketDataCenter.SetCPRoleGiftInfoList(msg.roleGiftInfoList);
    }

    /// <summary>
    /// 游戏GC事件-帮派红包总排
    /// </summary>
    public static void GC_Update_GetClubGift(GC_Update_GetClubGift_Msg msg)
    {
        // operType is passed through unchanged, so the data center decides how the incoming list
        // is merged into the stored one.
        ClubRedPacketDataCenter.UpdateCPRoleGiftInfoList(msg.operType, msg.roleGiftInfoList);
    }

    /// <summary>
    /// 游戏GC事件-更新自己帮会红包数据
    /// </summary>
    public static void GC_Update_MyGetClubGift(GC_Update_MyGetClubGift_Msg msg)
    {
        ClubRedPacketDataCenter.UpdateCPMyGiftInfoList(msg.clubGiftInfoList);
    }

    /// <summary>
    /// 游戏GC事件- 更新帮会红包
    /// </summary>
    public static void GC_Update_ClubGiftInfo(GC_Update_ClubGiftInfo_Msg msg)
    {
        // Like the rank-list update, this hands operType to the data center together with the
        // message's myGiftInfoList field.
        ClubRedPacketDataCenter.UpdateCPClubGiftInfoList(msg.operType, msg.myGiftInfoList);
    }

    /// <summary>
    /// 游戏GC事件- 发送帮会红包成功
    /// </summary>
    public static void GC_SendClubGift(GC_SendClubGift_Msg msg)
    {
        // The tip is shown first, so it appears whether or not a chosen packet is stored below.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRedPackage_SendRP_Succeed"), true);
        ClubRedPacketDataCenter.UpdateCPSendTimes(msg.sendTimes);
        // ChoosedSendPacketCtrl is the packet picked in the choose panel. When it is null the
        // reward list is skipped, but the send count is still updated and the panel still closes.
        if (ClubRedPacketDataCenter.ChoosedSendPacketCtrl != null)
        {
            // Clear empties the shared reward list, so items from an earlier reward display are
            // not shown together with this one.
            CommonRewardPanel.Clear();
            CommonRewardPanel.NewItem(ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardType1,
                ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardID1,
                ClubRedPacketDataCenter.ChoosedSendPacketCtrl.clubFeeTempData.rewardNum1);
            CommonRewardPanel.ShowList();
        }
        // The panel closes after the reward list is shown, which ends the send flow whether or not
        // a reward was listed.
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRedPacketSendChoosePanel");
    }

    /// <summary>
    /// 游戏GC事件- 领取帮会红包结果
    /// </summary>
    public static void GC_GetClubGift(GC_GetClubGift_Msg msg)
    {
        // The count is updated before the shared rewardList is cleared and refilled. The list is
        // then handed to the pick animation, so the animation shows only this message's reward.
        ClubRedPacketDataCenter.UpdateCPGetTimes(msg.getTimes);
        CommonRewardPanel.Clear();
        CommonRewardPanel.NewItem(msg.reward);
        ClubRedPacketPanel.Instance.PlayPickRPAnimation(CommonRewardPanel.rewardList);
    }

    /// <summary>
    /// 游戏GC事件-红包总榜
    /// </summary>
    public static void GC_Show_RoleSendGiftRank(GC_Show_RoleSendGiftRank_Msg msg)
    {
        // rankType 1 opens the send-total rank panel and 2 opens the pick-total one. Any other
        // value opens nothing. The whole message is passed as the panel argument.
        if (msg.rankType == 1)
        {
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubRPSendTotalRankPanel", msg);
        }
        else if (msg.rankType == 2)
        {
            UIPanelManagerLocal.instance.OpenPanel("Club/ClubRPPickTotalRankPanel", msg);
        }
    }

    /// <summary>
    /// 游戏GC事件-领取列表
    /// </summary>
    public static void GC_Show_GiftRewardInfo(GC_Show_GiftRewardInfo_Msg msg)
    {
        // The message itself is the panel argument, so the panel reads the pick list directly from
        // it.
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubRPPickRankListPanel", msg);
    }

    #endregion
}
