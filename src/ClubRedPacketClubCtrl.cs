/*
 * Drives one club red packet card. SetServerData stores the ClubGiftInfoBean, looks up its fee
 * template and fills the labels. "Opened" means the bean is set and the club's level has reached
 * the template's openLevel, and "picked" means isGet is 1. These two states decide which overlays
 * show, whether the animator plays and what a click does: a picked packet requests its reward
 * info, an opened unpicked one sends a claim, and an unopened card ignores clicks.
 */
using UnityEngine;

public class ClubRedPacketClubCtrl : MonoBehaviour
{
    public Animator aniAwan;
    public UIImageCtrl imgRPTypeIcon;
    public UILabel lblRPName;
    public UILabel lblRPOpenLevel;
    public UILabel lblRPAwardNum;
    public UILabel lblRPNum;
    public UILabel lblRPGetMostName;
    public GameObject objAlreadyPick;
    public GameObject objRPOpenTips;
    public GameObject objPickOver;

    public ClubFeeTemplateVO clubFeeTempData;
    public ClubGiftInfoBean ClubGiftInfo;

    public void SetServerData(ClubGiftInfoBean data)
    {
        ClubGiftInfo = data;
        clubFeeTempData = ClubFeeTemplateVODataCenter.GetTemplateVO(data.giftId, true);
        CommonItemInfoBundle commonItem = MaterialOriginPanel.GetCommonItemInfo(clubFeeTempData.feeRewardType, clubFeeTempData.feeRewardID);

        imgRPTypeIcon.SetImage(commonItem.iconID);
        lblRPName.text = string.Format("{0}{1}", commonItem.myName, StormLocalization.Get("Club_RedPackage"));
        lblRPAwardNum.text = string.Format("{0}{1}", clubFeeTempData.feeRewardNum, commonItem.myName);
        // The localized format receives the template's openLevel as its only argument.
        lblRPOpenLevel.text = string.Format(StormLocalization.Get("Club_OpenLevel{0}"), clubFeeTempData.openLevel);   
        objRPOpenTips.SetActive(!IsRedPacketOpened());

        // Before opening, the card shows a full count such as "5/5" for feeNum 5 and the
        // no-lucky-role text, regardless of the bean's useNum.
        if (IsRedPacketOpened() == false)
        {
            objAlreadyPick.SetActive(false);
            objPickOver.SetActive(false);
            lblRPNum.text = string.Format("{0}/{1}", clubFeeTempData.feeNum, clubFeeTempData.feeNum);
            lblRPGetMostName.text = StormLocalization.Get("Club_No_Top_LuckyRole");
        }
        else
        {
            objAlreadyPick.SetActive(IsRedPacketPicked());
            objPickOver.SetActive(false);
            // Remaining is feeNum - useNum: feeNum 5 with 2 used gives "3/5". With useNum 0 nobody
            // has picked yet, so placeholder text replaces MaxRoleName.
            lblRPNum.text = string.Format("{0}/{1}", clubFeeTempData.feeNum - ClubGiftInfo.useNum, clubFeeTempData.feeNum);
            if (ClubGiftInfo.useNum == 0)
            {
                lblRPGetMostName.text = StormLocalization.Get("Club_No_Top_LuckyRole");
            }
            else
            { 
                lblRPGetMostName.text = ClubGiftInfo.MaxRoleName;
            }
        }

        // The animation plays only on cards that are opened and still unpicked, that is, cards the
        // player can still claim.
        if (IsRedPacketOpened() && !IsRedPacketPicked())
        {
            aniAwan.Play(0);
        }
        else
        {
            aniAwan.Stop();
        }
    }

    public bool IsRedPacketPicked()
    {
        return ClubGiftInfo != null && ClubGiftInfo.isGet == 1;
    }
    public bool IsRedPacketOpened()
    {
        // This reads clubFeeTempData, so SetServerData must run first. openLevel 3 with club level
        // 3 counts as opened.
        return ClubGiftInfo != null && !(clubFeeTempData.openLevel > ClubDataCenter.clubInfo.lv);
    }

    public void OnRedPacketClicked()
    {
        // Both branches require the opened state, which already implies ClubGiftInfo is non-null.
        if (IsRedPacketOpened())
        {
            if (IsRedPacketPicked())
            {
                ClubGiftCGMessage.CG_Show_GiftRewardInfo(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubGiftInfo.giftKey, clubFeeTempData.feeType);
            }
            else
            {
                //--可以点开
                ClubGiftCGMessage.CG_GetClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubGiftInfo == null ? clubFeeTempData.feeID : ClubGiftInfo.giftKey, clubFeeTempData.feeType);
            }
        }
    }
}
