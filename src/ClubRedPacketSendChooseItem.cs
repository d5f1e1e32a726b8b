/*
 * One selectable packet tier in the send chooser. From a ClubFeeTemplateVO it shows the packet
 * icon and grade, the amount given out, two reward items plus club experience, the packet count,
 * the diamond cost and the VIP requirement. The send button is enabled only once the player's VIP
 * reaches vipLevel. Sending checks send times, then diamonds, records this item as
 * ChoosedSendPacketCtrl and sends the request.
 */
using UnityEngine;

public class ClubRedPacketSendChooseItem : UISuperGridItemCtrl
{
    public UIImageCtrl imgRPIcon;
    public UIImageCtrl imgRPGrade;
    public UILabel lblRPName;
    public UIIconCtrl imgAwardIcon1;
    public UILabel lblAwardNum1;
    public UIIconCtrl imgAwardIcon2;
    public UILabel lblAwardNum2;
    public UIIconCtrl imgAwardIcon3;
    public UILabel lblAwardNum3;
    public UIIconCtrl imgSendIcon2;
    public UILabel lblSendNum2;
    public UILabel lblRPNumber;
    public UILabel lblSendRPConsume;
    public UILabel lblOpenLevel;
    public UIButton3 btnSend;

    [HideInInspector]
    public ClubFeeTemplateVO clubFeeTempData;
    private CommonItemInfoBundle rpContentBundle;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubFeeTempData = (ClubFeeTemplateVO)data.mDataBase;

        // The bundle describes what the packet hands out and supplies its icon and name.
        rpContentBundle = MaterialOriginPanel.GetCommonItemInfo(clubFeeTempData.feeRewardType, clubFeeTempData.feeRewardID);

        imgRPIcon.SetImage(rpContentBundle.iconID);
        imgRPGrade.SetImage(clubFeeTempData.packetPic);
        lblRPName.text = rpContentBundle.myName;

        //发出去的元宝数量
        imgSendIcon2.SetInfo(clubFeeTempData.feeRewardID, clubFeeTempData.feeRewardType);
        lblSendNum2.text = MUtils.FormatNumber(clubFeeTempData.feeRewardNum);

        imgAwardIcon1.SetInfo(clubFeeTempData.rewardID1, clubFeeTempData.rewardType1);
        lblAwardNum1.text = clubFeeTempData.rewardNum1.ToString();
        imgAwardIcon2.SetInfo(clubFeeTempData.rewardID2, clubFeeTempData.rewardType2);
        lblAwardNum2.text = clubFeeTempData.rewardNum2.ToString();
        // The third slot is set in code rather than from the template, and shows clubexp with a
        // "+" prefix, for example "+50".
        imgAwardIcon3.SetInfo(0, 22);
        lblAwardNum3.text = "+" + clubFeeTempData.clubexp.ToString();

        lblRPNumber.text = clubFeeTempData.feeNum.ToString();
        lblSendRPConsume.text = clubFeeTempData.costNum.ToString();
        lblOpenLevel.text = "V" + clubFeeTempData.vipLevel.ToString();

        // The requirement label is visible only while locked: with vipLevel 5 and a V3 player it
        // shows "V5" and the button is disabled.
        lblOpenLevel.gameObject.SetActive(!IsRedPacketSendOpend());
        btnSend.isEnabled = IsRedPacketSendOpend();
    }

    private bool IsRedPacketSendOpend()
    {
        // A VIP level equal to vipLevel is enough.
        return RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= clubFeeTempData.vipLevel;
    }

    public void OnSendRedPackageBtnClicked()
    {
        // Checks run in order: too few send times shows a tip, and a failed diamond check shows
        // its own notice. Only when both pass is the item recorded and the request sent.
        if (ClubRedPacketDataCenter.IsSendTimesEnough() == false)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_Send_Redpacket_NoTimes"));
        }
        else if (MUtils.CheckUserDiamondAndShowNotice(clubFeeTempData.costNum))
        {
            ClubRedPacketDataCenter.ChoosedSendPacketCtrl = this;
            ClubGiftCGMessage.CG_SendClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, clubFeeTempData.feeID);
        }
    }
}
