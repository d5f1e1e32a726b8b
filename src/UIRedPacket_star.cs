/*
 * Registers the data callback before sending the request, so the reply always finds a listener;
 * closing removes the callback. The reply sets the description, starts the remaining-time
 * countdown with ShowTimeLabel as its formatter, and fills the grid with the bags.
 */
using UnityEngine;

/// <summary>
/// 星级礼包：周活动的礼包列表，每个礼包从它的那天起可领取一次
/// </summary>
public class UIRedPacket_star : UIPanelCtrlBase
{
	/// <summary>
	/// 礼包列表
	/// </summary>
	public UISuperGrid grid;
	public GameObject prefabBagItem;
	/// <summary>
	/// 活动剩余时间的倒计时
	/// </summary>
	public UICountDownTimer timeLabel;
	/// <summary>
	/// 界面描述信息
	/// </summary>
	public UILabel tipsLabel;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

		//注册礼包数据信息的Msg栈
		DynamicDataCenter.RequestData(EmDataType.GET_STARGIFTBAG_DATA_Msg, Get_stargiftbag_data_msg);
		//请求打开界面的CG协议
		ActivityCGMessage.CG_GET_STARGIFTBAG_DATA(true);
	}

	/// <summary>
	/// 接收返回的礼包数据
	/// </summary>
	private void Get_stargiftbag_data_msg(params object[] paras)
	{
		// A reply without parameters is ignored and leaves the panel as it was.
		if (paras == null || paras.Length == 0)
			return;

		GC_GET_STARGIFTBAG_DATA_Msg Msg = paras[0] as GC_GET_STARGIFTBAG_DATA_Msg;
		tipsLabel.text = StormLocalization.Get(Msg.desc);
		// endTime is in seconds, the server time in milliseconds.
		timeLabel.StartCountDown(Msg.endTime * 1000L - SystemDataCenter.GetServerTime(), base.gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
		timeLabel.SetShowTimeFunc(ShowTimeLabel);
		grid.SetInfoList<StarGiftBagBean>(Msg.beanList, prefabBagItem);
	}

	/// <summary>
	/// 活动剩余时间：天 时:分:秒
	/// </summary>
	public void ShowTimeLabel(long time, UILabel label)
	{
		// Example: 90061000 ms is 90061 s. That gives day 1, hour 25 % 24 = 1, min 61 / 60 = 1 and
		// sec 1, shown as 1, the localized day word, then 01:01:01.
		long day = time / 1000 / 3600 / 24;
		long hour = time / 1000 / 3600 % 24;
		long min = time / 1000 % 3600 / 60;
		long sec = time / 1000 % 60;
		label.text = string.Format("{0}{4} {1:00}:{2:00}:{3:00}", day, hour, min, sec, StormLocalization.Get("Id_General_Day"));
	}

	/// <summary>
	/// 倒计时结束的方法
	/// </summary>
	private void TimeOver()
	{
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.GET_STARGIFTBAG_DATA_Msg, Get_stargiftbag_data_msg);
	}
}
