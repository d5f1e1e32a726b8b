/*
 * Shows the details of one ornament for a hero, with strengthen and refine stat rows, and offers
 * equip, replace or remove. SetData stores the slot position, the hero and the first selection.
 * showOrnmentGridItemDetail then shows a chosen ornament, picks a single action button by
 * comparing it with ornamentData, and fills both stat blocks. The strengthen and refine buttons
 * open a shared panel in mode 0 or 1 and pass along a return panel path, the position, the
 * selection and the hero. The equip actions send dress or unsnatch messages and record the hero id
 * in HeroDataCenter.equipmentChangedHeroId.
 */
using UnityEngine;

public class HeroChooseEquimentOrnamentPage : MonoBehaviour {
	
	public GameObject detailObj;
	public UIIconCtrl equipIcon;
	public UILabel lblName;
	public UILabel lblOrnamentEnhanceLev;
	public UILabel lblOrnamentStarLev;
	public UILabel lblDes;
	public UILabel lblStrengthLv;
	public UILabel lblStrengthProperty1;
	public UILabel lblStrengthAddValue1;
	public UILabel lblStrengthProperty2;
	public UILabel lblStrengthAddValue2;
	public UILabel lblStrengthProperty3;
	public UILabel lblStrengthAddValue3;
	public GameObject refineInfoObj;
	public UILabel lblornamentRefineLv;
	public UILabel lblRefineProperty1;
	public UILabel lblRefineValue1;
	public UILabel lblRefineProperty2;
	public UILabel lblRefineValue2;
	public UILabel lblRefineProperty3;
	public UILabel lblRefineValue3;
	public UIButton3 btnOrnamentXieXia;
	public UIButton3 btnOrnamentTiHUuan;
	public UIButton3 btnOrnamentZhuangBei;
	
	[HideInInspector]
	public HeroData heroData;
	[HideInInspector]
	public EmEquipPosition equipPosition;
	/// <summary>
	/// Compared with the selection to pick the action button. Null makes the slot count as empty,
	/// so only equip is offered.
	/// </summary>
	[HideInInspector]
	public OrnamentDataInfo ornamentData;
	[HideInInspector]
	public OrnamentDataInfo curSlectedOrnamentData;
	
	[HideInInspector]
	public bool isEquipBtnClicked;
	
	public void CloseThisPanel() {
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Only stores state; showOrnmentGridItemDetail refreshes the display for a chosen ornament.
	/// </summary>
	public void SetData(EmEquipPosition pos, OrnamentDataInfo data, HeroData herodata) {
		gameObject.SetActive(true);
		isEquipBtnClicked = false;
		curSlectedOrnamentData = null;
		equipPosition = pos;
		heroData = herodata;
		curSlectedOrnamentData = data;
	}
	
	/// <summary>
	/// data must be non-null, because its fields are read before any check.
	/// </summary>
	public void showOrnmentGridItemDetail(OrnamentDataInfo data) {
		OrnamentDataInfo orDataInfo = data;
		curSlectedOrnamentData = orDataInfo;

		OrnamentsTemplateVO ornamentTempVO = orDataInfo.ornamentsTempVO;
		OrnamentsInfo bagOrnamentInfo =orDataInfo.OrnamentBagInfo;

		btnOrnamentXieXia.gameObject.SetActive(false);
		btnOrnamentTiHUuan.gameObject.SetActive(false);
		btnOrnamentZhuangBei.gameObject.SetActive(false);
		
		// An empty slot always offers equip, without checking whether another hero wears the
		// ornament.
		if (ornamentData != null) {
			if (curSlectedOrnamentData.OrnamentBagInfo.key == ornamentData.OrnamentBagInfo.key) {
				btnOrnamentXieXia.gameObject.SetActive(true);
			} else {
				btnOrnamentTiHUuan.gameObject.SetActive(true);
			}
		} else {
			btnOrnamentZhuangBei.gameObject.SetActive(true);
		}

		// With no template, the labels keep the previous selection's text, although the buttons
		// are already updated.
		if (ornamentTempVO != null) {
			equipIcon.SetOrnamentWithOutName(orDataInfo);
			lblName.text = MUtils.GetHeroQualityColor(ornamentTempVO.grade) + StormLocalization.Get(ornamentTempVO.nameID) + "[-]";
			lblOrnamentEnhanceLev.text = string.Format("Lv.{0}", bagOrnamentInfo.lv);
			lblOrnamentStarLev.text = bagOrnamentInfo.refinelv.ToString();
			lblornamentRefineLv.text = string.Format("Lv.{0}", bagOrnamentInfo.refinelv);
			if (lblDes != null) {
				lblDes.text = StormLocalization.Get(ornamentTempVO.ornamentsTypeID);
			}
			// The refine block shows only for grade 3 and up, but its labels are filled either
			// way.
			refineInfoObj.SetActive(ornamentTempVO.grade >= 3);
			SetStrengthPropertyAttData();
			SetRefinePropertyAttData();
		}
	}
	
	//设置强化属性
	public void SetStrengthPropertyAttData() {
		// Reads curSlectedOrnamentData, so the selection must be set before this is called.
		lblStrengthLv.text = "Lv.0";
		lblStrengthProperty1.text = string.Empty;
		lblStrengthAddValue1.text = string.Empty;
		lblStrengthProperty2.text = string.Empty;
		lblStrengthAddValue2.text = string.Empty;
		lblStrengthProperty3.text = string.Empty;
		lblStrengthAddValue3.text = string.Empty;
		
		OrnamentsTemplateVO ornamentVO = curSlectedOrnamentData.ornamentsTempVO;
		OrnamentsInfo ornamentBagInfo = curSlectedOrnamentData.OrnamentBagInfo;
		
		if (ornamentVO != null && ornamentBagInfo != null) {
			lblStrengthLv.text = "Lv." + ornamentBagInfo.lv.ToString();
			// valueUp, value and type are parallel over eight stats. A stat is listed only when
			// its per-level gain is non-zero, even if its base value is not.
			int[] valueUp = new int[] {ornamentVO.attackUp, ornamentVO.hpUp, ornamentVO.hitUp, ornamentVO.critUp, 
				ornamentVO.dodgeUp, ornamentVO.tenacityup, ornamentVO.blockup, ornamentVO.stormup};
			int[] value = new int[] {ornamentVO.attack, ornamentVO.hp, ornamentVO.hit, ornamentVO.crit, 
				ornamentVO.dodge, ornamentVO.tenacity, ornamentVO.block, ornamentVO.storm};
			string[] type = new string[]{"EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", 
				"EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};
			for (int i = 0; i < valueUp.Length; i++)
			{
				if (valueUp[i] != 0)
				{
					// Rows fill in order by finding the first empty value label; stats beyond the
					// third are dropped.
					if (lblStrengthAddValue1.text == string.Empty)
					{
						lblStrengthProperty1.text = StormLocalization.Get(type[i]);
						// Indices 0 and 1 are flat numbers. From index 2 on, the value is in
						// hundredths of a percent: base 300 with gain 50 at Lv.4 shows 5%.
						if (i > 1) {lblStrengthAddValue1.text = ((value[i] + valueUp[i] * ornamentBagInfo.lv) / 100f).ToString() + "%";}
						else {lblStrengthAddValue1.text = (value[i] + valueUp[i] * ornamentBagInfo.lv).ToString();}
					}
					else if (lblStrengthAddValue2.text == string.Empty)
					{
						lblStrengthProperty2.text = StormLocalization.Get(type[i]);
						if (i > 1) {lblStrengthAddValue2.text = ((value[i] + valueUp[i] * ornamentBagInfo.lv) / 100f).ToString() + "%";}
						else {lblStrengthAddValue2.text = (value[i] + valueUp[i] * ornamentBagInfo.lv).ToString();}
					}
					else if (lblStrengthAddValue3.text == string.Empty)
					{
						lblStrengthProperty3.text = StormLocalization.Get(type[i]);
						if (i > 1) {lblStrengthAddValue3.text = ((value[i] + valueUp[i] * ornamentBagInfo.lv) / 100f).ToString() + "%";}
						else {lblStrengthAddValue3.text = (value[i] + valueUp[i] * ornamentBagInfo.lv).ToString();}
					}
				}
			}
		}
	}
	
	//设置精炼属性
	public void SetRefinePropertyAttData() {
		lblRefineProperty1.text = string.Empty;
		lblRefineValue1.text = string.Empty;
		lblRefineProperty2.text = string.Empty;
		lblRefineValue2.text = string.Empty;
		lblRefineProperty3.text = string.Empty;
		lblRefineValue3.text = string.Empty;
		
		OrnamentsTemplateVO ornamentVO = curSlectedOrnamentData.ornamentsTempVO;
		OrnamentsInfo ornamentBagInfo = curSlectedOrnamentData.OrnamentBagInfo;
		
		// Keyed by ornament id and refine level. With no template, all eight values stay 0 and
		// every row stays blank.
		OrnamentsRefineTemplateVO refineTmpl = StaticDataCenter.GetOrnamentsRefineTemplateVO(ornamentVO.ornamentsID, ornamentBagInfo.refinelv);
		int[] value = new int[8];
		if (refineTmpl != null) {
			value[0] = refineTmpl.attackUp2;
			value[1] = refineTmpl.hpUp2;
			value[2] = refineTmpl.hitUp2;
			value[3] = refineTmpl.critUp2;
			value[4] = refineTmpl.dodgeUp2;
			value[5] = refineTmpl.tenacityup2;
			value[6] = refineTmpl.blockUp2;
			value[7] = refineTmpl.stormUp2;
		}
		// Same stat order as the strengthen block, so index i names the same stat in both.
		string[] type = new string[] {"EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", 
			"EquipRefineType5", "EquipRefineType8", "EquipRefineType9"};
		// Every refine value is shown as a percentage, so 150 becomes 1.5%. Rows fill in order,
		// and stats past the third are dropped.
		for (int i = 0; i < value.Length; i++)
		{
			if (value[i] != 0)
			{
				if (string.IsNullOrEmpty(lblRefineProperty1.text))
				{
					lblRefineProperty1.text = StormLocalization.Get(type[i]) + ":";
					lblRefineValue1.text = (value[i] / 100f).ToString() + "%";
				}
				else if (string.IsNullOrEmpty(lblRefineProperty2.text))
				{
					lblRefineProperty2.text = StormLocalization.Get(type[i]) + ":";
					lblRefineValue2.text = (value[i] / 100f).ToString() + "%";
				}
				else if (string.IsNullOrEmpty(lblRefineProperty3.text))
				{
					lblRefineProperty3.text = StormLocalization.Get(type[i]) + ":";
					lblRefineValue3.text = (value[i] / 100f).ToString() + "%";
				}
			}
		}
	}
	
	/// <summary>
	/// Passes the selection twice, with mode 0 for strengthening, a return panel path, the slot
	/// position and the hero.
	/// </summary>
	public void OnBtnOrnamentQiangHuaClicked() {
		if (curSlectedOrnamentData != null) {
			UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", 
				new object[] {curSlectedOrnamentData, 0, "City/HeroChooseEquimentPanel", equipPosition, curSlectedOrnamentData, heroData});
		}
	}
	
	/// <summary>
	/// Same arguments as strengthening, but mode 1 opens refining.
	/// </summary>
	public void OnBtnOrnamentJingLianClicked() {
		if (curSlectedOrnamentData != null) {
			UIPanelManagerLocal.instance.OpenPanel("City/OrnamentStrengthAndRefiningPanel", 
				new object[] {curSlectedOrnamentData, 1, "City/HeroChooseEquimentPanel", equipPosition, curSlectedOrnamentData, heroData});
		}
	}

	public void OnBtnTiHuanClicked() {
		if (curSlectedOrnamentData != null) {
			isEquipBtnClicked = true;
			// Replacement sends the same dress message as equipping, with the selected ornament's
			// key.
			OrnamentCGMessage.CG_Dress_Ornaments(heroData.heroServerData.key, curSlectedOrnamentData.OrnamentBagInfo.key, true);
			HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}
	
	public void OnBtnZhuangBeiClicked() {
		if (curSlectedOrnamentData != null) {
			OrnamentCGMessage.CG_Dress_Ornaments(heroData.heroServerData.key, curSlectedOrnamentData.OrnamentBagInfo.key, true);
			isEquipBtnClicked = true;
			HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}
	
	public void OnBtnXieXiaClicked() {
		// Removal sends the worn ornament's key, not the selection's.
		if (ornamentData != null) {
			OrnamentCGMessage.CG_Unsnatch_Ornaments(heroData.heroServerData.key, ornamentData.OrnamentBagInfo.key, true);
			isEquipBtnClicked = true;
			HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}
	
	public void OnReinforceBtnClicked()
	{
		Debug.Log("OnReinforceBtnClicked");
	}
	
	public void OnEquipBtnClicked()
	{
		Debug.Log("OnEquipBtnClicked");
	}
}
