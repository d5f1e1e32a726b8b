/*
 * Shows the recharge red-packet panel. Opening hides all day items, registers a callback for the
 * gift data and sends the request. The callback sorts the days, shows the description and
 * countdown, enables one item per day, and marks the days up to the current day as claimable with
 * their diamond amounts. It also totals all diamonds. Closing removes the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRedPacket_backmoney : UIPanelCtrlBase
{
	/// <summary>
	/// 滑动控件
	/// </summary>
	public UIScrollView scrollview;
	/// <summary>
	/// 排列控件
	/// </summary>
	public UIGrid grid;
	/// <summary>
	/// 当前可领取红包的倒计时
	/// </summary>
	public UICountDownTimer timeLabel;
	/// <summary>
	/// 除去当前可领取的红包剩余的倒计时天数
	/// </summary>
	public UILabel leftTimeLabel;
	/// <summary>
	/// 界面描述信息
	/// </summary>
	public UILabel tipsLabel;
	/// <summary>
	/// 第几天注册,暂时不用了，数据占为0
	/// </summary>
	public UILabel currentdayLabel;
	/// <summary>
	/// 可领取的元宝总数
	/// </summary>
	public UILabel rewardLabel;

	/// <summary>
	/// 当前的充值天数
	/// </summary>
	private int currentDayNum;
	/// <summary>
	/// 可领取红包的List
	/// </summary>
	public List<SingleDayPacket> AlldayList = new List<SingleDayPacket>();

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

		for(int i = 0 ; i < AlldayList.Count; i++)
		{
			// Items stay hidden until the data arrives, because the callback decides how many are
			// shown.
			AlldayList[i].gameObject.SetActive(false);
		}

		//注册返回红包数据信息的Msg栈
		DynamicDataCenter.RequestData(EmDataType.GET_RECHARGE_GIFT_DATA_Msg, Get_recharge_gift_data_msg, true);
		//请求打开界面的CG协议
		ActivityCGMessage.CG_GET_RECHARGE_GIFT_DATA(true);
	}
	/// <summary>
	/// 接收返回的Msg栈数据
	/// </summary>
	/// <param name="paras"></param>
	private void Get_recharge_gift_data_msg(params object[] paras)
	{
		if (paras == null || paras.Length == 0)
			return;

		// The callback does nothing when no parameters arrive.
		GC_GET_RECHARGE_GIFT_DATA_Msg Msg = paras[0]as GC_GET_RECHARGE_GIFT_DATA_Msg ;
		//描述数据显示
		tipsLabel.text = StormLocalization.Get(Msg.desc);
		//按天数排序
		Msg.beanList.Sort(BeanSortByDay);
		//当前天数
		currentDayNum = Msg.afterDay;

		// lastTime is multiplied by 1000 before StartCountDown, and ShowTimeLabel treats the time
		// it receives as milliseconds. TimeOver is passed by name together with this panel's
		// GameObject.
		if(Msg.lastTime > 0)
		{
			timeLabel.gameObject.SetActive(true);
			//当有剩余领取时间的时候，设置倒计时
			timeLabel.StartCountDown(Msg.lastTime*1000, base.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
			//设置倒计时的的方法
			timeLabel.SetShowTimeFunc(ShowTimeLabel);
		}
		else
		{
			// Without remaining time the countdown is hidden and the label shows zero days and
			// 00:00:00.
			timeLabel.gameObject.SetActive(false);
			//当没有可领取的红包的时候，倒计时设置为0
			leftTimeLabel.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}",0,0,0,0,StormLocalization.Get("Id_General_Day"));
		}

		//设置当前的注册天数显示
		currentdayLabel.text = string.Format(StormLocalization.Get("SignIn_XthDay"),StormLocalization.Get("Id_General_" + currentDayNum));

		// The day label above is formatted before this step, so it still shows the unchanged value
		// when currentDayNum is 0.
		if(currentDayNum == 0)
		{
			currentDayNum = 1;
		}

		for(int i = 0; i < AlldayList.Count; i++)
		{
			SingleDayPacket singPacket = AlldayList[i];
			if(i < Msg.day)
			{
				singPacket.gameObject.SetActive(true);
				// Items whose index is below currentDayNum use the claimable view and start at
				// "0".
				singPacket.SetNormalView(i < currentDayNum);
			}
			else
			{
				singPacket.gameObject.SetActive(false);
			}
		}

		int moneyCount = 0;
		foreach(RechargeGiftbean bean in Msg.beanList)
		{
			if(bean.day <= currentDayNum)
			{
				// Example: with currentDayNum 2 and beans for days 1 to 3 worth 10, 20 and 30,
				// items 0 and 1 show 10 and 20, item 2 keeps "0", and the total label shows 60.
				AlldayList[bean.day - 1].SetSpecialView(bean.diamond);
			}
			moneyCount += bean.diamond;	
		}
		//显示可领取的元宝数
		rewardLabel.text = moneyCount.ToString();

		//重新定位
		scrollview.ResetPosition();
		// The scroll view and the grid are repositioned after the item visibility changes.
		grid.Reposition();
	}

	/// <summary>
	/// 设置除了可领取的红包天数以外的剩余天数倒计时
	/// </summary>
	/// <param name="time">剩余领取时间</param>
	/// <param name="timeLabel">倒计时的Label</param>
	public void ShowTimeLabel(long time, UILabel timeLabel)
	{
		// Example: 90,061,000 ms gives 1 day and 01:01:01.
		long day = time / 1000 / 3600 /24 ;
		long hour = time / 1000 /3600 %24;
		long min = time / 1000 %3600/60;
		long sec = time /1000 %60;
		leftTimeLabel.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}",day,hour,min,sec,StormLocalization.Get("Id_General_Day"));
	}

	/// <summary>
	/// 根据天数排序
	/// </summary>
	/// <param name="x">第一个对象</param>
	/// <param name="y">子项对象</param>
	/// <returns>之间相差的天数</returns>
	private int BeanSortByDay(RechargeGiftbean x, RechargeGiftbean y)
	{
		// The sort is ascending by day.
		return x.day - y.day;
	}

	/// <summary>
	/// 倒计时结束的方法
	/// </summary>
	private void TimeOver()
	{
		leftTimeLabel.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}",0,0,0,0,StormLocalization.Get("Id_General_Day"));
	}


	protected override void _OnClose()
	{
		// The callback is removed on close, so data that arrives later no longer updates this
		// panel.
		base._OnClose();
		//关闭的时候移除Msg栈数据绑定
		DynamicDataCenter.RemoveCallBack(EmDataType.GET_RECHARGE_GIFT_DATA_Msg, Get_recharge_gift_data_msg);
	}
}
