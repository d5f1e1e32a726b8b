/*
 * Tracks recharge orders from order creation on the server through to payment confirmation.
 * Recharge asks the login server for an order number, queues it in orderNumLst and hands it to the
 * platform SDK. When a purchase succeeds, OnBuySuccess takes the oldest queued number and AddOrder
 * registers it in three dictionaries keyed by that number. Update then polls the server with
 * CG_Check_Charge_Status while orders are pending; UpdateOrderStatus drops orders that reach
 * status 1, and UpdateSendTimes drops orders polled 20 times. The singleton is assigned in Awake,
 * so GetInstance returns null before that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class RechargeManager : MonoBehaviour
{
	/// <summary>
	/// Seconds between status polls; Update compares against the literal 0.5f rather than this
	/// constant.
	/// </summary>
	private const float CHECK_ORDER_STATUS_INTERVAL = 0.5f;

	/// <summary>
	/// Poll count at which an unconfirmed order is abandoned. At one poll per 0.5 s that is at
	/// least about 10 s; UpdateSendTimes uses the literal 20.
	/// </summary>
	private const int RESEND_ORDER_TIMES_INTERVAL = 20;

	/// <summary>
	/// FIFO of order numbers created by Recharge that are waiting for a purchase result. It is
	/// created lazily, so it can be null until the first order.
	/// </summary>
	public LinkedList<int> orderNumLst;

	private static RechargeManager instance;

	/// <summary>
	/// Number of status polls sent so far for each pending order.
	/// </summary>
	private Dictionary<long, int> orderSendTimesDic;

	/// <summary>
	/// ordersDic, chargeNoDic and orderSendTimesDic always gain and lose the same keys together;
	/// polling needs both ordersDic and chargeNoDic to be non-empty.
	/// </summary>
	private Dictionary<long, ChargeStateInfo> ordersDic;

	private Dictionary<long, ChargeNoInfo> chargeNoDic;

	private float curTime;

	public static RechargeManager GetInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
		orderSendTimesDic = new Dictionary<long, int>();
		ordersDic = new Dictionary<long, ChargeStateInfo>();
		chargeNoDic = new Dictionary<long, ChargeNoInfo>();
	}

	/// <summary>
	/// curTime is reset only inside CheckChargesStatus when orders exist. With nothing pending, it
	/// keeps growing and the check runs every frame, returning immediately.
	/// </summary>
	private void Update()
	{
		curTime += Time.deltaTime;
		if (curTime >= 0.5f)
		{
			CheckChargesStatus();
		}
	}

	private void CheckChargesStatus()
	{
		if (ordersDic != null && chargeNoDic != null && ordersDic.Count > 0 && chargeNoDic.Count > 0)
		{
			curTime = 0f;
			List<ChargeNoInfo> list = new List<ChargeNoInfo>();
			list.AddRange(chargeNoDic.Values);
			// Sends every pending order number in one message; the replies come back through
			// UpdateOrderStatus.
			ChargeCGMessage.CG_Check_Charge_Status(list);
			UpdateSendTimes();
		}
	}

	/// <summary>
	/// Moves the oldest queued order number into polling, or does nothing when the queue is null or
	/// empty.
	/// </summary>
	private void OnVerifyingUpdate(string result)
	{
		TDDebug.LogXcode("OnVerifyingUpdate:" + result);
		if (GetInstance().orderNumLst != null && GetInstance().orderNumLst.Count > 0)
		{
			int value = GetInstance().orderNumLst.First.Value;
			GetInstance().orderNumLst.RemoveFirst();
			AddOrder(value);
		}
	}

	/// <summary>
	/// First increments each pending order's counter, then collects the keys at 20 into a separate
	/// list, because removing from a Dictionary while enumerating it throws
	/// InvalidOperationException. Example: AddOrder starts a counter at 0 and its immediate poll
	/// raises it to 1; after 19 more polls, roughly 0.5 s apart, the order is removed from all
	/// three dictionaries.
	/// </summary>
	private void UpdateSendTimes()
	{
		List<long> list = new List<long>();
		foreach (long key in chargeNoDic.Keys)
		{
			orderSendTimesDic[key]++;
		}
		foreach (long key2 in orderSendTimesDic.Keys)
		{
			if (orderSendTimesDic[key2] >= 20)
			{
				list.Add(key2);
			}
		}
		foreach (long item in list)
		{
			orderSendTimesDic.Remove(item);
			ordersDic.Remove(item);
			chargeNoDic.Remove(item);
		}
	}

	/// <summary>
	/// An order is removed only if it is present in both dictionaries and its status is 1; any
	/// other status keeps it in polling.
	/// </summary>
	public void UpdateOrderStatus(List<ChargeStateInfo> ods)
	{
		foreach (ChargeStateInfo od in ods)
		{
			if (ordersDic.ContainsKey(od.chargeNo) && chargeNoDic.ContainsKey(od.chargeNo) && od.status == 1)
			{
				ordersDic.Remove(od.chargeNo);
				chargeNoDic.Remove(od.chargeNo);
				orderSendTimesDic.Remove(od.chargeNo);
			}
		}
	}

	/// <summary>
	/// Requests fresh charge info and moves the oldest queued order into polling. When
	/// LoginManager.isYKLogin is set, it also opens the GuestBindNoticeInGame panel.
	/// </summary>
	public void OnBuySuccess(string result)
	{
		TDDebug.LogXcode("OnBuySuccess:" + result);
		ChargeCGMessage.CG_Charge_Info();
		TDDebug.LogXcode("OnVerifyingUpdate:" + result);
		if (GetInstance().orderNumLst != null && GetInstance().orderNumLst.Count > 0)
		{
			int value = GetInstance().orderNumLst.First.Value;
			GetInstance().orderNumLst.RemoveFirst();
			AddOrder(value);
		}
		if (LoginManager.isYKLogin)
		{
			UIPanelManagerGlobal.instance.OpenPanel("Global/GuestBindNoticeInGame");
		}
	}

	/// <summary>
	/// Dictionary.Add throws ArgumentException if the order is already pending. An int from
	/// orderNumLst widens to long here. The method polls once straight away instead of waiting for
	/// Update.
	/// </summary>
	public void AddOrder(long order)
	{
		ChargeStateInfo chargeStateInfo = new ChargeStateInfo();
		chargeStateInfo.chargeNo = order;
		chargeStateInfo.status = 0;
		ordersDic.Add(order, chargeStateInfo);
		ChargeNoInfo chargeNoInfo = new ChargeNoInfo();
		chargeNoInfo.chargeNo = order;
		chargeNoDic.Add(order, chargeNoInfo);
		orderSendTimesDic.Add(order, 0);
		CheckChargesStatus();
	}

	/// <summary>
	/// Starts the order coroutine only when a platform controller exists or platformType is 8;
	/// platformType 8 later takes the AppStoreGameSDK branch.
	/// </summary>
	public void SDKRecharge(ChargeTemplateVO chargeTemp)
	{
		if (PlatformManager.GetInstance().GetCurrentPlatformController() != null || Main.platformType == 8)
		{
			StartCoroutine(Recharge(chargeTemp));
		}
	}

	public IEnumerator Recharge(ChargeTemplateVO chargeTemp)
	{
		// Passed to ShowForceInputPanel as its last argument: 3 for platformType 24 and 0
		// otherwise. platformType 8 also leaves sdkUin empty.
		float closeforcure = 0f;
		string sdkUin;
		if (Main.platformType == 8)
		{
			sdkUin = string.Empty;
		}
		else
		{
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			sdkUin = currentPlatformController.UIN;
			if (Main.platformType == 24)
			{
				closeforcure = 3f;
			}
		}
		ForceInputCtrl.ShowForceInputPanel(isShow: true, StormLocalization.Get("Call_Platform_Charge"), isrecharge: false, closeforcure);
		string passportId = LoginManager.GetInstance().userID;
		string humanId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		string productId = chargeTemp.appstoreType;
		string appId = DownloadManager.AppId;
		string serverId = LoginManager.GetEffectServerInfo().serverID.ToString();
		// The 16-character MD5 covers passportId, humanId, sdkUin, productId, appId and serverId
		// concatenated in that order with a fixed suffix, then uppercased. The server must build
		// the same string for the request to validate. The query values below are appended without
		// URL encoding.
		string md5Str = MUtils.Get16Md5Str(passportId + humanId + sdkUin + productId + appId + serverId + "YOUR_SIGN_KEY").ToUpper();
		System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
		stringBuilder.Append(DownloadManager.loginServerInfo);
		stringBuilder.Append("chargeOrderServlet.py");
		stringBuilder.Append("?");
		stringBuilder.AppendFormat("{0}={1}&", "passportId", passportId);
		stringBuilder.AppendFormat("{0}={1}&", "humanId", humanId);
		stringBuilder.AppendFormat("{0}={1}&", "sdkUin", sdkUin);
		stringBuilder.AppendFormat("{0}={1}&", "productId", productId);
		stringBuilder.AppendFormat("{0}={1}&", "appId", DownloadManager.AppId);
		stringBuilder.AppendFormat("{0}={1}&", "serverId", serverId);
		stringBuilder.AppendFormat("{0}={1}&", "gameCode", "3");
		stringBuilder.AppendFormat("{0}={1}", "safeMd5", md5Str);
		Debug.Log("Pay Request:" + stringBuilder.ToString());
		WWW www = new WWW(stringBuilder.ToString());
		// Suspends the coroutine until the HTTP response or an error arrives.
		yield return www;
		if (!string.IsNullOrEmpty(www.error))
		{
			Debug.LogError("request pay order error,error is:" + www.error);
			ForceInputCtrl.ShowForceInputPanel();
			yield break;
		}
		Debug.Log("request pay order ok:" + www.text);
		// The reply is split on '&': field 0 is the numeric return code and field 1 the order
		// number. int.Parse throws FormatException if either is not numeric.
		string[] returns = www.text.Split('&');
		EmPayOrderReturnCode emPayOrderReturnCode = (EmPayOrderReturnCode)(int.Parse(returns[0]));
		if (emPayOrderReturnCode != EmPayOrderReturnCode.CHARGEORDER_SUCC)
		{
			ForceInputCtrl.ShowForceInputPanel();
			MUtils.ShowNotice(StormLocalization.Get(((EmPayOrderReturnCode)(int.Parse(returns[0]))).ToString()));
			yield break;
		}
		string text = returns[1];
		ReyunUtil.StartPayment(text, chargeTemp.chargeRmb);
		if (orderNumLst == null)
		{
			orderNumLst = new LinkedList<int>();
		}
		// The order number is parsed as int, so it must fit the int range before AddOrder later
		// widens it to long.
		orderNumLst.AddLast(int.Parse(text));
		if (Main.platformType == 8)
		{
			AppStoreGameSDK.GetInstance().SDKBuyProduct(text, chargeTemp.chargeRmb.ToString(), chargeTemp.appstoreType);
			yield break;
		}
		// The cast truncates any fractional part of chargeRmb, for example 6.5 becomes 6.
		int rmbOrYuanBao = (int)chargeTemp.chargeRmb;
		PlatformManager.GetInstance().GetCurrentPlatformController().pxPlatformPayRMB(rmbOrYuanBao, text, StormLocalization.Get(chargeTemp.nameLangId), RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString(), LoginManager.GetEffectServerInfo().serverID, productId, chargeTemp.awardNum, chargeTemp.isMonthCard);
	}
}
