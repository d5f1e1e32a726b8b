/*
 * Shows the result of a hero upgrade. _OnOpen takes old and new hero attributes, both portraits
 * are drawn, and the new fight power goes to a number effect. The grow-up template for the new
 * trait level then decides whether the panel shows an unlocked skill's name and description or a
 * prompt text.
 */
using UnityEngine;

public class HeroUpgradeSucessPanel : UIPanelCtrlBase
{
	public HeroPortraitCtrl upgradeFromPortrait;
	public HeroPortraitCtrl upgradeToPortrait;

	public NumberEffect upgrodeToPower;
	public UILabel labelUpgradeResult;
	public UILabel labelSkillName;
	public UILabel labelSkillDesc;

	public GameObject skillGroup;

	protected override void _OnOpen (params object[] obj)
	{
		// Fewer than two arguments leave the panel as it was.
		if (obj.Length < 2) {
			return;
		}

		SetData (obj [0] as HeroAttributeBean, obj [1] as HeroAttributeBean);
	}

	private void SetData(HeroAttributeBean oldData, HeroAttributeBean newData)
	{
		HeroTemplateVO oldHeroTmp = HeroTemplateVODataCenter.GetTemplateVO ((int)oldData.heroId, true);
		HeroTemplateVO newHeroTmp = HeroTemplateVODataCenter.GetTemplateVO ((int)newData.heroId, true);
		// If either hero template is missing, nothing is drawn.
		if (oldHeroTmp == null || newHeroTmp == null) {
			return;
		}

		upgradeFromPortrait.SetPortrait (oldHeroTmp, (int)oldData.traitLv, oldData.fightPower);
		upgradeToPortrait.SetPortrait (newHeroTmp, (int)newData.traitLv, newData.fightPower);

		upgrodeToPower.numValue = (int)newData.fightPower;

		// Same ID scheme as heroID * 100 + traitLv. Example: heroId 1012 at new traitLv 4 gives
		// 101204.
		GrowupskillTemplateVO grow = GrowupskillTemplateVODataCenter.GetTemplateVO ((SafeInt)(newData.heroId * 100) + (int)newData.traitLv, true);
		if (grow == null) {
			return;
		}

		// The skill ID is resolved before unlockSkill is checked, but it is used only in the
		// positive branch.
		int skillID = HeroUpgradeInstructionCtrl.GetSkillId (newHeroTmp, grow.unlockSkill);

		// The skill branch clears the result label; the prompt branch hides the skill group and
		// clears its labels.
		if (grow.unlockSkill > 0) {
			SkillTemplateVO skillTmp = SkillTemplateVODataCenter.GetTemplateVO (skillID, true);
			if (skillTmp == null) {
				return;
			}

			skillGroup.SetActive (true);
			labelSkillName.text = StormLocalization.Get (skillTmp.nameId);
			labelSkillDesc.text = StormLocalization.Get (skillTmp.descId);

			labelUpgradeResult.text = string.Empty;

		} else {

			skillGroup.SetActive(false);
			labelSkillName.text = string.Empty;
			labelSkillDesc.text = string.Empty;
			labelUpgradeResult.text = StormLocalization.Get (grow.prompt);
		}
	}

	public void OnClick ()
	{
		CloseClick ();

		// Reports the blank-click close to the beginner guide after closing.
		BeginnersGuideLogic.ProcessEvent (EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
	}
}
