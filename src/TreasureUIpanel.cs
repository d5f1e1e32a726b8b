/*
 * Runs the main treasure-hunt screen. On open, UpdateTreasureInfo is subscribed to three data
 * types. Each call rebuilds the item data from the server lottery list, sorts it, fills the item
 * slots, and refreshes the refresh count, luck slider, lucky item icon and countdown. On close,
 * the subscriptions are removed and CD info is updated for each filled slot. Start assigns the
 * static Instance, which TreasureRewardPanel reads to choose its close action.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureUIpanel : UIPanelCtrlBase
{
	/// <summary>
	/// EnsureQuit compares the string stored under this key with today's server date in yyyyMMdd
	/// form to decide whether to warn before closing.
	/// </summary>
	private const string treasurePrefsKey = "TreasurePrefs";

#region Final property

	public List<TreasureItemCtrl> treasureItemCollection;

	public UIIconCtrl luckItemIcon;

	public UICountDownTimer daojishi;

	public UIToggle animatorToggle;

	public GameObject clickMask;

	public UISlider luckySlider;

	public UILabel luckyTips;

	public UILabel LuckNumLabel;

	public UILabel refreshCount;

	public UIButton3 refreshBtn;

	public TreasureLuckyAnimation luckyAnimationCtrl;

	public GameObject dropsBG;

	public UIParticleEffect sliderEffect;

    public List<UIParticleEffect> dataEffectList;

#endregion

	private List<TreasureItemData> dataList;

	private long countDownLongTime;

	private static TreasureUIpanel instance;

	/// <summary>
	/// Reflects the toggle state; TreasureRewardPanel uses it to skip the luck animation.
	/// </summary>
	public bool isJumpAnimator {
		get { return animatorToggle.value; }
	}

	public GameObject ObjClickMask {
		get { return clickMask; }
	}

	public static TreasureUIpanel Instance {
		get { return instance; }
	}

	private void Start ()
	{instance = this;}

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen ();

		dropsBG.SetActive(false);
		
		this.RequestDataFromDataCenter (true);
		if (animMgr != null) {
			animMgr.Play ();
		}

        for (int i = 0; i < dataEffectList.Count; i++)
        {
            dataEffectList[i].Play();
        }
	}

	public void SetEffectStart ()
	{
		// Passes the data center's total luck value and crit count to the luck animation.
		this.luckyAnimationCtrl.Play (TreasureDataCenter.totalLuckValue, TreasureDataCenter.totalLuckCritCount, null);
	}

	protected override void _OnClose ()
	{
		base._OnClose ();

		// Removes exactly the three subscriptions made on open, using the same callback.
		this.RequestDataFromDataCenter (false);
		this.CleaData ();

        for (int i = 0; i < dataEffectList.Count; i++)
        {
            dataEffectList[i].Stop(false);
        }
    }

	protected override void _OnPause ()
	{
		base._OnPause ();
		// The countdown stays disabled after a pause, because _OnResume does nothing; only
		// UpdateTreasureInfo enables it again.
		daojishi.enabled = false;
	}

	protected override void _OnResume ()
	{
	}

	public void EnsureQuit ()
	{
		string str = PlayerPrefs.GetString (treasurePrefsKey);
		// A warning appears only when luck is above 0 and the stored string is empty or is not
		// today's date. Otherwise the panel closes at once.
		if (TreasureDataCenter.GetTreasureServerData ().luck > 0) {
			if (str == string.Empty || str != SystemDataCenter.GetServerDateTime ().ToString ("yyyyMMdd")) {
				// Remaining cooldown is last luck time plus the constant countdown minus server
				// time. For example, 1000 + 3600 - 2000 gives 2600.
				long luckCDtime = TreasureDataCenter.GetTreasureServerData ().luckLastTime + StaticDataCenter.GetConstVO().treasureHuntCountdown - SystemDataCenter.GetServerTime();
				UILogPromptPanel logPrompt = UIPanelManagerLocal.instance.OpenPanel ("City/UILogPromptPanel", new object[] { luckCDtime, EMPTYPROMPTTYPE.TreasureTip }) as UILogPromptPanel;
				// The prompt's click closes this panel, so the close waits for the prompt.
				logPrompt.SetClickFunc (base.CloseClick, null);
			} else {
				base.CloseClick ();
			}
		} else {
			base.CloseClick ();
		}
	}

	void CleaData ()
	{
		// Null slots and slots with no data are skipped.
		for (int i = 0; i < treasureItemCollection.Count; i++) {
			if (treasureItemCollection [i] != null) {
				if (treasureItemCollection [i].treasureItemData != null) {
					TreasureDataCenter.UpdateTreasureCDInfo (treasureItemCollection [i].treasureItemData.treasureInfo.id);
				}
			}
		}
	}

	void RequestDataFromDataCenter (bool active)
	{
		if (active) {
			DynamicDataCenter.RequestData (EmDataType.TREASURE_INFO, UpdateTreasureInfo, true);
			DynamicDataCenter.RequestData (EmDataType.ITEM_IN_SLOT, UpdateTreasureInfo,true);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateTreasureInfo, true);
		} else {

            DynamicDataCenter.RemoveCallBack(EmDataType.TREASURE_INFO, UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateTreasureInfo);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateTreasureInfo);
		}
	}

	void UpdateTreasureInfo (params object[] objs)
	{
		// Rebuilt from scratch on every callback. If there is no server data, a lottery show
		// request is sent and the slots and labels stay untouched.
		dataList = new List<TreasureItemData> ();
		if (TreasureDataCenter.GetTreasureServerData () != null) {
			List<LotteryInfo> temp = TreasureDataCenter.GetTreasureServerData ().lotteryList;
			if (temp != null) {
				foreach (LotteryInfo info in temp) {
					TreasureItemData tmpData = new TreasureItemData ();
					tmpData.treasureInfo = info;
					tmpData.treasureTempVO = LotteryTemplateVODataCenter.GetTemplateVO (info.id, true);
					this.dataList.Add (tmpData);
				}
			}
		} else {
			LotteryCGMessage.CG_Show_Lottery (true);
			return;
		}

		// Sorts the whole list in place; null or empty lists are left alone.
		Rank (ref this.dataList);
		int count = 0;
		// Items are filled in order from the sorted list; slots beyond the list's length are left
		// as they are.
		foreach (var item in treasureItemCollection) {
			if (count >= dataList.Count) {
				break;
			}
			item.SetInfo (dataList [count]);
			item.SetCDShowState (false);
			TreasureDataCenter.UpdateTreasureCDInfo (item.treasureItemData.treasureInfo.id);
			count++;
		}

		int leftAvalaibleTimes = 0;
		// The VIP template is read at vipLv + 1. Remaining refreshes are treasureTimes minus
		// luckypropcount, so 5 and 2 show "3/5". If the template is missing, the count stays 0,
		// the label keeps its old text and the button is disabled.
		VipPrivilegeTemplateVO vip = CheckVipPrivilegeTemplate (RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1);
		if (vip != null) {
			leftAvalaibleTimes = vip.treasureTimes - TreasureDataCenter.GetTreasureServerData ().luckypropcount;
			this.refreshCount.text = leftAvalaibleTimes + "/" + vip.treasureTimes;
		} else {
			Debug.LogError ("VipPrivilegeTemplateVO is Null");
		}
		this.refreshBtn.isEnabled = leftAvalaibleTimes > 0;

		int tempTotalValue = TreasureDataCenter.GetTreasureServerData ().luck;
		float tempNeedValue = luckyPropsTemplateVODataCenter.GetTemplateVO(TreasureDataCenter.GetTreasureServerData ().luckypropsid, true).luckyValue;
		// tempNeedValue is a float, so this is float division: 30 luck against 100 needed fills
		// the slider to 0.3.
		float sliderLenth = tempTotalValue / tempNeedValue;
		this.luckySlider.value = sliderLenth;

		// The slider effect shows only when some luck is held.
		this.sliderEffect.gameObject.SetActive (sliderLenth > 0);

		this.luckyTips.text = TreasureDataCenter.GetCurrentTreasureTips (sliderLenth);
		// The label shows the raw values, for example "30/100".
		this.LuckNumLabel.text = string.Format ("{0}/{1}", tempTotalValue,tempNeedValue);

		luckyPropsTemplateVO luckyItemVO = luckyPropsTemplateVODataCenter.GetTemplateVO (TreasureDataCenter.GetTreasureServerData ().luckypropsid, true);
		CommonItemInfoBundle luckyItem = MaterialOriginPanel.GetCommonItemInfo (luckyItemVO.itemType, luckyItemVO.itemID, false);
		// ownCount takes the template's itemNum, so the icon shows the prop's quantity.
		luckyItem.ownCount = luckyItemVO.itemNum;
		this.luckItemIcon.SetInfoWithJudge (luckyItem);
		this.countDownLongTime = TreasureDataCenter.GetTreasureServerData ().luckLastTime + StaticDataCenter.GetConstVO ().treasureHuntCountdown - SystemDataCenter.GetServerTime ();
		// The countdown runs only while luck is held. When it ends, the timer calls CountDownOver
		// by name on this gameObject, which hides it.
		if (tempTotalValue > 0) {
			this.daojishi.enabled = true;
			this.daojishi.gameObject.SetActive (true);
			this.daojishi.StartCountDown (this.countDownLongTime, base.gameObject, "CountDownOver", UICountDownTimer.TimerType.SystemTime, 0L, null);
		} else {
			this.daojishi.gameObject.SetActive (false);
		}
		// The click mask is hidden once new data has been applied.
		this.clickMask.SetActive (false);
	}

	void CountDownOver ()
	{
		this.daojishi.gameObject.SetActive (false);
	}

	/// <summary>
	/// Takes the list by ref but only sorts it in place through MUtils.QuickSort over the full
	/// range.
	/// </summary>
	void Rank (ref List<TreasureItemData> dataList)
	{
		if (dataList == null) {
			return;
		}

		if (dataList.Count == 0) {
			return;
		}
		MUtils.QuickSort (dataList, 0, dataList.Count - 1);
	}

	public void OnBtnHelpClicked ()
	{
		UIPanelManagerGlobal.instance.OpenPanel ("Global/UIHelpPanel", new object[] { StormLocalization.Get ("TreasureHelp") });
	}

	/// <summary>
	/// Hides the detail panel of every slot; each slot is read without a null check.
	/// </summary>
	public void SetAllDetailPanelOff ()
	{
		for (int i = 0; i < this.treasureItemCollection.Count; i++) {
			treasureItemCollection [i].treasureDetailPanel.SetActive (false);
		}
	}

	public void OnClick ()
	{
		this.SetAllDetailPanelOff ();
	}

	VipPrivilegeTemplateVO CheckVipPrivilegeTemplate (int tempLv)
	{
		VipPrivilegeTemplateVO temp = VipPrivilegeTemplateVODataCenter.GetTemplateVO (tempLv, true);
		return temp;
	}

	/// <summary>
	/// Nothing happens when no refreshes are left. With luck held, a warning notice must be
	/// confirmed before the refresh request; with no luck, the request goes straight out.
	/// </summary>
	public void OnClickRefreshLuckyItem ()
	{
		VipPrivilegeTemplateVO vip = CheckVipPrivilegeTemplate (RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1);
		if (vip != null) {
			int leftAvalaibleTimes = vip.treasureTimes - TreasureDataCenter.GetTreasureServerData ().luckypropcount;
			if (leftAvalaibleTimes > 0) {
				if (TreasureDataCenter.GetTreasureServerData ().luck > 0) {
					MUtils.ShowNotice (StormLocalization.Get ("Treasure_RefreshWarningTip"), this.RefreshLuckyItemNotice, null);
				} else {
					this.RefreshLuckyItemNotice ();
				}
			}
		} else {
			Debug.LogError ("VipPrivilegeTemplateVO is Null");
		}
	}

	void RefreshLuckyItemNotice ()
	{
		LotteryCGMessage.CG_Ref_Prop (true);
	}
}
