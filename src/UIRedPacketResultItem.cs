/*
 * A grid row for one reward entry of a grabbed red packet. It shows the claimant, the grab time,
 * the item received and the best-luck mark. The thanks button and its greyed twin appear only on
 * the row of the local player. Clicking thanks sends a randomly chosen thanks text for the current
 * packet.
 */
using System;
using UnityEngine;

public class UIRedPacketResultItem : UISuperGridItemCtrl
{
    public UILabel lblRoleName;                     // 用户名
    public UIVIPCtrl vipCtrl;                       // 用户的VIP等级
    public UIImageCtrl imgRoleHead;                 // 用户头像
    public UILabel lblGetTime;                      // 红包领取时间
    public UILabel lblGetResourceNum;               // 获得资源数量
    public UIImageCtrl imgGetResource;              // 获得资源图标
    public GameObject objBest;                      // 手气王标志
    public GameObject objThanks;                    // 感谢红包按钮(红包被别人感谢后取消)
    public GameObject objThanksGray;                // 置灰感谢红包按钮(感谢过后)

    [HideInInspector]
    public ChargeFeeRewardBean redpacketData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // An "as" cast from the grid item data.
        redpacketData = data.mDataBase as ChargeFeeRewardBean;
        SetData();
    }

    private void SetData()
    {
        lblRoleName.text = redpacketData.roleName;
        imgRoleHead.SetImage(redpacketData.headIcon);
        vipCtrl.SetVIP(redpacketData.vipLv);

        Vector3 pos = lblRoleName.transform.localPosition;
        // Places the VIP badge 3 units past the name label's width.
        pos.x += lblRoleName.width + 3;
        vipCtrl.transform.localPosition = pos;

        lblGetTime.text = MUtils.GetTime(redpacketData.robTime);

        CommonItemInfoBundle cib = MaterialOriginPanel.GetCommonItemInfo(redpacketData.itemType, redpacketData.itemId);
        lblGetResourceNum.text = redpacketData.itemNum.ToString();
        imgGetResource.SetImage(cib.iconID);

        // robBest 1 marks the luckiest claimant.
        objBest.gameObject.SetActive(redpacketData.robBest == 1);

        // On the player's own row, clickBest 0 shows the active button and clickBest 1 shows the
        // grey one. On other rows both stay hidden.
        objThanks.gameObject.SetActive(redpacketData.clickBest == 0 && redpacketData.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        objThanksGray.gameObject.SetActive(redpacketData.clickBest == 1 && redpacketData.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
    }

    /// <summary>
    /// 点击感谢按钮触发事件
    /// </summary>
    public void OnThanksBtnClicked()
    {
        // Random.Range on ints excludes the maximum, so an array of 5 templates yields ids 1 to 5,
        // matching 1-based template ids.
        int randomIndex = UnityEngine.Random.Range(1, ThanksTemplateVODataCenter.instance.array.Length + 1);
        // The localized thanks text is sent with the giftKey of the packet being viewed.
        ChargefeeCGMessage.CG_Click_Best_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, StormLocalization.Get(ThanksTemplateVODataCenter.GetTemplateVO(randomIndex).thanksDes));        
    }

}
