/*
 * Shows the first-recharge gift and either a recharge button or a claim button, chosen from the
 * server's chargeFirst state. Opening the panel subscribes UpdateFirstRechargeInfo to
 * FIRST_RECHARGE_DATA and draws once. Closing it removes the same callback, so the two calls must
 * stay paired. The recharge button leads to the recharge panel, and the claim button sends
 * CG_Charge_First_Draw.
 */
using UnityEngine;
using FengBao_StaticData;

public class UIFirstRechargePanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardGrid;
    public UIButton btnRecharge;
    public UIButton btnGetGiftBag;

    protected override void _OnOpen(params object[] obj)
    {
        RequestDataFromDataCenter(true);
        UpdateFirstRechargeInfo();
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.FIRST_RECHARGE_DATA, UpdateFirstRechargeInfo);
        }
    }

    public void UpdateFirstRechargeInfo(params object[] paras)
    {
        // This flag acts once: the into-bag animation plays and the flag is cleared, so later
        // refreshes do not replay it.
        if (ChargeDataCenter.canPlayFirstRechargeReward)
        {
            awardGrid.PlayItemIntoBagAnimation();
            ChargeDataCenter.canPlayFirstRechargeReward = false;
        }

        // The const table gives the item ID, and the gift contents are found through that item's
        // useID.
        int rewardId = StaticDataCenter.GetConstVO().firstRecharge;
        ItemTemplateVO itemVO = StaticDataCenter.GetItemTemplateVO(rewardId);
        if (itemVO != null)
        {
            giftTemplateVO templateVO = giftTemplateVODataCenter.GetTemplateVO(itemVO.useID, true);
            awardGrid.ShowGiftItem(templateVO);
        }

        var data = ChargeDataCenter.GetFirstRechargeInfo();
        if (data != null)
        {
            // The first-recharge state (1 not charged, 2 gift not taken, 3 taken) less one matches the
            // EmMonthCardStatus values. After claiming, the recharge button returns and no claim
            // button shows.
            switch (data.chargeFirst - 1)
            {
                case (int)EmMonthCardStatus.NOT_BUY:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
                case (int)EmMonthCardStatus.NOT_GET:
                    btnRecharge.gameObject.SetActive(false);
                    btnGetGiftBag.gameObject.SetActive(true);
                    break;
                case (int)EmMonthCardStatus.ALREADY_GET:
                    btnRecharge.gameObject.SetActive(true);
                    btnGetGiftBag.gameObject.SetActive(false);
                    break;
            }
        }
    }

    public void OnGotoRechargePanelClick()
    {
        // The panel closes before the function check, so a locked Charge function still closes it
        // and then shows the unlock notice.
        CloseClick();

        if (!RoleDataCenter.IsFunctionOpened((int)EmNewFunctionType.Charge))
        {
            NewFunctionTemplateVO newFuncVo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmNewFunctionType.Charge);
            MUtils.ShowNotice(StormLocalization.Get(newFuncVo.clickTips));
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
    }

    public void OnGetGiftBagClick()
    {
        ChargeCGMessage.CG_Charge_First_Draw(true);
    }
}
