/*
 * Shows the result screen after a pet star-up or advance. _OnOpen reads the success type from its
 * first argument. InitData fills the title, portraits and wish-value text and picks the two
 * templates to compare. SetData then shows the old stats with "+delta" labels and registers
 * OnEndAnimaPlayEnd as the animation manager's finish callback, which swaps the number effects to
 * the new stats and clears itself, so the numbers animate from old to new. OnClick closes the
 * panel and starts the wish effect on the pet panel.
 */
using UnityEngine;

public enum PetUpSuccessType
{
	PetStarUp,
	PetAdvance
}

public class PetUpSuccessPanel : UIPanelCtrlBase 
{
	public PetPortraitCtrl fromPortrait;
	public PetPortraitCtrl toPortrait;
	public UILabel successTitle;
	public UILabel successDes;
	public NumberEffect upgrodeToPower;
	public NumberEffect labelHpTo;
	public NumberEffect labelAttackTo;
	public NumberEffect labelPhyDefTo;
	public NumberEffect labelMagDefTo;

	public UILabel labelHpDelta;
	public UILabel labelAttackDelta;
	public UILabel labelPhyDefDelta;
	public UILabel labelMagDefDelta;

	private int toAtt;
	private int toHp;
	private int toMagDef;
	private int toPhyDef;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen (obj);
		// The type must be the first argument; with no arguments the error is logged and nothing
		// is filled in.
		if(obj.Length > 0)
		{
			this.InitData((PetUpSuccessType)obj[0]);
		}
		else
		{
			Debug.LogError("obj's length is wrong");
		}
	}

	protected override void _OnClose()
	{
		base._OnClose ();
	}

	/// <summary>
	/// Advance compares the current pet ID with the next one; star-up compares the previous ID with
	/// the current one, since the current ID already denotes the new star.
	/// </summary>
	void InitData(PetUpSuccessType successType)
	{
		PetTemplateVO fromData = PetTemplateVODataCenter.GetTemplateVO(PetDataCenter.curPetID, true);
		PetTemplateVO toData = PetTemplateVODataCenter.GetTemplateVO(PetDataCenter.curPetID + 1, true);
		switch (successType)
		{
		case PetUpSuccessType.PetStarUp:
			this.successTitle.text = StormLocalization.Get("Id_HeroSystem_UpgradeSuccess");
			// Star-up uses the current template for both portraits and shows the star before and
			// after by subtracting one from the current star; the two power values come from
			// separate data-center fields.
			this.fromPortrait.SetStrengthenInfo(fromData.headIcon, fromData.sacredStar - 1, fromData.sacredName, PetDataCenter.curPetPower);
			this.toPortrait.SetStrengthenInfo(fromData.headIcon, fromData.sacredStar, fromData.sacredName, PetDataCenter.curPower);
			this.successDes.text = string.Format(StormLocalization.Get("pet_StarUp_AddWishValue"), PetDataCenter.curWishValue);
			// Stats for star-up compare the previous template with the current one, e.g. with
			// curPetID 12 the panel compares template 11 with 12.
			toData = fromData;
			fromData = PetTemplateVODataCenter.GetTemplateVO(PetDataCenter.curPetID - 1, true);
			break;
		case PetUpSuccessType.PetAdvance:
			this.successTitle.text = StormLocalization.Get("Id_HeroSystem_AdvanceSuccess");
			this.fromPortrait.SetAdvanceInfo(fromData.headIcon, fromData.sacredName, PetDataCenter.curPetPower, fromData.sacredLv);
			this.toPortrait.SetAdvanceInfo(toData.headIcon, toData.sacredName, PetDataCenter.curPower, toData.sacredLv);
			this.successDes.text = string.Format(StormLocalization.Get("Pet_AdvanUp_AddWishValue"), PetDataCenter.curWishValue);
			break;
		default:
			break;
		}
		SetData(fromData, toData);
	}

	void SetData(PetTemplateVO oldData, PetTemplateVO newData)
	{
		// If either template is missing, the stat labels are left untouched and no finish callback
		// is set.
		if(oldData == null || newData == null) return;
		// The number effects start on the old values; the new ones wait in the to* fields until
		// the animation ends.
		this.labelAttackTo.numValue = oldData.attack;
		this.labelPhyDefTo.numValue = oldData.armor;
		this.labelMagDefTo.numValue = oldData.magicResistance;
		this.labelHpTo.numValue = oldData.hp;
		this.toAtt = newData.attack;
		this.toHp = newData.hp;
		this.toMagDef = newData.magicResistance;
		this.toPhyDef = newData.armor;
		// Each delta is new minus old, e.g. attack 120 to 150 shows "+30".
		this.labelAttackDelta.text = "+" + (newData.attack - oldData.attack).ToString();
		this.labelPhyDefDelta.text = "+" + (newData.armor - oldData.armor).ToString();
		this.labelMagDefDelta.text = "+" + (newData.magicResistance - oldData.magicResistance).ToString();
		this.labelHpDelta.text = "+" + (newData.hp - oldData.hp).ToString();
		this.animMgr.playOverCallBack = OnEndAnimaPlayEnd;
	}
	
	public void OnEndAnimaPlayEnd()
	{
		labelAttackTo.numValue = toAtt;
		labelPhyDefTo.numValue = toPhyDef;
		labelMagDefTo.numValue = toMagDef;
		labelHpTo.numValue = toHp;
		// Clearing the callback keeps it from firing again on later animations of this panel.
		this.animMgr.playOverCallBack = null;
	}

	public void OnClick()
	{
		this.CloseClick();
		PetPanel.Instance.SetWishEffectFly();
	}
}
