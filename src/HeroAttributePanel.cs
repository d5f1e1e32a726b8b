/*
 * Fills a hero details panel either from static template data or from a live HeroData with server
 * stats, then lays out up to three skill slots and resets the scroll view. _OnOpen reads a type
 * code and an argument and routes to one of the two fill paths. Both paths share SetSkillInfo to
 * fill one skill slot and ComputeSkillInfoPositon to stack the visible slots vertically.
 * GetOpenedSkill decides how many slots look unlocked from grade, star level and the growth table.
 * OnClick closes the panel through the global panel manager or just deactivates it, depending on
 * how it was opened.
 */
using UnityEngine;

public class HeroAttributePanel : UIPanelCtrlBase {

	public HeroPortraitCtrl portrait;
	public UIScrollView scrollView;

	/// <summary>
	/// Index 0 colours an unlocked skill name and index 1 a locked one; SetSkillInfo reads both
	/// entries, so the array needs at least two.
	/// </summary>
	public Color[] skillNameColors = new Color[2];
	/// <summary>
	/// Same layout as skillNameColors, applied to the description labels.
	/// </summary>
	public Color[] skillDescColors = new Color[2];

	public UILabel labelLevel;
	public UILabel labelName;
	public UILabel labelPower;
	public UILabel labelHealthy;
	public UILabel labelAttack;
	public UILabel labelAttackSpeed;
	public UILabel labelPhyDef;
	public UILabel labelMagDef;
	public UILabel labelHeroPosition;

	public GameObject skillGroup;
	/// <summary>
	/// Parallel to skillDescLabelArray: slot i in each holds one skill's name and description.
	/// SetSkillInfo writes slots 0 to 2 and ComputeSkillInfoPositon walks the whole name array, so
	/// the description array must be at least as long.
	/// </summary>
	public UILabel[] skillNameLabelArray;
	public UILabel[] skillDescLabelArray;
	public UISprite skillBg;

	private int upOrDown = 0;
	/// <summary>
	/// Set only by _OnOpen; OnClick uses it to choose between closing through the panel manager and
	/// hiding the object.
	/// </summary>
	private bool isOpenByPanelManager;

	/// <summary>
	/// obj[0] is a type code: 0 and 1 pass an int id to ShowHeroBaseData as a fragment id or a hero
	/// id; 2 and 3 pass a HeroData to ShowHeroData with PVE or PVP skills. Any other code, or an
	/// empty array, fills nothing, but the flag below is still set.
	/// </summary>
	protected override void _OnOpen(params object[] obj) {
		if (obj.Length > 0) {
			int iType = (int)obj[0];
			if (iType == 0) { //open base data by fragment
				ShowHeroBaseData((int)obj [1], true);
			} else if (iType == 1) { //open base data by hero
				ShowHeroBaseData((int)obj [1], false);
			} else if (iType == 2) { //open data by hero
				ShowHeroData((HeroData)obj [1], true);
			} else if (iType == 3) { //open data by hero
				ShowHeroData((HeroData)obj [1], false);
			}
		}

		isOpenByPanelManager = true;
	}

	/// <summary>
	/// Shows template values only, with the level fixed at 1 and the power label hidden.
	/// </summary>
	private void ShowHeroBaseData(int id, bool isFragment) {
		HeroTemplateVO heroTmpl = null;
		HeroSkillTemplateVO heroSkillTmpl = null;
		string heroName = string.Empty;
		
		if (isFragment) { //is fragment
			// A fragment id holds the hero id times 100 plus a remainder, so integer division
			// recovers the hero: fragment 10203 gives hero 102.
			heroTmpl = StaticDataCenter.GetHeroTemplate(id / 100);
			heroSkillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(id / 100, true);

			//fragment id
			HeroFragmentTemplateVO heroFragment = HeroFragmentTemplateVODataCenter.GetTemplateVO(id, true);
			// Returns before any label is touched, so the panel keeps its previous contents.
			if (heroTmpl == null || heroFragment == null) {
				return;
			}

			// The grade colour prefix is closed by "[-]", which ends a colour span in NGUI label
			// markup.
			heroName = MUtils.GetHeroQualityColor(heroFragment.grade) + StormLocalization.Get(heroFragment.nameID) + "[-]";
		} else { //is hero
			heroTmpl = StaticDataCenter.GetHeroTemplate(id);
			heroSkillTmpl =HeroSkillTemplateVODataCenter.GetTemplateVO(id, true);

			heroName = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
		}

		labelPower.gameObject.SetActive(false);
		labelName.text = heroName;
		labelHealthy.text = heroTmpl.hp.ToString();
		labelAttack.text = heroTmpl.attack.ToString();
		labelAttackSpeed.text = heroTmpl.attackSpeed.ToString();
		labelPhyDef.text = heroTmpl.armor.ToString();
		labelMagDef.text = heroTmpl.magicResistance.ToString();
		// Base data passes 0 for the star level, where ShowHeroData passes the hero's traitLv.
		portrait.SetPortrait(heroTmpl, 0, 0, 0);

		labelLevel.text = "LV.1";

		// A hero with no location entry gets an empty position label instead of keeping the
		// previous hero's text.
		HeroLocationTemplateVO heroLocationVo = HeroLocationTemplateVODataCenter.GetTemplateVO(heroTmpl.heroID, true);
		if (heroLocationVo != null) {
			labelHeroPosition.text = StormLocalization.Get(heroLocationVo.heroLocationID);
		} else {
			labelHeroPosition.text = string.Empty;
		}

		//skills
		if ((heroSkillTmpl.skill1 > 0) || (heroSkillTmpl.skill2 > 0) ||  (heroSkillTmpl.skill3 > 0) || (heroSkillTmpl.skill4 > 0)) {
			skillGroup.SetActive(true);

			// Every slot is shown unlocked here. skill4 only counts toward showing the group, and
			// no slot displays it.
			SetSkillInfo(0, heroSkillTmpl.skill1, true, true);
			SetSkillInfo(1, heroSkillTmpl.skill2, true, true);
			SetSkillInfo(2, heroSkillTmpl.skill3, true, true);

			// Runs after the labels receive their text, because the layout uses each label's
			// current height.
			ComputeSkillInfoPositon();
		} else {
			skillGroup.SetActive(false);
		}

		scrollView.ResetPosition();
	}

	private void SetSkillInfo(int index, int skillID, bool isUnlocked, bool isPVE) {
		if (skillID <= 0) {
			skillNameLabelArray[index].gameObject.SetActive(false);
			skillDescLabelArray[index].gameObject.SetActive(false);
		} else {
			skillNameLabelArray[index].gameObject.SetActive(true);
			skillDescLabelArray[index].gameObject.SetActive(true);

			string skillName = string.Empty;
			string skillDesc = string.Empty;
			SkillTemplateVO skillTmpl = StaticDataCenter.GetSkillTemplate(skillID);
			if (skillTmpl != null) {
				skillName = StormLocalization.Get(skillTmpl.nameId);
				skillDesc = StormLocalization.Get(skillTmpl.descId);
			}

			skillNameLabelArray[index].text = skillName;
			skillDescLabelArray[index].text = skillDesc;

			skillNameLabelArray[index].color = (isUnlocked) ? skillNameColors[0] : skillNameColors[1];
			skillDescLabelArray[index].color = (isUnlocked) ? skillDescColors[0] : skillDescColors[1];
		}
	}

	/// <summary>
	/// Stats, level and power come from the server data, while the name, portrait and skill ids
	/// come from templates. isPVESkill selects which skill set is listed.
	/// </summary>
	public void ShowHeroData(HeroData heroData, bool isPVESkill) {
		HeroTemplateVO heroTmpl = heroData.heroTmpl;
		if (heroTmpl == null) {
			// Logs the hero id and leaves the panel unchanged.
			Debug.LogError("the template of heo Id = " + heroData.heroServerData.heroId + "is not found");
			return;
		}
		HeroSkillTemplateVO heroSkillTmpl = HeroSkillTemplateVODataCenter.GetTemplateVO(heroTmpl.heroID, true);
		
		labelPower.gameObject.SetActive(true);
		labelLevel.text = "Lv." + heroData.heroServerData.lv.ToString();
		labelName.text = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
		labelPower.text = heroData.heroServerData.fightPower.ToString();
		labelHealthy.text = heroData.heroServerData.hp.ToString();
		labelAttack.text = heroData.heroServerData.attack.ToString();
		labelAttackSpeed.text = heroData.heroServerData.attackSpeed.ToString();
		labelPhyDef.text = heroData.heroServerData.armor.ToString();
		labelMagDef.text = heroData.heroServerData.magicResistance.ToString();
		portrait.SetPortrait(heroTmpl, (int)heroData.heroServerData.traitLv, 0, 0);
		
		HeroLocationTemplateVO heroLocationVo = HeroLocationTemplateVODataCenter.GetTemplateVO(heroTmpl.heroID, true);
		if (heroLocationVo != null) {
			labelHeroPosition.text = StormLocalization.Get(heroLocationVo.heroLocationID);
		} else {
			labelHeroPosition.text = string.Empty;
		}

		//skills
		bool isAnySkillAdded = false;
		if (isPVESkill) {
			// The group is hidden when all four PVE skill ids are zero or less.
			isAnySkillAdded = (heroSkillTmpl.skill1 > 0) || (heroSkillTmpl.skill2 > 0) ||  (heroSkillTmpl.skill3 > 0) || (heroSkillTmpl.skill4 > 0);
			skillGroup.SetActive(isAnySkillAdded);
			
			if (isAnySkillAdded) {
				// openedSkill is a count. With a value of 2, slots 0 and 1 get the unlocked colour
				// and slot 2 gets the locked colour.
				int openedSkill = GetOpenedSkill(heroTmpl, (int)heroData.heroServerData.traitLv, true);
				SetSkillInfo(0, heroSkillTmpl.skill1, (openedSkill >= 1), true);
				SetSkillInfo(1, heroSkillTmpl.skill2, (openedSkill >= 2), true);
				SetSkillInfo(2, heroSkillTmpl.skill3, (openedSkill >= 3), true);
			}
		} else { //PVP skill
			// The PVP set checks three ids.
			isAnySkillAdded = (heroSkillTmpl.skillPVP1 > 0) || (heroSkillTmpl.skillPVP2 > 0) ||  (heroSkillTmpl.skillPVP3 > 0);
			skillGroup.SetActive(isAnySkillAdded);
			
			if (isAnySkillAdded) {
				int openedSkill = GetOpenedSkill(heroTmpl, (int)heroData.heroServerData.traitLv, false);
				SetSkillInfo(0, heroSkillTmpl.skillPVP1, (openedSkill >= 1), false);
				SetSkillInfo(1, heroSkillTmpl.skillPVP2, (openedSkill >= 2), false);
				SetSkillInfo(2, heroSkillTmpl.skillPVP3, (openedSkill >= 3), false);
			}

		}
		
		// Layout runs only when the group is visible; a hidden group keeps its old positions.
		if (isAnySkillAdded) {
			ComputeSkillInfoPositon();
		}
		scrollView.ResetPosition ();
	}
	
	/// <summary>
	/// Stacks the visible skill slots downward from the background's y and skips hidden slots, so
	/// no gaps remain. Each slot takes a 25 gap, the name height, an 8 gap and then the description
	/// height. Example: starting at y 0 with a 20-high name and a 40-high description, the name
	/// sits at -25, the description at -53, and the next name at -118.
	/// </summary>
	public void ComputeSkillInfoPositon() {
		float y = skillBg.transform.localPosition.y;
		float yLocalPos = y;
		for (int i = 0; i < skillNameLabelArray.Length; i ++) {
			if (skillNameLabelArray[i].gameObject.activeSelf) {
				yLocalPos -= 25;

				Vector3 pos = skillNameLabelArray[i].transform.localPosition;
				pos.y = yLocalPos;
				skillNameLabelArray[i].transform.localPosition = pos;
				yLocalPos -= skillNameLabelArray[i].localSize.y;
				yLocalPos -= 8;
				
				pos = skillDescLabelArray[i].transform.localPosition;
				pos.y = yLocalPos;
				skillDescLabelArray[i].transform.localPosition = pos;
				
				yLocalPos -= skillDescLabelArray[i].localSize.y;
			}
		}
	}
		
	// 返回开放技能等级
	private int GetOpenedSkill(HeroTemplateVO heroTmpl, int stars, bool isPVE) {
		// Returns how many skill slots count as unlocked. Every path that finds no matching data
		// falls back to 1.
		if (heroTmpl.grade <= 1) {
			return 1;
		} else {
			if (stars == 0) { //没进化过的情况
				//如果是角色,减去1个技能
				if (heroTmpl.baseheroID == 0) {
					return 1;
				}
				//如果是武将,且当前ID = 基础ID
				if (heroTmpl.baseheroID > 0 && heroTmpl.baseheroID == heroTmpl.heroID) {
					return 1;
				}
			}

			// The growth key packs the hero id and star level: hero 102 at 3 stars reads entry
			// 10203.
			GrowupskillTemplateVO growupSkillTmpl = GrowupskillTemplateVODataCenter.GetTemplateVO(heroTmpl.heroID * 100 + stars, true);
			if (growupSkillTmpl != null) {
				if (isPVE) { //PVE技能
					// The count is the last element of skillOpen minus 48; a last element of 51
					// gives 3.
					return (growupSkillTmpl.skillOpen[growupSkillTmpl.skillOpen.Length - 1] - 48);	
				} else { //PVP技能
					// skillPVP2 is tested first, so it gives 3 even when skillPVP1 is also 1. When
					// neither is 1, the method falls through to 1.
					if (growupSkillTmpl.skillPVP2 == 1) {
						return 3;
					} else if (growupSkillTmpl.skillPVP1 == 1) {
						return 2;
					}
				}
			}
		}
		
		return 1;
	}

	public void OnClick() {
		// The flag is true only after _OnOpen has run. A panel shown any other way is only
		// deactivated.
		if (isOpenByPanelManager) {
			UIPanelManagerGlobal.instance.ClosePanel("Global/HeroAttributePanel", false);
		} else {
			gameObject.SetActive(false);
		}
	}
}
