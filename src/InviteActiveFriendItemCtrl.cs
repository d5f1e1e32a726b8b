/*
 * Shows one active-friend reward tier in a grid: the yesterday count range, up to three reward
 * icons, and one claim-state button. The state comes from InviteDataCenter.actionCountInfo, and
 * the claim button sends a reward request to the server.
 */
using FengBao_StaticData;
public class InviteActiveFriendItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblActiveFriendNum;
    public UIIconCtrl imgAwardIcon1;
    public UILabel lblAwardNum1;
    public UIIconCtrl imgAwardIcon2;
    public UILabel lblAwardNum2;
    public UIIconCtrl imgAwardIcon3;
    public UILabel lblAwardNum3;
    public UnityEngine.GameObject objGetAwardBtn;
    public UnityEngine.GameObject objNotReachBtn;
    public UnityEngine.GameObject objAlreadyGetAwardBtn;

    private ActiveTemplateVO ActiveFriendItemData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.ActiveFriendItemData = (ActiveTemplateVO)data.mDataBase;

        // Shown as an inclusive range, for example 5~10.
        lblActiveFriendNum.text = ActiveFriendItemData.activeNum1.ToString()+"~"+ ActiveFriendItemData.activeNum2.ToString();

        // All icons are hidden first so that only rewards with a positive amount show, even when
        // the row was filled before.
        this.imgAwardIcon1.gameObject.SetActive(false);
        this.imgAwardIcon2.gameObject.SetActive(false);
        this.imgAwardIcon3.gameObject.SetActive(false);

        if (ActiveFriendItemData.itemRewardAmount1 > 0)
        {
            this.imgAwardIcon1.gameObject.SetActive(true);
            this.imgAwardIcon1.SetInfo(ActiveFriendItemData.itemRewardID1, (int)ActiveFriendItemData.itemRewardType1,
                ActiveFriendItemData.itemRewardAmount1);
        }

        if (ActiveFriendItemData.itemRewardAmount2 > 0)
        {
            this.imgAwardIcon2.gameObject.SetActive(true);
            this.imgAwardIcon2.SetInfo(ActiveFriendItemData.itemRewardID2, (int)ActiveFriendItemData.itemRewardType2,
               ActiveFriendItemData.itemRewardAmount2);
        }

        if (ActiveFriendItemData.itemRewardAmount3 > 0)
        {
            this.imgAwardIcon3.gameObject.SetActive(true);
            this.imgAwardIcon3.SetInfo(ActiveFriendItemData.itemRewardID3, (int)ActiveFriendItemData.itemRewardType3,
              ActiveFriendItemData.itemRewardAmount3);
        }
        // Claim shows when yesterday's count is inside [activeNum1, activeNum2] and
        // getactionstatus is 0; for tier 5~10 with a count of 7 and status 0, only Claim is
        // visible. Already-claimed needs the same range with status 1. Not-reached shows only when
        // the count is below activeNum1, so a count above activeNum2 shows none of the three
        // buttons.
        this.objGetAwardBtn.SetActive(InviteDataCenter.actionCountInfo.yestodayactivecount>= ActiveFriendItemData.activeNum1 &&
            InviteDataCenter.actionCountInfo.yestodayactivecount <= ActiveFriendItemData.activeNum2 &&
            InviteDataCenter.actionCountInfo.getactionstatus==0);
        this.objAlreadyGetAwardBtn.SetActive(InviteDataCenter.actionCountInfo.yestodayactivecount >= ActiveFriendItemData.activeNum1 &&
            InviteDataCenter.actionCountInfo.yestodayactivecount <= ActiveFriendItemData.activeNum2 &&
            InviteDataCenter.actionCountInfo.getactionstatus == 1);
        this.objNotReachBtn.SetActive(
            ( InviteDataCenter.actionCountInfo.yestodayactivecount < ActiveFriendItemData.activeNum1));
    }

    public void OnBtnGetAwardClick()
    {
        // The request carries no tier identifier.
        ShareCGMessage.CG_Get_ActionReward(true);
    }
}
