/*
 * Shows one invite-count reward tier in a grid, with up to three reward icons and one of three
 * claim-state buttons. It uses the player's invitation count and the list of claimed tier ids in
 * InviteDataCenter.
 */
using System;

public class InviteFriendItemCtrl:UISuperGridItemCtrl
{
    public UILabel lblInviteFriendNum;
    public UIIconCtrl imgAwardIcon1;
    public UIIconCtrl imgAwardIcon2;
    public UIIconCtrl imgAwardIcon3;
    public UnityEngine.GameObject objGetAwardBtn;
    public UnityEngine.GameObject objNotReachBtn;
    public UnityEngine.GameObject objAlreadyGetAwardBtn;

    private InviteTemplateVO inviteFriendItemData;
    /// <summary>
    /// True once the player's invitation count is at least the tier's inviteNum.
    /// </summary>
    private bool reachGetRewardFunc;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.inviteFriendItemData = (InviteTemplateVO)data.mDataBase;
        //被动领取
        reachGetRewardFunc = inviteFriendItemData.inviteNum <=
                             InviteDataCenter.inviteActiveData.invitationcount;

        lblInviteFriendNum.text = inviteFriendItemData.inviteNum.ToString();
        // Icons are reset to hidden so that only rewards with a positive amount show.
        this.imgAwardIcon1.gameObject.SetActive(false);
        this.imgAwardIcon2.gameObject.SetActive(false);
        this.imgAwardIcon3.gameObject.SetActive(false);

        if (inviteFriendItemData.itemRewardAmount1 > 0)
        {
            this.imgAwardIcon1.gameObject.SetActive(true);
            this.imgAwardIcon1.SetInfo(inviteFriendItemData.itemRewardID1, (int)inviteFriendItemData.itemRewardType1,
                inviteFriendItemData.itemRewardAmount1);
        }

        if (inviteFriendItemData.itemRewardAmount2 > 0)
        {
            this.imgAwardIcon2.gameObject.SetActive(true);
            this.imgAwardIcon2.SetInfo(inviteFriendItemData.itemRewardID2, (int)inviteFriendItemData.itemRewardType2,
               inviteFriendItemData.itemRewardAmount2);
        }

        if (inviteFriendItemData.itemRewardAmount3 > 0)
        {
            this.imgAwardIcon3.gameObject.SetActive(true);
            this.imgAwardIcon3.SetInfo(inviteFriendItemData.itemRewardID3, (int)inviteFriendItemData.itemRewardType3,
              inviteFriendItemData.itemRewardAmount3);
        }

        // Exactly one button is visible. Claim shows when reached and not in the claimed id list,
        // already-claimed shows when reached and listed, and not-reached shows otherwise. For
        // example, inviteNum 3 with 5 invitations and an unlisted id shows Claim.
        this.objGetAwardBtn.SetActive(reachGetRewardFunc && !InviteDataCenter.inviteRewardidlist.Contains(inviteFriendItemData.id));
        this.objAlreadyGetAwardBtn.SetActive(reachGetRewardFunc && InviteDataCenter.inviteRewardidlist.Contains(inviteFriendItemData.id));
        this.objNotReachBtn.SetActive(!reachGetRewardFunc);

    }

    public void OnBtnGetAwardClick()
    {
        // Sends this tier's id so the server knows which reward is claimed.
        ShareCGMessage.CG_Get_InvitationReward(inviteFriendItemData.id,(true));
    }
}
