/*
 * The send tab page. On open it fills the three cards from the fee templates, activates, and
 * registers the send-times and club-info callbacks. A club-info update reruns the fill, so the
 * lock tips follow the club's level. Closing removes both callbacks, and the help and rank buttons
 * open help and request rank type 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRedPacketSendPage : MonoBehaviour
{
    public UILabel lblSendTimes;
    public List<ClubRedPacketSendCtrl> clubRedPacketItems;

    public void OpenThisPanel()
    {
        InitItemBaseData();
        this.gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_REDPACKET_SEND_TIMES, UpdateSendRedPacketTimes);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubData);
    }
    public void CloseThisPanel()
    {
        this.gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_REDPACKET_SEND_TIMES, UpdateSendRedPacketTimes);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubData);
    }

    /// <summary>
    /// 根据静态数据表中的红包礼物开启等级初始化三个item的值
    /// </summary>
    private void InitItemBaseData()
    {
        bool isSilverFound = false;
        bool isDiamondFound = false;
        bool isEnergyFound = false;

        //因为数据静态数据表中有银币，元宝，活力三条数据，所以能够跳出遍历且防止垃圾数据
        foreach (ClubFeeTemplateVO temData in ClubFeeTemplateVODataCenter.instance.array)
        {
            // The first template of feeType 4, 5 and 6 sets cards 0, 1 and 2, with item types 1, 2
            // and 6. A repeated feeType met before all three are found overwrites its card.
            switch (temData.feeType)
            {
                case 4:
                    clubRedPacketItems[0].SetBaseData(1, temData.openLevel);
                    isSilverFound = true;
                    break;
                case 5:
                    clubRedPacketItems[1].SetBaseData(2, temData.openLevel);
                    isDiamondFound = true;
                    break;
                case 6:
                    clubRedPacketItems[2].SetBaseData(6, temData.openLevel);
                    isEnergyFound = true;
                    break;
                default:
                    break;
            }

            // If any of the three types is missing, the whole array is scanned and that card keeps
            // its earlier data.
            if (isSilverFound && isDiamondFound && isEnergyFound)
                break;
        }   
    }

    private void UpdateClubData(params object[] objs)
    {
        InitItemBaseData();
    }

    private void UpdateSendRedPacketTimes(params object[] objs)
    {
        // Remaining sends are sendFeeLimit - sendTimes: a limit of 3 with 1 sent reads "2/3".
        lblSendTimes.text = string.Format("{0}/{1}", StaticDataCenter.GetClubConstVO().sendFeeLimit - ClubRedPacketDataCenter.sendTimes, StaticDataCenter.GetClubConstVO().sendFeeLimit);
    }

    public void OnHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ClubReadPacketSend_Help"));
    }
    /// <summary>
    /// 统计列表
    /// </summary>
    public void OnRankBtnClicked()
    {
        ClubGiftCGMessage.CG_Show_RoleSendGiftRank(ClubDataCenter.clubInfo.id , 1);
    }
}
