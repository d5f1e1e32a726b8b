/*
 * Shows one entry in the pick page's list of club gifts. It looks up the ClubFeeTemplateVO by the
 * bean's giftId, then shows the packet icon, grade, sender and remaining count. It picks among the
 * pick button, the already-picked mark and the expired mark from isGet, useNum and giftState. The
 * pick button sends a claim request, and tapping the row requests that packet's reward info.
 */
using UnityEngine;

public class ClubRPPickRoleSendLogItem : UISuperGridItemCtrl
{
    public UIImageCtrl imgRPIcon;
    public UIImageCtrl imgRPGrade;
    public UILabel lblSendRoleName;
    public UILabel lblSendNumber;
    public GameObject btnPick;
    public GameObject btnAlreadyPick;
    public GameObject objOutOfDate;

    public RoleGiftInfoBean giftBeanData;
    public ClubFeeTemplateVO clubFeeTempData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        giftBeanData = (RoleGiftInfoBean)data.mDataBase; 
        clubFeeTempData = ClubFeeTemplateVODataCenter.GetTemplateVO(giftBeanData.giftId, true);
        CommonItemInfoBundle commonItem = MaterialOriginPanel.GetCommonItemInfo(clubFeeTempData.feeRewardType, clubFeeTempData.feeRewardID);

        imgRPIcon.SetImage(commonItem.iconID);
        imgRPGrade.SetImage(clubFeeTempData.packetPic);
        lblSendRoleName.text = giftBeanData.giftRoleName;
        // Remaining is feeNum - useNum: with feeNum 10 and useNum 3 the label reads "7/10",
        // coloured as sufficient while any remain.
        lblSendNumber.text = string.Format("{0}/{1}", clubFeeTempData.feeNum - giftBeanData.useNum, clubFeeTempData.feeNum);
        lblSendNumber.color = giftBeanData.useNum < clubFeeTempData.feeNum ? CommonDefine.sufficientColor : CommonDefine.insufficientColor;
        // The pick button needs all three: not yet got, not used up and giftState 0. With isGet 0,
        // giftState 0 and useNum equal to feeNum, none of the three markers show.
        btnPick.SetActive(giftBeanData.isGet == 0 && giftBeanData.useNum != clubFeeTempData.feeNum && giftBeanData.giftState == 0);
        btnAlreadyPick.SetActive(giftBeanData.isGet == 1);
        objOutOfDate.SetActive(giftBeanData.isGet == 0 && giftBeanData.giftState == 1);
    }

    public void OnBtnPickClicked()
    {
        // The claim is keyed by the bean's giftKey, the template's feeType and the player's club
        // id.
        ClubGiftCGMessage.CG_GetClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, giftBeanData.giftKey, clubFeeTempData.feeType);
    }

    public override void OnClick()
    {
        ClubGiftCGMessage.CG_Show_GiftRewardInfo(RoleDataCenter.roleInfoData.roleInfoBean.clubId, giftBeanData.giftKey, clubFeeTempData.feeType);
    }
}
