/*
 * Renders one grab-target row in the ornament pick list and starts grab requests against that
 * target. SetInfo fills labels, a probability tier, the beast icon, the five-grab button and a
 * hero-portrait strip from the row's OrnamentRoleInfoItemData, which is kept in playerData for the
 * click handlers. Both grab buttons stop at a confirmation notice when the target has type 1 and
 * the player's nowarTime is positive; otherwise they go straight to QiangDuo or QiangWuCi. Those
 * two find the open pick panel, check energy against the constant consumption and send
 * CG_Grab_OrnamentsChip with mode 1 or 2.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOrnamentPlayerItemCtrl : UISuperGridItemCtrl
{
	public UILabel lblName;
	public UILabel lblLevel;
	public UILabel lblFightValue;
	public UILabel lblProbely;
	public UIButton3 btnQiangDuo;
	public UIButton3 btnQiangWuCi;
	public UIScrollView scrollView;
	public UIGrid listGrid;
	public List<HeroPortraitCtrl> heroIconList;

	public BeastIconCtrl beastIcon;
	public GameObject beastLockMark;

	public OrnamentRoleInfoItemData playerData;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		playerData = (OrnamentRoleInfoItemData)data.mDataBase;
		lblName.text = playerData.data.nickname;
		lblLevel.text = "Lv." + playerData.data.lv;
		lblFightValue.text = playerData.data.battlevalue.ToString();
		// Type 1 targets are rated by the template's player value and all others by its robot
		// value, using the same tiers: up to 3000 is low, up to 5000 general, above that high. For
		// example, a robot value of 4500 gives General_probability.
		if (playerData.data.type == 1)
		{
			if (playerData.ornamentChipsTemVO.player <= 3000)
			{
				lblProbely.text = StormLocalization.Get("Low_probability");
			}
			else if (playerData.ornamentChipsTemVO.player <= 5000)
			{
				lblProbely.text = StormLocalization.Get("General_probability");
			}
			else
			{
				lblProbely.text = StormLocalization.Get("High_probability");
			}
		}
		else if (playerData.ornamentChipsTemVO.robot <= 3000)
		{
			lblProbely.text = StormLocalization.Get("Low_probability");
		}
		else if (playerData.ornamentChipsTemVO.robot <= 5000)
		{
			lblProbely.text = StormLocalization.Get("General_probability");
		}
		else
		{
			lblProbely.text = StormLocalization.Get("High_probability");
		}

		// A positive petId shows the beast; otherwise the slot is emptied and the lock mark is
		// shown, which matches what OnBeastIconClicked reports.
		if (playerData.data.pet.petId > 0)
		{
			beastIcon.SetIcon(playerData.data.pet);
			beastLockMark.SetActive(false);
		}
		else
		{
			beastIcon.SetEmpty();
			beastLockMark.SetActive(true);
		}

		if (FunctionOpenMgr.hideInReview)
		{
			btnQiangWuCi.gameObject.SetActive(false);
		}
		else
		{
			// Stays false when no VIP template is found for vipLv + 1, so the five-grab button is
			// then hidden.
			bool isOpenPentaGrab = false;

			VipPrivilegeTemplateVO vipPrivilegeVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1, true);
			if (vipPrivilegeVO != null)
			{
				isOpenPentaGrab = (vipPrivilegeVO.loots5 == 1) || RoleDataCenter.IsFunctionOpened(15);
			}

			// The five-grab button is only offered for type 2 targets.
			btnQiangWuCi.gameObject.SetActive((playerData.data.type == 2) && isOpenPentaGrab);
			btnQiangWuCi.isEnabled = true;
		}

		// Grows the portrait pool by cloning heroIconList[0], so the list must hold at least one
		// entry. For example, with 3 icons and 5 heroes, two clones named "Hero (4)" and "Hero
		// (5)" are added under the grid.
		int count = playerData.data.heroList.Count - heroIconList.Count;
		for (int i = 0; i < count; ++i)
		{
			HeroPortraitCtrl ctrl = (HeroPortraitCtrl)Instantiate(heroIconList[0]);
			UnityEngine.Transform trans = ctrl.transform;
			trans.parent = listGrid.transform;
			trans.localScale = UnityEngine.Vector3.one;
			trans.name = string.Format("Hero ({0})", heroIconList.Count + 1);
			heroIconList.Add(ctrl);
		}

		count = playerData.data.heroList.Count;
		for (int i = 0; i < count; ++i)
		{
			ArenaHeroInfo heroInfo = playerData.data.heroList[i];
			HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(heroInfo.heroId);
			// An icon whose hero template is missing is still activated, but its portrait and
			// userData are not set by this pass.
			if (heroTemplateVO != null)
			{
				heroIconList[i].SetPortrait(heroTemplateVO, heroInfo.traitLv);
				heroIconList[i].userData = new object[] { heroInfo.key };
			}
			heroIconList[i].gameObject.SetActive(true);
		}
		// Reuses count as the start index, so every pooled icon beyond the hero count is hidden.
		for (; count < heroIconList.Count; ++count)
		{
			heroIconList[count].gameObject.SetActive(false);
		}

		// The grid and scroll view are re-laid out after icons are added or hidden, so the strip's
		// layout and scroll position follow the new set.
		listGrid.Reposition();
		scrollView.ResetPosition();
	}

	public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl)
	{
		// userData serves only as a guard here; the request uses the row's rolekey, not the hero
		// key stored in userData.
		if (ctrl.userData == null) return;
		OtherPlayerDataCenter.RequireOtherPlayInfo(playerData.data.rolekey);
	}

	public void OnBeastIconClicked()
	{
		if (playerData == null || playerData.data == null) return;
		if (playerData.data.pet.petId > 0)
		{
			OtherPlayerDataCenter.RequireOtherPlayInfo(playerData.data.rolekey);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Arena_BeastLocked"), true, "ffffff");
		}
	}

	public void OnBtnQiangDuoClicked()
	{
		if(playerData==null||playerData.data==null)return;
		// The notice receives this object and the method names QiangDuo and QuitQiangDuo; the
		// button is re-enabled so it can be pressed again once the notice is up.
		if (playerData.data.type == 1 && RoleDataCenter.roleInfoData.roleInfoBean.nowarTime > 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("Ornament_Will_LoseAvoidFight"), gameObject, "QiangDuo", "QuitQiangDuo");
			this.btnQiangDuo.isEnabled = true;
		}
		else
		{
			QiangDuo();
		}
	}
	
	public void OnBtnQiangWuCiClicked()
	{
		if (playerData == null || playerData.data == null) return;

		bool isOpenPentaGrab = false;
		// Unlike SetInfo, which looks up the template for vipLv + 1, this uses RoleDataCenter's
		// VIP template; function 15 being open also unlocks five-grab.
		VipPrivilegeTemplateVO vipPrivilegeVO = RoleDataCenter.GetVipPrivilegeTemplateVo();
		isOpenPentaGrab = vipPrivilegeVO.loots5 == 1;
		if (!isOpenPentaGrab)
		{
			isOpenPentaGrab = RoleDataCenter.IsFunctionOpened(15);
		}

		if (!isOpenPentaGrab)
		{
			UIPopTipsManager.PopText(GetPentaGrabEnabelTipText(), true, "ffffff");
			return;
		}

		if (playerData.data.type == 1 && RoleDataCenter.roleInfoData.roleInfoBean.nowarTime > 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("Ornament_Will_LoseAvoidFight"), gameObject, "QiangWuCi", "QuitQiangDuo");
			this.btnQiangWuCi.isEnabled = true;
		}
		else
		{
			QiangWuCi();
		}
	}

	/// <summary>
	/// Builds the unlock hint from the first VIP template in array order with loots5 == 1 (0 if
	/// none) and from the openLv of function template 15.
	/// </summary>
	string GetPentaGrabEnabelTipText()
	{
		int needVipLv = 0;
		for (int i = 0; i < VipPrivilegeTemplateVODataCenter.instance.array.Length; i++)
		{
			if (VipPrivilegeTemplateVODataCenter.instance.array[i].loots5 == 1)
			{
				needVipLv = VipPrivilegeTemplateVODataCenter.instance.array[i].vipLv;
				break;
			}
		}
		NewFunctionTemplateVO info = NewFunctionTemplateVODataCenter.GetTemplateVO(15);
		string tip = string.Format(StormLocalization.Get("Ornament_PentaGrabEnableTip"), needVipLv, info.openLv);

		return tip;
	}

	private void QiangDuo()
	{
		UIOrnamentPickPanel mainPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UIOrnamentPickPanel>("City/OrnamentPickPanel");
		if (mainPanel != null)
		{
			int ornamentTempId = mainPanel.pickChoosePlayerPanel.curOrnamentChipsTemVO.ornamentsID;
			// Only when energy meets the constant cost is the grab sent, in mode 1, and
			// enemyPower, pvpType and isGoingToPvp are recorded for the fight that follows.
			if (RoleDataCenter.strengthEnergyInfo.energy >= StaticDataCenter.GetConstVO().energyConsumption)
			{
				OrnamentCGMessage.CG_Grab_OrnamentsChip(playerData.data.rolekey, ornamentTempId, 1);
				PvpDataCenter.enemyPower = playerData.data.battlevalue;
				PvpDataCenter.pvpType = EmPVPType.Grab;
				UIOrnamentPickChoosePlayerPanel.isGoingToPvp = true;
			}
			else
			{
				// Short on energy: the energy purchase panel is opened, and the button is
				// re-enabled so the player can retry.
				UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 6);
				this.btnQiangDuo.isEnabled = true;
			}
		}
		else
		{
			this.btnQiangDuo.isEnabled = true;
		}
	}

	private void QiangWuCi()
	{
		UIOrnamentPickPanel mainPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UIOrnamentPickPanel>("City/OrnamentPickPanel");
		if (mainPanel != null)
		{
			// Checks energy and the five-grab unlock again before sending mode 2; unlike QiangDuo,
			// it records no PvP state.
			if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
			{
				UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 6);
				return;
			}

			bool isOpenPentaGrab = false;
			VipPrivilegeTemplateVO vipPrivilegeVO = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1, true);
			if (vipPrivilegeVO != null)
			{
				isOpenPentaGrab = (vipPrivilegeVO.loots5 == 1) || RoleDataCenter.IsFunctionOpened(15);
			}

			if (!isOpenPentaGrab) return;

			int ornamentTempId = mainPanel.pickChoosePlayerPanel.curOrnamentChipsTemVO.ornamentsID;
			OrnamentCGMessage.CG_Grab_OrnamentsChip(playerData.data.rolekey, ornamentTempId, 2);
		}
	}

	private void QuitQiangDuo()
	{

	}
}
