/*
 * The top red packet panel, with three tabs: club packets, send and pick. Each tab page activates
 * itself and registers DynamicDataCenter callbacks on open, and removes them on close.
 * OnTabSelected therefore opens one page and closes the other two. The panel also listens to role
 * packet info to toggle the can-pick marker, and exposes itself through the static Instance set in
 * Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRedPacketPanel : UIPanelCtrlBase
{
    public static ClubRedPacketPanel Instance;
    public UITabCtrl tabCtrl;
    public ClubRedPacketClubPage clubRedPackagePage;
    public ClubRedPacketSendPage sendRedPackagePage;
    public ClubRedPacketPickPage pickRedPackagePage;
    public GameObject objCanPickCount;
    public UIParticleEffect pickRPPreEffect;
    public const int TAB_INDEX_CLUB_REDPACKET_PAGE = 0;
    public const int TAB_INDEX_SEND_REDPACKET_PAGE = 1;
    public const int TAB_INDEX_PICK_REDPACKET_PAGE = 2;
    //抽中红包 前的特效时间
    public const float pickRPPreEffectTime = 2f;

    private int curSelTab;
    private List<RewardData> pickRPRewardList = new List<RewardData>();

    private void Awake()
    {
        Instance = this;
    } 

    protected override void _OnOpen(params object[] obj)
    {
        // Resetting to -1 stops a later OnTabSelected(0) from being treated as a repeat of the
        // previous session's selection and skipped.
        curSelTab = -1;
        tabCtrl.SelectTab(TAB_INDEX_CLUB_REDPACKET_PAGE);
        DynamicDataCenter.RequestData(EmDataType.CLUB_ROLE_REDPACKET_INFO, UpdateCanPickRedPoint); 
    }

    protected override void _OnClose()
    {
        // Closing all three pages removes every callback they registered, whichever page was open.
        clubRedPackagePage.CloseThisPanel();
        sendRedPackagePage.CloseThisPanel();
        pickRedPackagePage.CloseThisPanel();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO, UpdateCanPickRedPoint);
    }      

    public void OnTabSelected(int select)
    {
        // Repeat selections return early, so the open page is not reopened and its data is not
        // requested again.
        if (curSelTab == select)
        {
            return;
        }
        curSelTab = select;

        // Selection -1 closes every page. Any value other than -1, 0, 1 or 2 updates curSelTab but
        // leaves the pages as they were.
        if (curSelTab == -1)
        {
            clubRedPackagePage.CloseThisPanel();
            sendRedPackagePage.CloseThisPanel();
            pickRedPackagePage.CloseThisPanel();
        }

        if (curSelTab == TAB_INDEX_CLUB_REDPACKET_PAGE)
        {
            clubRedPackagePage.OpenThisPanel();
            sendRedPackagePage.CloseThisPanel();
            pickRedPackagePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_SEND_REDPACKET_PAGE)
        {
            clubRedPackagePage.CloseThisPanel();
            sendRedPackagePage.OpenThisPanel();
            pickRedPackagePage.CloseThisPanel();
        }
        else if (curSelTab == TAB_INDEX_PICK_REDPACKET_PAGE)
        {
            clubRedPackagePage.CloseThisPanel();
            sendRedPackagePage.CloseThisPanel();
            pickRedPackagePage.OpenThisPanel();
        }
    }

    private void UpdateCanPickRedPoint(params object[] objs)
    {
        // The marker shows when the data center reports a role packet the player can still get.
        objCanPickCount.SetActive(ClubRedPacketDataCenter.IsRoleHaveCanGetRoleRedPacket());
    }


    public void PlayPickRPAnimation(List<RewardData> rewardList)
    {
        // Rewards are copied into the panel's own list, so ShowPickRPResult can later open the
        // same reward panel with them without holding the caller's list.
        pickRPRewardList.Clear();
        foreach (RewardData rew in rewardList)
        {
            pickRPRewardList.Add(rew);
        }

        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", pickRPRewardList);
    }
    public void ShowPickRPResult()
    {
        /** 领取红包的奖励统一弹出框 **/
        UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", pickRPRewardList);
    }
}
