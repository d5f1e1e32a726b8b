/*
 * Drives a slot-machine betting activity panel: it shows the cost, the minimum reward, the
 * remaining plays and a live countdown, and runs one bet per joystick pull. A play deducts
 * diamonds locally and sends the bet request, then starts the reels after slotRunDelayTime. The
 * server reward reaches OnPlayRewardReceived and is pushed into the reels. When the reels and the
 * lamp twinkle finish, SlotMachineAnimationCtrl sends OnSlotRunFinished, which credits the reward
 * and shows the dialog. isPlayJoystickPulled blocks data refreshes and new plays until that dialog
 * is dismissed.
 */
using System;
using UnityEngine;

public class BettingPanel : UIPanelCtrlBase
{
	public static BettingPanel instance;

	public GameObject activityEnabePage;
	public UILabel labelCost;
	public UILabel labelPossibleReward;
	public UILabel labelRemainTimes;
	public UILabel labelInsufficientVIP;
	public UILabel labelCountdown;

	public GameObject rewardDialog;
	public UILabel labelReward;

	public GameObject activityDisablePage;
	public GameObject activityEndTip;
	public UILabel labelTotalIncome;
	public UISuperGrid listGrid;
	public GameObject prefabBettingItem;

	public Animation joystickAnima;
	public SlotMachineAnimationCtrl slotMachineAnima;

	public UITextureCtrl showImage;

	/// <summary>
	/// countDown holds the remaining activity time in milliseconds, and preSecondTime holds the
	/// DateTime ticks of the last label refresh.
	/// </summary>
	private long countDown;
	private long preSecondTime;

	private bool isPlayJoystickPulled;
	private float slotRunCountdown;
	public float slotRunDelayTime = 0.1f;
	private int playCost;
	private int rewardValue;

	protected override void _OnOpen(params object[] obj)
	{
		instance = this;

		countDown = 0;
		slotRunCountdown = 0;
		isPlayJoystickPulled = false;
		slotMachineAnima.Reset();
		rewardValue = 0;

		BettingLogic.OnPanelOpened();
		SetData();

		slotMachineAnima.neonLampAnima.PlayLightPointMove(true);

		if (showImage != null)
		{
			showImage.SetTexture(9000046);
		}
	}

	protected override void _OnClose()
	{
		instance = null;

		// OnSlotRunFinished credits only while instance is set, so a reward that is already known
		// when the panel closes mid-spin is credited here.
		if (slotMachineAnima.IsPlaying && rewardValue > 0)
		{
			BettingLogic.ChangeRoleDiamond(rewardValue);
			rewardValue = 0;
			UnityEngine.Debug.Log("Add Diamond when panelClose");
			slotMachineAnima.Reset();
		}

		slotMachineAnima.neonLampAnima.Reset();
	}

	public void Update()
	{
		if (countDown > 0)
		{
			long curTime = System.DateTime.Now.Ticks;
			// 10,000,000 ticks is one second, so the label refreshes once per second. The
			// remaining time is recomputed from dataGetTime rather than decremented: surplustime
			// 60000 with 5 s elapsed gives 55000 ms.
			if (curTime - preSecondTime >= 10000000)
			{
				countDown = (curTime - BettingLogic.dataGetTime) / 10000;
				countDown = BettingLogic.bettingData.surplustime - countDown;
				preSecondTime = System.DateTime.Now.Ticks;

				if (countDown >= 0)
				{
					SetTime(countDown);
				}
				else
				{
					SetActivityEnd(true);
				}
			}
		}

		if (slotRunCountdown > 0)
		{
			slotRunCountdown -= UnityEngine.Time.deltaTime;
			// SetRewardValue has to follow Play, because Play clears the controller's stored
			// reward and each digit's BeginPlay marks its target as unknown (-1).
			if (slotRunCountdown <= 0)
			{
				slotMachineAnima.Play();
				if (rewardValue > 0)
					slotMachineAnima.SetRewardValue(rewardValue);
			}
		}
	}

	public void SetData()
	{
		GC_Get_MammonInfo_Msg data = BettingLogic.bettingData;
		int vipMammon = RoleDataCenter.GetVipPrivilegeTemplateVo().mammon;
		// remainTimes is the VIP play allowance minus surpluscount. Template remainTimes + 1
		// supplies the next cost and minimum reward, and the countdown is computed only while that
		// index stays below the template array length.
		int remainTimes = vipMammon - data.surpluscount;

		countDown = 0;
		if (data.surplustime > 0 && remainTimes < mammonTemplateVODataCenter.instance.array.Length)
		{
			long curTime = System.DateTime.Now.Ticks;
			countDown = (curTime - BettingLogic.dataGetTime) / 10000;
			countDown = BettingLogic.bettingData.surplustime - countDown;
		}

		if (countDown > 0)
		{
			mammonTemplateVO vo = mammonTemplateVODataCenter.GetTemplateVO(remainTimes + 1, true);
			if (vo != null)
			{
				playCost = vo.useUp;
				labelCost.text = vo.useUp.ToString();
				labelPossibleReward.text = string.Format("{0}{1}", vo.lowerLimit1, StormLocalization.Get("ID_General_AtLeast"));

				// Once remainTimes reaches the VIP allowance, the remaining-count label is swapped
				// for a message naming the VIP level needed.
				if (remainTimes < vipMammon)
				{
					labelRemainTimes.gameObject.SetActive(true);
					labelInsufficientVIP.gameObject.SetActive(false);
					labelRemainTimes.text = data.surpluscount.ToString();
				}
				else
				{
					labelRemainTimes.gameObject.SetActive(false);
					labelInsufficientVIP.gameObject.SetActive(true);
					labelInsufficientVIP.text = GetRequiredVIP(remainTimes);
				}
			}

			preSecondTime = System.DateTime.Now.Ticks;
		}

		SetTime(countDown);
	}

	/// <summary>
	/// Returns the first VIP template, in array order, whose mammon exceeds playedTimes and whose
	/// level is above the role's current level. Returns an empty string when no template qualifies.
	/// </summary>
	private string GetRequiredVIP(int playedTimes)
	{
		int curVIP = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

		foreach (var varTem in VipPrivilegeTemplateVODataCenter.instance.array)
		{
			if (varTem.mammon > playedTimes && varTem.vipLv > curVIP)
			{
				return string.Format(StormLocalization.Get("Betting_InsufficientVIP"), varTem.vipLv);
			}
		}

		return string.Empty;
	}

	public void SetTime(long countDown)
	{
		if (countDown > 0)
		{
			// Example: 90,061,000 ms splits into 1 day, 1 h, 1 min and 1 s. A nonzero day selects
			// the day/hour/minute format; otherwise hour/minute/second is used.
			long day = countDown / 86400000;
			countDown = countDown - day * 86400000;

			long hour = countDown / 3600000;
			countDown = countDown - hour * 3600000;

			long min = countDown / 60000;
			countDown = countDown - min * 60000;

			long sec = countDown / 1000;

			SetActivityEnd(false);

			//天 小时 分钟（大于24小时），小时 分钟 秒
			if (day != 0)
			{
				labelCountdown.text = string.Format(StormLocalization.Get("ID_General_TimeFormat2"), day, hour, min);
			}
			else
			{
				labelCountdown.text = string.Format(StormLocalization.Get("ID_General_TimeFormat1"), hour, min, sec);
			}
		}
		else
		{
			SetActivityEnd(true);
		}
	}

	private void SetActivityEnd(bool isEnd)
	{
		if (isEnd)
		{
			activityEnabePage.SetActive(false);
			activityDisablePage.SetActive(true);
			activityEndTip.SetActive(true);
			labelTotalIncome.text = BettingLogic.bettingData.totaldiamond.ToString();
		}
		else
		{
			// Each page is toggled only when its active state differs.
			if (!activityEnabePage.activeSelf)
			{
				activityEnabePage.SetActive(true);
			}
			if (activityDisablePage.activeSelf)
			{
				activityDisablePage.SetActive(false);
			}
		}
	}


	//======================================
	// Logic Part
	//======================================
	
	public void OnPlayerDataReceived()
	{
		if (isPlayJoystickPulled == false)
		{
			SetData();
		}
	}

	public void OnPlayRewardReceived(int diamond)
	{
		// If the panel has closed, the reward only sets the reel digits. Otherwise it is kept for
		// crediting and pushed to the reels at once if they are already spinning; if not, Update
		// pushes it when the reels start.
		if (BettingPanel.instance == null)
		{
			slotMachineAnima.SetRewardValue(diamond);
			UnityEngine.Debug.Log("Add Diamond after panelClose");
		}
		else
		{
			rewardValue = diamond;
			if (slotMachineAnima.IsPlaying)
			{
				slotMachineAnima.SetRewardValue(rewardValue);
			}
		}
	}

	public void OnPlayerMsgReceived()
	{
		if (isPlayJoystickPulled == false)
		{
			listGrid.SetInfoList<Rolemammon>(BettingLogic.playerBettingMsgList, prefabBettingItem, false, false);
		}
	}

	public void OnPlayBtnClicked()
	{
		GC_Get_MammonInfo_Msg data = BettingLogic.bettingData;

		if (data.surplustime <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Betting_lable_time_1"), true);
			return;
		}

		// With no plays left, the tip is the VIP requirement text while a next template exists,
		// and the time-over text otherwise.
		if (data.surpluscount == 0)
		{
			int vipMammon = RoleDataCenter.GetVipPrivilegeTemplateVo().mammon;
			int remainTimes = vipMammon - data.surpluscount;
			if (remainTimes < mammonTemplateVODataCenter.instance.array.Length)
			{
				UIPopTipsManager.PopText(labelInsufficientVIP.text, true);
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Betting_lable_time_1"), true);
			}
			return;
		}

		if (isPlayJoystickPulled == false)
		{
			// If the role lacks enough diamonds, the diamond source panel opens and no play
			// starts.
			if (playCost > RoleDataCenter.roleInfoData.roleResBean.diamond)
			{
				UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] {0, EItemType.Diamond});
				return;
			}

			rewardValue = 0;

			joystickAnima.Play();
			isPlayJoystickPulled = true;

			slotRunCountdown = slotRunDelayTime;

			MammonCGMessage.CG_Mammon_Betting(true);

			// The cost is taken from the local diamond count right after the bet request is sent.
			BettingLogic.ChangeRoleDiamond(-playCost);
		}
	}

	public void OnSlotRunFinished()
	{
		// The reward is credited only while the panel is open; a close during the spin is handled
		// in _OnClose.
		if (instance != null)
		{
			rewardDialog.SetActive(true);
			labelReward.text = rewardValue.ToString();
			BettingLogic.ChangeRoleDiamond(rewardValue);
			UIMoneyPanel.PlayYuanBaoEffect();
		}
	}

	public void OnRewardDialogClicked()
	{
		rewardDialog.SetActive(false);
		// Clearing the flag lets the refreshes skipped during the spin run now, so the cost, count
		// and message list are refreshed.
		isPlayJoystickPulled = false;

		SetData();
		OnPlayerMsgReceived();

		slotMachineAnima.neonLampAnima.PlayLightPointMove(true);
	}
}
