using UnityEngine;

/// <summary>
/// One offer of an exchange activity: the goods it gives, what it costs and the times left; its
/// button opens the dialog that exchanges a chosen count of it.
/// </summary>
public class UIOperationActivityExchangeItem : UISuperGridItemCtrl
{
    public AwardGridCtrl rewardGrid;
    public AwardGridCtrl costGrid;
    public UILabel timesLabel;
    public UIButton3 exchangeBtn;

    private OperationExchange exchangeData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        exchangeData = (OperationExchange)data.mDataBase;
        ExchangeActivityItemBean bean = exchangeData.exchangeActivityItemBean;
        rewardGrid.ShowAwards(bean.itemRewardList);
        costGrid.ShowAwards(bean.afterConsumeList);

        // The same prompts as the exchange dialog: a limit above 9999 counts as unlimited.
        int left = bean.canExchangeTimes - bean.getExchangeTimes;
        if (bean.canExchangeTimes > 9999)
        {
            timesLabel.text = StormLocalization.Get("Operation_activity_ecchange_limit");
        }
        else if (bean.resetType == 0)
        {
            timesLabel.text = string.Format(StormLocalization.Get("OperationActivityPeriodExchangeNum"), left, bean.canExchangeTimes);
        }
        else
        {
            timesLabel.text = string.Format(StormLocalization.Get("OperationActivityExchangeNum"), left);
        }
        exchangeBtn.isEnabled = left > 0;
    }

    public void OnExchangeClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/OperationActiviyMulBuy", exchangeData.activityList, exchangeData.exchangeActivityItemBean);
    }
}
