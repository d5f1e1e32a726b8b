/*
 * Shows an exchange activity. OnOpen checks that the first argument is activity data and closes
 * the view otherwise, then Init starts a countdown to the activity's end and fills the grid. Each
 * exchange item is wrapped with the shared activity list, and items with exchanges left are sorted
 * ahead of used-up ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOperationActivityTemplateExchange : UIOperationActivityTemplate
{
	public UISuperGrid conditionGrid;  
	public GameObject conditionPerfab;

	public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
	{
		base.OnOpen(parentPanel, obj);

		// A missing or wrong-typed first argument closes the view instead of showing it.
		if (obj == null || obj.Length == 0)
		{
			this.OnClose();
			return;
		}
		
		OperationActiviyData operaData = obj[0] as OperationActiviyData;
		
		if (operaData == null)
		{
			this.OnClose();
			return;
		}

        this.activityData = operaData;
		this.Init();
	}

	public override void OnClose()
	{
		base.OnClose();

		this.activityData = null;
	}

	public override void Init()
	{
		base.Init();

        // Remaining time is the end time minus the current server time; for example, an end of
        // 5000 and a server time of 4200 leaves 800.
        long lastTime = this.activityData.activityExchangeDetail.endTime - SystemDataCenter.GetServerTime();
        this.countDownTimer.StartCountDown(lastTime, this.gameObject, "endTimer", UICountDownTimer.TimerType.SystemTime);
        this.countDownTimer.SetShowTimeFunc(this.ShowTimeLabel);

		this.RefreshGrid();
	}

	private void RefreshGrid()
	{
        List<ExchangeActivityItemBean> exchangeActivityItemList = this.activityData.activityExchangeDetail.exchangeActivityItemList;

		List<OperationExchange> dataList = new List<OperationExchange>();

        foreach (ExchangeActivityItemBean eaib in exchangeActivityItemList)
		{
			OperationExchange oe = new OperationExchange();
			oe.exchangeActivityItemBean = eaib;
            oe.activityList = this.activityData.activityListData;
			dataList.Add(oe);
		}

        dataList.Sort(this.SortExchangeDataItem);
		
		// An empty list clears the grid rather than passing it an empty list.
		if (dataList.Count <= 0)
		{
			this.conditionGrid.ClearObjList();
		}
		else
		{
            this.conditionGrid.SetInfoList<OperationExchange>(dataList, conditionPerfab, false, true);
		}
	}

	private void endTimer()
	{
	}

    private int SortExchangeDataItem(OperationExchange left, OperationExchange right)
	{
        // An item counts as available while at least one exchange remains; for example, 3 allowed
        // and 2 used leaves 1.
        bool leftAvailable = (left.exchangeActivityItemBean.canExchangeTimes - left.exchangeActivityItemBean.getExchangeTimes) >= 1;
        bool rightAvailable = (right.exchangeActivityItemBean.canExchangeTimes - right.exchangeActivityItemBean.getExchangeTimes) >= 1;
        // Negating the comparison puts available items (true) before used-up ones; List.Sort is
        // not stable, so equal items may change order.
        return -leftAvailable.CompareTo(rightAvailable);
	}
}
