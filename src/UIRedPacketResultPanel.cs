/*
 * A result panel shown after a red packet is grabbed. It displays the sender, a summary line, a
 * grid of every reward entry and the local player's own reward. Opening with exactly one argument
 * stores a new result message. Opening any other way reuses the stored message and marks the
 * player's own entry as thanked, so the grid redraws with the greyed thanks button.
 */
using UnityEngine;

public class UIRedPacketResultPanel : UIPanelCtrlBase 
{
    public UILabel lblRoleName;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl imgRoleHead;
    public UILabel lblResourceNum;
    public UIImageCtrl imgResource;
    public UILabel lblResourceDes;
    public UISuperGrid gridRedPacket;
    public GameObject prefabRedPacket;

    [HideInInspector]
    public GC_Rob_ChargeFee_Msg redPacketData;

    protected override void _OnOpen(params object[] obj)
    {      
        // Exactly one argument means a fresh result message; it is stored with an "as" cast.
        if (obj != null && obj.Length == 1)
        {
            redPacketData = obj[0] as GC_Rob_ChargeFee_Msg;
        }
        else
        {
            // 感谢红包点击返回之后设置
            foreach (ChargeFeeRewardBean redBean in redPacketData.chargeFeeRewardList)
            {
                if (redBean.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
                {
                    redBean.clickBest = 1;
                    // Only the first matching entry is marked.
                    break;
                }
            }
        }
        SetSendRoleData();
    }

    private void SetSendRoleData()
    {
        lblRoleName.text = SystemDataCenter.curPickingRedInfo.name;
        imgRoleHead.SetImage(SystemDataCenter.curPickingRedInfo.image);
        vipCtrl.SetVIP(SystemDataCenter.curPickingRedInfo.vip);

        Vector3 pos = lblRoleName.transform.localPosition;
        // The badge offset here is 35 units, wider than in the other red packet views.
        pos.x += lblRoleName.width + 35;
        vipCtrl.transform.localPosition = pos;

        // A robCostTime of 0 shows the remaining-count text. Otherwise the elapsed milliseconds
        // are divided as integers into seconds, so 65400 becomes 65.
        if (redPacketData.robCostTime == 0)
        {
            lblResourceDes.text = string.Format(StormLocalization.Get("RedPacket_RobOverHave"), redPacketData.chargeFeeCount, redPacketData.robCount);
        }
        else
        {
            lblResourceDes.text = string.Format(StormLocalization.Get("RedPacket_RobOverInfo"), redPacketData.chargeFeeCount, MUtils.GetTimeString(redPacketData.robCostTime / 1000));
        }
        gridRedPacket.SetInfoList<ChargeFeeRewardBean>(redPacketData.chargeFeeRewardList, prefabRedPacket);

        // Cleared first, so a player with no entry in the list sees no amount and no icon.
        lblResourceNum.text = string.Empty;
        imgResource.HideImage();
        foreach (ChargeFeeRewardBean bean in redPacketData.chargeFeeRewardList)
        {
            // The loop does not break, so if several entries match, the last one wins.
            if (bean.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                CommonItemInfoBundle cib = MaterialOriginPanel.GetCommonItemInfo(bean.itemType, bean.itemId);
                lblResourceNum.text = bean.itemNum.ToString();
                imgResource.SetImage(cib.iconID);
            }
        }
    }

    /// <summary>
    /// 点击界面区域
    /// </summary>
    private void OnClick()
    {
        CloseClick();
    }
}
