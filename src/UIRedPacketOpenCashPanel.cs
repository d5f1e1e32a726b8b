/*
 * A panel that shows one cash red packet, either a charge packet or a level packet. _OnOpen
 * expects the type in obj[0] and the message in obj[1], and publishes the panel through the static
 * instance until close. UpdateData records the type, casts the message to the matching class and
 * fills the widgets for that kind. CopyAndGoToWeChat later reads the same stored type and message
 * to pick the code to copy.
 */
using UnityEngine;
using System;

public class UIRedPacketOpenCashPanel : UIPanelCtrlBase
{
    public UIImageCtrl iconImage;               ///< 头像图片
    public UILabel cashCDKey;                   ///< 兑换CDK文字显示
    public UILabel ownName;
    public UIVIPCtrl ownVip;
    public UILabel levelRedPacketCount;         ///< 等级红包允许的领取数量显示
    public UICirculationRollingList rollList;   ///< 等级红包长条滚动列表
    public GameObject goLevelLimitTip;          ///< 等级红包领取数量已满文字提示
    public GameObject goCDKGroup;               ///< 等级红包CDK编码显示组，CDK数据为空时需要额外隐藏
    private CashRedPacketType curRedPacketType; ///< 当前红包类型
    private GC_FeeRmb_Info_Msg chargeRedPacketMsg; ///< 充值红包数据存储结构
    private GC_FeeLv_Info_Msg levelRedPacketMsg;   ///< 等级红包数据存储结构

    /// <summary>
    /// Set on open and cleared on close, so it refers only to the most recently opened panel.
    /// </summary>
    public static UIRedPacketOpenCashPanel instance;

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        base._OnOpen(obj);
        //obj 第0个参数为红包类型 第1个参数为红包数据
        if (obj.Length > 1)
        {
            // With fewer than two arguments, nothing is displayed and only an error is logged.
            UpdateData((CashRedPacketType)obj[0], obj[1]);
        }
        else 
        {
            Debug.LogError("obj length is wrong");
        }
    }

    protected override void _OnClose()
    {
        instance = null;
    }

    public void UpdateData(CashRedPacketType type, System.Object obj) 
    {
        curRedPacketType = type;
        // A type other than these two leaves the stored messages and widgets unchanged.
        switch(curRedPacketType)
        {
            case CashRedPacketType.chargeRedPacket:
                // A direct cast, so a message of the wrong class throws InvalidCastException.
                chargeRedPacketMsg = (GC_FeeRmb_Info_Msg)obj;
                SetChargeRedPacketData();
                break;

            case CashRedPacketType.LevelRedPacket:
                levelRedPacketMsg = (GC_FeeLv_Info_Msg)obj;
                SetLevelRedPacketData();
                break;          
        } 
    }

    /// <summary>
    /// 设置充值红包显示数据
    /// </summary>
    private void SetChargeRedPacketData()
    {
        iconImage.SetImage(chargeRedPacketMsg.headIcon);
        ownName.text = chargeRedPacketMsg.roleName;
        cashCDKey.text = chargeRedPacketMsg.feeCode;
        ownVip.SetVIP(chargeRedPacketMsg.vipLv);
    }

    /// <summary>
    /// 设置等级红包显示数据
    /// </summary>
    private void SetLevelRedPacketData()
    {
        // The value is true when feeCode has text. In that case the CDK group shows and the limit
        // tip hides; a null or empty code shows the tip instead.
        bool isCDKeyEmpty = !string.IsNullOrEmpty(levelRedPacketMsg.feeCode);
        // Both objects are optional, so each is null-checked before toggling.
        if (goCDKGroup != null)
        {
            goCDKGroup.SetActive(isCDKeyEmpty);
        }
        if (goLevelLimitTip != null)
        {
            goLevelLimitTip.SetActive(!isCDKeyEmpty);
        }

        cashCDKey.text = levelRedPacketMsg.feeCode;
        levelRedPacketCount.text = levelRedPacketMsg.feeRoleNum.ToString();
        if (rollList != null)
        {
            // The entry count is passed with the list so the rolling list knows how many rows to
            // cycle through.
            rollList.SetList(levelRedPacketMsg.roleFeeLvList.Count, levelRedPacketMsg.roleFeeLvList);
        }
    }

    /// <summary>
    /// 点击界面
    /// </summary>
    private void OnClick()
    {
        CloseClick();
    }

    public void CopyAndGoToWeChat()
    {
        // Stays empty when the stored type matches neither case.
        string cachText = string.Empty;
        switch (curRedPacketType)
        {
            case CashRedPacketType.chargeRedPacket:
                cachText = chargeRedPacketMsg.feeCode;
                break;
            case CashRedPacketType.LevelRedPacket:
                cachText = levelRedPacketMsg.feeCode;
                break;
        }
        // The code is copied to the clipboard first, then the confirmation tip appears, then
        // WeChat opens.
        AndroidIntraction.CopyText(cachText);
        UIPopTipsManager.PopText(StormLocalization.Get("RoleDetail_button_CopyUID_OK"));
        AndroidIntraction.OpenWeiXin();
    }
}
