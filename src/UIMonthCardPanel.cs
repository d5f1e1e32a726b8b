/*
 * Fills two fixed card slots from the charge templates. While the panel is open, UpdateMonthCard
 * runs on every MONTH_CARD_DATA update. It gives the first template with isMonthCard above 0 to
 * monthcardCtrl25 and the second to monthcardCtrl50, and ignores any further card templates.
 */
using System.Collections.Generic;
using FengBao_StaticData;
public class UIMonthCardPanel : UIPanelCtrlBase
{
    public MonthCardItemCtrl monthcardCtrl25;
    public MonthCardItemCtrl monthcardCtrl50;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.MONTH_CARD_DATA, UpdateMonthCard, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.MONTH_CARD_DATA, UpdateMonthCard);
        }
    }

    public void UpdateMonthCard(params object[] paras)
    {
        var temInfo = ChargeDataCenter.GetMonthCardInfo();
        bool isGet25 = false;
        bool isGet50 = false;
        List<ChargeTemplateVO> dataList = ChargeDataCenter.GetChargeStatusTempData();
        foreach (var chargeTemplateVO in dataList)
        {
            //月卡
            if (chargeTemplateVO.isMonthCard > 0)
            {
                if (!isGet25)
                {
                    // The slot is set with null first, so it still receives its template when no
                    // server record's rechargeId matches statusID. A match overwrites it with the
                    // record.
                    this.monthcardCtrl25.SetInfo(chargeTemplateVO, null);
                    foreach (var monthCardInfo in temInfo)
                    {
                        if (monthCardInfo.rechargeId == chargeTemplateVO.statusID)
                        {
                            this.monthcardCtrl25.SetInfo(chargeTemplateVO, monthCardInfo);
                            break;
                        }
                    }
                    isGet25 = true;
                }
                else if (!isGet50)
                {
                    this.monthcardCtrl50.SetInfo(chargeTemplateVO, null);
                    foreach (var monthCardInfo in temInfo)
                    {
                        if (monthCardInfo.rechargeId == chargeTemplateVO.statusID)
                        {
                            this.monthcardCtrl50.SetInfo(chargeTemplateVO, monthCardInfo);
                            break;
                        }
                    }
                    isGet50 = true;
                }
            }
        }
    }
}
