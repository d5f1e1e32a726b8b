/*
 * Panel that lets the player choose how many times to run one activity exchange, then sends the
 * request. _OnOpen expects exactly an ActivityList and an ExchangeActivityItemBean. It fills the
 * labels from the first reward and the first cost entry and sets the starting count. The add and
 * reduce buttons move sellNum within its limits and recompute the total cost shown. Confirm checks
 * the cost item, then sends the request with the chosen count.
 */
using UnityEngine;

public class UIOperationActivityMulExchange : UIPanelCtrlBase
{
    private const int MaxCount = 100;
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;

    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel promptLabel;

    private int sellNum;

    private ActivityList activiyData;
    private ExchangeActivityItemBean exchangeData;
    private int price;
    private RewardData costData;
    private RewardData sellData;
    private bool isLimit;
    private int maxCanBuyNum;


    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length != 2)
        {
            return;
        }
        activiyData = (ActivityList)obj[0];
        exchangeData = (ExchangeActivityItemBean)obj[1];

        if (activiyData == null || exchangeData == null)
        {
            return;
        }
        // Remaining exchanges, capped at MaxCount. For example, 5 allowed with 2 used gives 3, and
        // 500 allowed with 0 used gives 100.
        maxCanBuyNum = exchangeData.canExchangeTimes - exchangeData.getExchangeTimes;
        maxCanBuyNum = maxCanBuyNum > MaxCount ? MaxCount : maxCanBuyNum ;
        sellData = exchangeData.itemRewardList[0];
        costData = exchangeData.afterConsumeList[0];
        // The owned count is displayed first. Then the bundle's ownCount is overwritten with the
        // reward amount, so the icon shows what one exchange gives.
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(sellData.rewardKind, sellData.rewardId, true);
        ownNum.text = info.ownCount.ToString();
        info.ownCount = sellData.rewardCount;
        iconCtrl.SetInfoWithJudge(info);
        iconCtrl.showTipsOnClick = true;
        nameLabel.text = string.Format("{0}{1}[-]",MUtils.GetItemQualityColor(info.grade) ,info.myName);

        costImage.SetImage(ShopUtil.GetCostImageId(costData.rewardKind));
        // More than 9999 allowed exchanges counts as unlimited. With isLimit false, addSellNum can
        // go past maxCanBuyNum.
        if (exchangeData.canExchangeTimes > 9999)
        {
            isLimit = false;
            promptLabel.text = StormLocalization.Get("Operation_activity_ecchange_limit");
        }
        else
        {
            isLimit = true;
            // resetType 0 shows both the remaining and the total count. Any other value shows only
            // the remaining count.
            if (exchangeData.resetType == 0)
            {
                promptLabel.text = string.Format(StormLocalization.Get("OperationActivityPeriodExchangeNum"), exchangeData.canExchangeTimes - exchangeData.getExchangeTimes, exchangeData.canExchangeTimes);
            }
            else
            {
                promptLabel.text = string.Format(StormLocalization.Get("OperationActivityExchangeNum"), exchangeData.canExchangeTimes - exchangeData.getExchangeTimes);  
            }
        }

        // Starting from 0 and adding 1 gives 1, or maxCanBuyNum when the exchange is limited and
        // that value is lower.
        sellNum = 0;
        addSellNum(1);
    }

    private void addSellNum(int add)
    {
        // The cap applies only when limited. For example, at 95 with a cap of 100, adding 10 sets
        // the count to 100.
        if (sellNum + add > maxCanBuyNum && isLimit)
        {
            sellNum = maxCanBuyNum;    
        }
        else
        {
            sellNum = sellNum + add;
        }
       
        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }

    private void reduceSellNum(int reduce)
    {
        // The count never drops below 1 here. For example, 7 minus 10 gives 1.
        if (sellNum - reduce < 1)
        {
            sellNum = 1;
        }
        else
        {
            sellNum = sellNum - reduce;
        }

        numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();

    }

    private int GetPrice(int num)
    {
        // Total cost is the unit cost times the count, so 20 per exchange times 3 gives 60.
        return costData.rewardCount*num;
    }

    public void OnAddClick()
    {
        addSellNum(1);
    }

    public void OnReduceClick()
    {
        reduceSellNum(1);
    }

    public void OnAddTenClick()
    {
        addSellNum(10);
    }

    public void OnReduceTenClick()
    {
        reduceSellNum(10);
    }

    private void OnClick()
    {
        CloseClick();
    }

    public void OnConfirmClick()
    {
        CommonItemInfoBundle costInfo = MaterialOriginPanel.GetCommonItemInfo(costData.rewardKind, costData.rewardId, true);
        // The owned amount is compared with the cost of one exchange. When it is short, the
        // material source panel opens for the cost item and no request is sent.
        if (costInfo.ownCount < costData.rewardCount)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel",costData.rewardId,  (EItemType)costData.rewardKind);
            return;
        }

        // The request carries the activity id, the exchange item id and the chosen count.
        ActivityCGMessage.CG_Get_ActivityReward(activiyData.activityId, exchangeData.itemId, sellNum, true);
        CloseClick();
    }

}
