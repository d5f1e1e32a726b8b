/*
 * A panel offered before a red packet is opened. The sender's name, head and VIP come from
 * SystemDataCenter.curPickingRedInfo. The rob state comes from the message in obj[0]. Both buttons
 * send CG_Rob_ChargeFee with the same giftKey, mode 1 to open or mode 2 to view details, and then
 * close.
 */
using UnityEngine;

public class UIRedPacketOpenPanel : UIPanelCtrlBase
{
    public UILabel lblRoleName;                     // 用户名称
    public UIVIPCtrl vipCtrl;                       // 用户的VIP等级
    public UIImageCtrl imgRoleHead;                 // 用户头像
    public GameObject objAlreadyPickedOut;          // 已抢空提示
    public GameObject objCanPick;                   // 可领取提示

    [HideInInspector]
    public GC_Show_ChargeFee_Msg redPacketInfo;

    protected override void _OnOpen(params object[] obj)
    {
        // An "as" cast, so a message of another type leaves this null.
        redPacketInfo = obj[0] as GC_Show_ChargeFee_Msg;
        SetData();
    }

    private void SetData()
    {
        lblRoleName.text = SystemDataCenter.curPickingRedInfo.name;
        imgRoleHead.SetImage(SystemDataCenter.curPickingRedInfo.image);
        vipCtrl.SetVIP(SystemDataCenter.curPickingRedInfo.vip);

        Vector3 pos = lblRoleName.transform.localPosition;
        // Moves the VIP badge right by the label's width plus 3 units, so it follows names of any
        // length.
        pos.x += lblRoleName.width + 3;
        vipCtrl.transform.localPosition = pos;

        // State 0 shows the picked-out hint and state 1 shows the can-pick hint; any other value
        // hides both.
        objAlreadyPickedOut.SetActive(redPacketInfo.chargeFeeRobState == 0);
        objCanPick.SetActive(redPacketInfo.chargeFeeRobState == 1);
    }

    /// <summary>
    /// 打开红包按钮触发事件
    /// </summary>
    public void OnOpenRedPacketClicked()
    {
        // Mode 1 requests opening the packet.
        ChargefeeCGMessage.CG_Rob_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, 1);
        CloseClick();
    }

    /// <summary>
    /// 查看他人红包按钮触发事件
    /// </summary>
    public void OnViewRedPacketDetailClicked()
    {
        // Mode 2 requests only the details of someone else's packet.
        ChargefeeCGMessage.CG_Rob_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, 2);
        CloseClick();
    }

    private void OnClick()
    {
        CloseClick();
    }
}
