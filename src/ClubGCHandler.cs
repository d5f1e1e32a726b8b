/*
 * Handles club messages from the server. Data replies update ClubDataCenter, and panel replies
 * open or close Club and City panels. Leader actions show a localized success text and then
 * re-request the member or applicant list from the server. Joining or creating ends in a confirm
 * dialog that sends CG_Enter_Club. Quitting or dissolving clears the club data centers and returns
 * to the city scene.
 */
using UnityEngine;

public class ClubGCHandler
{
    public ClubGCHandler()
    {

    }

    public static void GC_Enter_Club(GC_Enter_Club_Msg msg)
    {
        // Only switches to the club scene; the message content is not read.
        Main.StartClubScene();
      
    }

    /// <summary>
    /// 公会信息（公会ID、等级、名字 打开创建公会界面的时候 会发 1次，主要取得创建门派的名字）
    /// </summary>
    public static void GC_Load_Club_Info(GC_Load_Club_Info_Msg msg)
    {
        // The public club info is stored whole.
        ClubDataCenter.SetClubPublicInfo(msg);
    }

    /// <summary>
    /// 公会日志列表 最新5条，退出公会和被踢出之前都刷新 其他时候不刷新（日志有时间顺序） 此询息在 ClubPersonalInfo 之后取，需要知道我在公会里的 Clubkey
    /// </summary>
    public static void GC_Load_Club_Log_Info(GC_Load_Club_Log_Info_Msg msg)
    {
        // Only logInfoList is passed on, replacing the log view with the server's list.
        ClubDataCenter.UpdateClubLogInfo(msg.logInfoList);
    }

    /// <summary>
    /// 更新公会信息
    /// </summary>
    public static void GC_Update_Club_Info(GC_Update_Club_Info_Msg msg)
    {
        // Updates use the nested clubInfo, myInfo, noticeInfo and logInfo fields rather than the
        // whole messages.
        ClubDataCenter.UpdateClubPublicInfo(msg.clubInfo);
    }

    /// <summary>
    /// 个人Club信息
    /// </summary>
    public static void GC_Update_My_Club_Info(GC_Update_My_Club_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubPersonalInfo(msg.myInfo);
        
    }

    /// <summary>
    /// 通知更新 布告 宣传语
    /// </summary>
    public static void GC_Update_Club_Notice_Info(GC_Update_Club_Notice_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubNoticeInfo(msg.noticeInfo);
        
    }

    /// <summary>
    /// 通知更新 日志
    /// </summary>
    public static void GC_Update_Club_Log_Info(GC_Update_Club_Log_Info_Msg msg)
    {
        ClubDataCenter.UpdateClubLogSingleInfo(msg.logInfo);
    }

    /// <summary>
    /// 退出公会
    /// </summary>
    public static void GC_Out_Club(GC_Out_Club_Msg msg)
    {
    }

    /// <summary>
    /// 获取所有的门派信息
    /// </summary>
    public static void GC_Club_List_Info(GC_Club_List_Info_Msg msg)
    {
        // Clubs arrive in pages, and the page number is passed along with that page's clubs.
        ClubDataCenter.AddClubInfoBean(msg.page, msg.clubList);
    }

    /// <summary>
    /// 门派详细信息
    /// </summary>
    public static void GC_Show_Club_Info(GC_Show_Club_Info_Msg msg)
    {
        // The detail panel receives the whole message as its argument.
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubDetailInfoPanel", msg);
    }

    /// <summary>
    /// 申请加入 返回门派信息
    /// </summary>
    public static void GC_Join_Club(GC_Join_Club_Msg msg)
    {
        TDDebug.LogClub("加入或申请加入门派返回 clubId = " + msg.clubId + " state = " + msg.state);
        // APPLY_WAIT_FOR_CHECK marks the club in the local list by clubId. JOIN asks the player to
        // confirm and then sends the enter request. Any other state produces only the log line.
        if (msg.state == ClubJoinState.APPLY_WAIT_FOR_CHECK)
        {
            ClubDataCenter.UpdateClubInfoBeanState(msg.clubId);
        }
        else if (msg.state == ClubJoinState.JOIN)
        {
            // The dialog has no cancel button, and the enter request is sent from its confirm
            // callback with the same clubId.
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Club_Apply_OK_PleaseEnter"), () => { ClubCGMessage.CG_Enter_Club(msg.clubId, true); });
            
        }
    }
    
    public static void GC_ReFresh_Club_Name(GC_ReFresh_Club_Name_Msg msg)
    {
        // The club name from the reply is handed to the create panel as it opens.
        UIPanelManagerLocal.instance.OpenPanel("City/ClubCreateUIPanel", msg.clubName);
    }


    /// <summary>
    /// 创建门派 建一次费用 创建成功就关闭窗口
    /// </summary>
    public static void GC_Create_Club(GC_Create_Club_Msg msg)
    {
        // As with a direct join, creation ends with a confirm dialog that enters the new club by
        // its clubId.
        MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Club_Create_OK_PleaseEnter"), () => { ClubCGMessage.CG_Enter_Club(msg.clubId, true); });
    }

    /// <summary>
    /// //根据 门派 ID 或门派名字进行搜索
    /// </summary>
    public static void GC_Search_Club(GC_Search_Club_Msg msg)
    {
        // Search results open the add panel with the whole message.
        UIPanelManagerLocal.instance.OpenPanel("City/ClubAddUIPanel", msg);
    }

    /// <summary>
    /// 全部门派成员信息
    /// </summary>
    public static void GC_Get_Club_Member_Info(GC_Get_Club_Member_Info_Msg msg)
    {
        // Member and applicant lists replace the stored lists through separate setters.
        ClubDataCenter.SetClubMemberList(msg.clubMemberList);
    }

    /// <summary>
    /// 全部门派申请加入信息
    /// </summary>
    public static void GC_Get_Apply_Info(GC_Get_Apply_Info_Msg msg)
    {
        ClubDataCenter.SetApplyClubMemberList(msg.applyMemberList);
    }

    /// <summary>
    /// 会长修改公会名
    /// </summary>
    public static void GC_Modify_Club_Name(GC_Modify_Club_Name_Msg msg)
    {
        // The rename result reaches the name panel only if that panel still exists.
        if (ClubNamePanel.instance != null)
        {
            ClubNamePanel.instance.OnNameSucceed();
        }
    }

    /// <summary>
    /// 会长公会布告
    /// </summary>
    public static void GC_Modify_Club_Notice(GC_Modify_Club_Notice_Msg msg)
    {
        // Notice, affiche and apply-setting changes all reuse the ClubRename_Success text.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true, "ffffff");
    }

    /// <summary>
    /// 会长公会宣传语
    /// </summary>
    public static void GC_Modify_Club_Affiche(GC_Modify_Club_Affiche_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true, "ffffff");
    }

    /// <summary>
    /// 会长申请加入设置
    /// </summary>
    public static void GC_Modify_Club_Apply(GC_Modify_Club_Apply_Msg msg)
    {
        // After the text, the join setting panel is closed.
        UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"), true, "ffffff");
        //退出

        UIPanelManagerLocal.instance.ClosePanel("Club/ClubJoinSettingPanel", false);
        
    }

    /// <summary>
    /// 贡献信息
    /// </summary>
    public static void GC_Get_Contribute_State(GC_Get_Contribute_State_Msg msg)
    {
        // The state is stored before any panel work, so it is kept even when no panel is opened.
        ClubDataCenter.GetContributState(msg);
        var panel = UIPanelManagerLocal.instance.TryGetPanel("Club/Clubcontribution") as UIClubContributionPanel;
        //存在 有活跃时间更新...
        if (panel != null && panel.isUIActive)
        {
            // An already active panel is left as is and is not called with this message.
            return;
        }
        //不存在 打开
        var panel2 =
            UIPanelManagerLocal.instance.OpenPanel("Club/Clubcontribution") as UIClubContributionPanel;
        // A newly opened panel receives the message wrapped in an object array.
        panel2.ReciveClubContributionState(new object[] {msg});
    }

    /// <summary>
    /// 领取帮会积分奖励
    /// </summary>
    public static void GC_Get_Score_Reward(GC_Get_Score_Reward_Msg msg)
    {
        ClubDataCenter.GetScoreReward(msg);
    }

    /// <summary>
    /// 进行贡献
    /// </summary>
    public static void GC_Contribution(GC_Contribution_Msg msg)
    {
        ClubDataCenter.GetContribution(msg);
    }

    /// <summary>
    /// 退出（点退出时发这条，不是返回公会信息的是否退出后，服务器直接返回门派信息界面的）
    /// </summary>
    public static void GC_Quit_Club(GC_Quit_Club_Msg msg)
    {
        // Club, red packet, battle and dice data are cleared before the scene switch, so none of
        // it carries into the city.
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();
        ClubShakeDiceDataCenter.RemoveAllData();
        //切换到城市场景
        Main.StartCityScene();
    }

    /// <summary>
    /// 驱逐成员
    /// </summary>
    public static void GC_Evict_Club(GC_Evict_Club_Msg msg)
    {
        // The member list is re-requested and the member hero panel is closed, since the evicted
        // member has left the list.
        ClubDataCenter.RequestClubMemberLstInfo(true);
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
    }

    /// <summary>
    /// 会长禅让
    /// </summary>
    public static void GC_Abdicate_Club(GC_Abdicate_Club_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubAbdicate_Success"), true, "ffffff");
        // Abdication changes leadership, so the member list is fetched again before the member
        // hero panel closes.
        ClubDataCenter.RequestClubMemberLstInfo(true);
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
    }

    /// <summary>
    /// 会长弹劾副会长
    /// </summary>
    public static void GC_Replace_Lead(GC_Replace_Lead_Msg msg)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("ClubReplaceLeader_Success"), true, "ffffff");
        // Replacing a leader shows its text and refreshes members, but closes no panel.
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    /// <summary>
    /// 同意 申请
    /// </summary>
    public static void GC_Accept_Apply(GC_Accept_Apply_Msg msg)
    {
        // An accepted applicant triggers a member list refresh; any other state reports the
        // applicant as in another club. The applicant list is refreshed in both cases so it
        // reflects the handled application.
        if (msg.applyState == ApplyState.CAN_JOIN)
        {
            ClubDataCenter.RequestClubMemberLstInfo(true);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_Apply_Role_InOtherClub"), true, "ffffff");
            
        }
        ClubDataCenter.RequestApplyClubMemberInfo(true);
        
    }

    /// <summary>
    /// 拒绝 申请
    /// </summary>
    public static void GC_Reject_Apply(GC_Reject_Apply_Msg msg)
    {
        // Only the applicant list is refreshed, as a rejection leaves the members unchanged.
        ClubDataCenter.RequestApplyClubMemberInfo(true);
    }
    /// <summary>
    /// 公会榜 
    /// </summary>
    public static void GC_Show_Club_Rank(GC_Show_Club_Rank_Msg msg)
    {
        
        //弹出公会榜界面 
        ClubDataCenter.ClubShowRank(msg);
    }

    /// <summary>
    /// 获取帮会ID
    /// </summary>
    public static void GC_Get_Club_Id(GC_Get_Club_Id_Msg msg)
    {
        // Unlike join and create, a nonzero id is entered at once without a confirm dialog.
        if (msg.clubId == 0)
        {
            //没有门派 弹出创建或者搜索加入UI
            UIPanelManagerLocal.instance.OpenPanel("City/ClubAddUIPanel");
        }
        else
        {
            //有门派 请求进入这个帮派
            ClubCGMessage.CG_Enter_Club(msg.clubId, true);
        }
    }
    /// <summary>
    /// 任命副会长
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Appoint_ViceLead(GC_Appoint_ViceLead_Msg msg)
    {
        // The panel is closed before the text and the member refresh; cancelling below follows the
        // same order.
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Set_SecondLeader_ok"), true, "ffffff");
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }
    /// <summary>
    /// 撤销副会长
    /// </summary>
    public static void GC_Cancle_ViceLead(GC_Cancle_ViceLead_Msg msg)
    {
        UIPanelManagerLocal.instance.ClosePanel("Club/ClubRoleOwnHeroPanel", false);

        UIPopTipsManager.PopText(StormLocalization.Get("Club_Remove_SecondLeader_ok"), true, "ffffff");
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    /// <summary>
    /// 解散公会
    /// </summary>
    /// <param name="reader"></param>
    public static void GC_Dissolve_Club(GC_Dissolve_Club_Msg reader)
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Club_Dissolve_ok"), true, "ffffff");
        // Club, red packet and battle data are cleared, then the city scene starts.
        ClubDataCenter.RemoveAllData();
        ClubRedPacketDataCenter.RemoveAllData();
        ClubBattleDataCenter.RemoveAllData();

        Main.StartCityScene();
    }

}
