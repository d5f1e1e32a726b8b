/*
 * Dialog for resetting a wave's attempt count or buying extra elite or nightmare attempts with
 * diamonds. Opening records the wave and mode, then requests battle-field level info. The callback
 * classifies the wave, fills the texts, computes the remaining uses from the VIP template and
 * reads the price from the reset table. The OK button checks both values against diamonds before
 * sending the reset or buy message.
 */
using UnityEngine;
using FengBao_StaticData;

public class FbResetUIPanel : UIPanelCtrlBase
{
	public const int NormalReset = 1;

	public const int EliteBuy = 2;

	public const int DailyBuy = 3;

	public const int EliteReset = 4;

	public const int NightmareBuy = 5;

	public const int NightmareReset = 6;

	public UILabel labelTitle;

	public UILabel labelBuyTip;

	public UILabel lableCost;

	public UIVIPCtrl vipCtrl;

	public VipPrivilegeTipCtrl vipPrivilegeCtrl;

	public UILabel labelRemainResetTimes;

	public GameObject normalOkBtn;

	public GameObject rechargeBtn;

	public GameObject canBuyGroup;

	public GameObject cannotBuyGroup;

	public UILabel cannotBuyTip;

	private WaveInfo waveData;

	private int curlevelID;

	private int curwaveID;

	private bool isReset;

	private int remainTimes;

	private int cost;

	private bool isElite;

	private bool isNightmare;

	protected override void _OnOpen(params object[] obj)
	{
		// Three arguments are level ID, wave ID and a reset flag. Two arguments are a kind and a
		// reset flag: kind 2 takes the highest essence wave, and any other kind takes the highest
		// hard wave. The level ID is then found by integer division, so wave 1205 gives level 12.
		if (obj.Length == 3)
		{
			this.curlevelID = (int)obj[0];
			this.curwaveID = (int)obj[1];
			this.isReset = ((int)obj[2] == 1);
		}
		else
		{
			this.curwaveID = ((((int)obj[0] == 2) ? RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence : RoleDataCenter.roleInfoData.roleWarBean.maxHardWave));
			this.curlevelID = this.curwaveID / 100;
			this.isReset = ((int)obj[1] == 1);
		}
		// These defaults hold until the data callback runs, so an early OK press shows the
		// no-times tip.
		this.cost = 9999;
		this.remainTimes = 0;
		DynamicDataCenter.RequestData(EmDataType.BATTLE_FIELD_LEVEL_INFO, new DynamicDataCenter.DataReceiveDelegate(this.OnWaveInfoUpdated), true);
	}

	protected override void _OnClose()
	{
		// A new delegate for the same method and target compares equal, so this removes the one
		// registered on open.
		DynamicDataCenter.RemoveCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO, new DynamicDataCenter.DataReceiveDelegate(this.OnWaveInfoUpdated));
	}

	private void OnWaveInfoUpdated(params object[] objs)
	{
		string text = string.Empty;
		string text2 = string.Empty;
		string text3 = string.Empty;
		BattleNormalSetVO battleNormalTemplate = StaticDataCenter.GetBattleNormalTemplate(this.curwaveID);
		this.isElite = false;
		this.isNightmare = false;
		// Without a template both flags stay false, the texts stay empty, and the wave is looked
		// up as a normal wave.
		if (battleNormalTemplate != null)
		{
			this.isElite = EnumCollection.IsElite(battleNormalTemplate);
			this.isNightmare = EnumCollection.IsNightmare(battleNormalTemplate);
			if (this.isReset)
			{
				text = StormLocalization.Get("FB_InstanceResetting");
				text2 = StormLocalization.Get("FB_ResetInstanceTip");
				text3 = StormLocalization.Get("FB_RemainResetTimes");
				this.vipPrivilegeCtrl.vipPrivilege = (this.isElite ? EmVipPriVilege.EliteInstanceResetTimes : (this.isNightmare ? EmVipPriVilege.NightmareInstanceResetTimes : EmVipPriVilege.NormalInsanceResetTimes));
				this.vipPrivilegeCtrl.tipTextTemplateID = "FB_HigherVIPMoreResetTimes";
			}
			else
			{
				text = StormLocalization.Get("FB_InstanceBuyTitle");
				text2 = StormLocalization.Get("FB_BuyEliteTip");
				text3 = StormLocalization.Get("FB_RemainBuyTimes");
				// The buy branch sets the elite buy privilege for both elite and nightmare waves.
				this.vipPrivilegeCtrl.vipPrivilege = EmVipPriVilege.EliteInstanceBuyTimes;
				this.vipPrivilegeCtrl.tipTextTemplateID = "id_item_vip_explain";
			}
		}
		this.labelTitle.text = text;
		this.labelBuyTip.text = text2;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		this.vipCtrl.SetVIP(vipLv);
		this.vipPrivilegeCtrl.SetCtrl();
		if (this.isElite)
		{
			this.waveData = BattleFieldDataCenter.GetSpecialBattleWaveInfoByID(this.curwaveID);
		}
		else if (this.isNightmare)
		{
			this.waveData = BattleFieldDataCenter.GetNightmareBattleWaveInfoByID(this.curwaveID);
		}
		else
		{
			this.waveData = BattleFieldDataCenter.GetWaveStateInfo(this.curlevelID, this.curwaveID);
		}
		// Limits come from the VIP template one level above the current VIP level. If that
		// template is missing, the method stops here and leaves the count label, buttons and cost
		// as they were.
		VipPrivilegeTemplateVO templateVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1, true);
		if (templateVO == null)
		{
			return;
		}
		// num is the limit, and remainTimes is the limit minus the uses so far, so a limit of 3
		// with 1 use gives 2/3. In buy mode a normal wave sets neither, so remainTimes keeps its
		// earlier value.
		int num = 0;
		if (this.isReset)
		{
			if (this.isElite)
			{
				this.remainTimes = templateVO.replicaReset3 - this.waveData.resetTimes;
				num = templateVO.replicaReset3;
			}
			else if (this.isNightmare)
			{
				this.remainTimes = templateVO.hardReset2 - this.waveData.resetTimes;
				num = templateVO.hardReset2;
			}
			else
			{
				this.remainTimes = templateVO.replicaReset - this.waveData.resetTimes;
				num = templateVO.replicaReset;
			}
		}
		else if (this.isElite)
		{
			this.remainTimes = templateVO.replicaReset2 - RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes;
			num = templateVO.replicaReset2;
		}
		else if (this.isNightmare)
		{
			this.remainTimes = templateVO.hardReset1 - RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes;
			num = templateVO.hardReset1;
		}
		string text4 = string.Empty;
		// NGUI colour tags wrap the count, with one colour when uses remain and another when none
		// do. text3 is the localized format that takes this as {0}.
		if (this.remainTimes > 0)
		{
			text4 = string.Format("{0}{1}/{2}[-]", "[5eff19]", this.remainTimes, num);
		}
		else
		{
			text4 = string.Format("{0}{1}/{2}[-]", "[ff1f00]", this.remainTimes, num);
		}
		this.labelRemainResetTimes.text = string.Format(text3, text4);
		this.normalOkBtn.SetActive((this.remainTimes > 0));
		this.rechargeBtn.SetActive((this.remainTimes <= 0));
		this.canBuyGroup.SetActive((this.remainTimes > 0));
		this.cannotBuyGroup.SetActive((this.remainTimes <= 0));
		if (this.remainTimes > 0)
		{
			this.cost = 9999;
			BattleResetTemplateVO battleResetTemplateVO = null;
			// The price is looked up by type id and the number of the next use, so a second elite
			// reset reads type 4, count 2. Without a matching template the cost stays 9999.
			if (this.isReset)
			{
				if (this.isElite)
				{
					battleResetTemplateVO = StaticDataCenter.GetBattleResetTemplate(4, this.waveData.resetTimes + 1);
				}
				else if (this.isNightmare)
				{
					battleResetTemplateVO = StaticDataCenter.GetBattleResetTemplate(6, this.waveData.resetTimes + 1);
				}
				else
				{
					battleResetTemplateVO = StaticDataCenter.GetBattleResetTemplate(1, this.waveData.resetTimes + 1);
				}
			}
			else if (this.isNightmare)
			{
				battleResetTemplateVO = StaticDataCenter.GetBattleResetTemplate(5, RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes + 1);
			}
			else if (this.isElite)
			{
				battleResetTemplateVO = StaticDataCenter.GetBattleResetTemplate(2, RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes + 1);
			}
			if (battleResetTemplateVO != null)
			{
				this.cost = battleResetTemplateVO.useUp;
			}
			this.lableCost.text = this.cost.ToString();
		}
		else if (this.isReset)
		{
			this.cannotBuyTip.text = StormLocalization.Get("FB_ResetTimesIsZero");
		}
		else
		{
			this.cannotBuyTip.text = StormLocalization.Get("FB_BuyTimesIsZero");
		}
	}

	public void OnCancelBtnClicked()
	{
		base.CloseClick();
	}

	public void OnOkBtnClicked()
	{
		// The checks run in order: no uses left, then too few diamonds, then the request for the
		// current mode. The dialog closes in every case.
		if (this.remainTimes <= 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("FB_0ResetTimes"), true, "ffffff");
		}
		else if (this.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientDiamond"), true, "ffffff");
		}
		else if (this.isReset)
		{
			WarCGMessage.CG_Reset_WaveInfo(this.curwaveID, true);
		}
		else if (this.isElite)
		{
			WarCGMessage.CG_Buy_EliteWaveTimes(true);
		}
		else if(this.isNightmare)
		{
			WarCGMessage.CG_Buy_HardWaveTimes(true);

		}
		base.CloseClick();
	}

	public void OnRechareBtnClicked()
	{
		base.CloseClick();
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
	}

	public void OnHigherVIPMoreTimesClicked()
	{
		base.CloseClick();
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", new object[]
		{
			0
		});
	}
}
