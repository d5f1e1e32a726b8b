/*
 * Shows the details of one equipment item for a hero and offers equip, replace or remove. SetData
 * stores the slot position, the item worn in that slot (possibly null) and the hero.
 * showGridItemDetail then shows the item the player picks: its stats, refinement rows and set
 * bonus, plus a single action button. The equip actions send a dress or unsnatch message with the
 * hero key and item bag key, set isEquipBtnClicked and record the hero id in
 * HeroDataCenter.equipmentChangedHeroId. The enhance and refine handlers first check that the
 * feature is opened, then open the enhance/refine panel in mode 1 or 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroChooseEquimentEquipPage : MonoBehaviour {
	
	public UIEquipDetailGrid equipDetailGrid;
	public UIEquipSuitPanel equipSuitPanel;
	public UIIconCtrl equipmentIcon;
	public UILabel lblEquipEnhanceLev;
	public UILabel lblEquipStarLev;
	public UILabel equipmentName;
	public UILabel equipmentDes;
	public UILabel equipmentType;
	public UILabel lblEquipEnhanceLev2;
	public UILabel equipEnhanceproperty1;
	public UILabel equipEnhanceproperty1num;
	public UILabel equipEnhanceproperty2;
	public UILabel equipEnhanceproperty2num;
	public HeroStarQualityCtrl succientStarsCtrl;
	public UISprite succientStars;
	public GameObject uplevelAttObj;
	public UILabel uplevelAtt;
	public UILabel uplevelAttNum;
	public UIButton3 btnXieXia;
	public UIButton3 btnTiHUuan;
	public UIButton3 btnZhuangBei;

	/// <summary>
	/// ShowRefineAtt writes entries 0 to 3, so the list needs four rows.
	/// </summary>
	public List<EquipRefiningAtt> equipRefiningAtts;
	public GameObject equipRefiningAttPanel;
	public UIScrollView equipmentInfoScrollview;

	[HideInInspector]
	public HeroData heroData;
	[HideInInspector]
	public EmEquipPosition equipPosition;
	[HideInInspector]
	public EquipDataInfo equipData;
	[HideInInspector]
	public EquipDataInfo curSlectedEquipData;

	[HideInInspector]
	public bool isEquipBtnClicked;
	
	/// <summary>
	/// Indexed directly by the refine star count in SetSuccientStar. Zero stars hides the sprite,
	/// so entry 0 is never read and counts 1 to 5 are the usable range.
	/// </summary>
	static private string[] imageNamesFiveStar = new string[] {"one_05", "one_05", "two_05", "three_05", "four_05", "five_05"};
	
	public void CloseThisPanel() {
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clears and then stores the state, but does not draw anything; showGridItemDetail refreshes
	/// the display.
	/// </summary>
	public void SetData(EmEquipPosition pos, EquipDataInfo data, HeroData herodata) {
		gameObject.SetActive(true);
		isEquipBtnClicked = false;
		curSlectedEquipData = null;
		heroData = null;
		equipData = null;
		equipPosition = pos;
		if (!gameObject.activeSelf) {
			gameObject.SetActive(true);
		}
		equipData = data;
		curSlectedEquipData = data;
		heroData = herodata;
	}
	public void SlectedEquipmentItem(EquipmentDetailedItemCtrl data)
	{
		showGridItemDetail(data.equipData);
	}
	
	public void showGridItemDetail(EquipDataInfo data) {
		// A null selection is ignored, and the previous display stays.
		if (data == null) {
			return;
		}
		
		curSlectedEquipData = data;
		SetEquipAtt (curSlectedEquipData);
		equipSuitPanel.OpenEquipSuitPanel (curSlectedEquipData, false, heroData, false);

		// All three buttons are hidden first, so exactly one ends up visible.
		btnXieXia.gameObject.SetActive(false);
		btnTiHUuan.gameObject.SetActive(false);
		btnZhuangBei.gameObject.SetActive(false);

		if (equipData != null) {
			// Selecting the worn item offers removal; any other item offers replacement.
			if (curSlectedEquipData.equipBagInfo.key == equipData.equipBagInfo.key) {
				btnXieXia.gameObject.SetActive(true);
			} else {
				btnTiHUuan.gameObject.SetActive(true);
			}
		} else if (curSlectedEquipData.equipBagInfo.heroKey == 0) {
			// With an empty slot, an item no hero wears (heroKey 0) can be equipped directly,
			// while an item worn elsewhere offers replacement.
			btnZhuangBei.gameObject.SetActive(true);
		} else {
			btnTiHUuan.gameObject.SetActive(true);
		}

		equipDetailGrid.UpdateGrid();
	}
	//精炼属性
	public void ShowRefineAtt(EquipBagInfo datainfo){
		//读装备精炼属性模板表。
		SuccinctTemplateVO svo=SuccinctTemplateVODataCenter.GetTemplateVO(datainfo.equipId, false);
		// An equip id with no refine template hides the whole refine block.
		if(svo==null){
			equipRefiningAttPanel.SetActive(false);
		}
		else{
			equipRefiningAttPanel.SetActive(true);
			// An item that was never refined has no refine record, so each row shows 0 against its
			// limit with grade 0. Otherwise the record's current values and grade fill the four
			// rows.
			if(BagDataCenter.GetEquipRefineInfoByKey(datainfo.key)==null){
				
				equipRefiningAtts[0].SetData(svo.succinct1,0,svo.limit1,0);
				equipRefiningAtts[1].SetData(svo.succinct2,0,svo.limit2,0);
				equipRefiningAtts[2].SetData(svo.succinct3,0,svo.limit3,0);
				equipRefiningAtts[3].SetData(svo.succinct4,0,svo.limit4,0);
			}
			else{
				equipRefiningAtts[0].SetData(svo.succinct1,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.curValue1,svo.limit1,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.grade);
				equipRefiningAtts[1].SetData(svo.succinct2,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.curValue2,svo.limit2,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.grade);
				equipRefiningAtts[2].SetData(svo.succinct3,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.curValue3,svo.limit3,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.grade);
				equipRefiningAtts[3].SetData(svo.succinct4,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.curValue4,svo.limit4,BagDataCenter.GetEquipRefineInfoByKey(datainfo.key).equipFinishSuccinct.grade);
			}
		}
	}
	/// <summary>
	/// Clears both enhance rows first, so an item with fewer non-zero stats leaves the rest blank.
	/// Refine rows and the extra refine stat appear only for grades above 2.
	/// </summary>
	public void SetEquipAtt(EquipDataInfo info) {
		equipEnhanceproperty1.text = string.Empty;
		equipEnhanceproperty1num.text = string.Empty;
		equipEnhanceproperty2.text = string.Empty;
		equipEnhanceproperty2num.text = string.Empty;
		EquipTemplateVO equipTemplateInfo = info.equipTemplateVO;
		if(equipTemplateInfo != null && equipTemplateInfo.grade>2){
			ShowRefineAtt(info.equipBagInfo);
		}
		else equipRefiningAttPanel.SetActive(false);
		EquipBagInfo bagInfo = info.equipBagInfo;
		if (equipTemplateInfo != null) {
			equipmentIcon.SetEquipWithOutName(info);
			equipmentName.text = MUtils.GetHeroQualityColor(equipTemplateInfo.grade) + StormLocalization.Get(equipTemplateInfo.nameID) + "[-]";
			lblEquipEnhanceLev.text = string.Format("Lv.{0}", info.equipBagInfo.lv);
			lblEquipEnhanceLev2.text= string.Format("Lv.{0}", info.equipBagInfo.lv);
			lblEquipStarLev.text = BagDataCenter.GetEquipRefineLev(bagInfo.key).ToString();
			SetSuccientStar(BagDataCenter.GetEquipRefineLev(bagInfo.key),equipTemplateInfo.grade);
			equipmentDes.text = StormLocalization.Get(equipTemplateInfo.typeID);
			equipmentType.text = StormLocalization.Get("equipment" + equipTemplateInfo.equipType.ToString());

			// value, valueUp and type are parallel: index i pairs a base stat, its gain per level
			// and its localisation key.
			int[] value = new int[] {equipTemplateInfo.attack, equipTemplateInfo.magicResistance, equipTemplateInfo.armor, equipTemplateInfo.hp};
			int[] valueUp = new int[] {equipTemplateInfo.attackUp, equipTemplateInfo.magicResistanceUp, equipTemplateInfo.armorUp, equipTemplateInfo.hpUp};
			string[] type = new string[]{"EquipRefineType1", "EquipRefineType10", "EquipRefineType2", "EquipRefineType3"};

			// The first non-zero stat fills row 1, and every later one overwrites row 2, so with
			// three non-zero stats the last one ends up in row 2. The value shown is base plus
			// gain times level: attack 100 with gain 10 at Lv.5 shows 150.
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] != 0)
				{
					if (string.IsNullOrEmpty(equipEnhanceproperty1.text))
					{
						equipEnhanceproperty1.text = StormLocalization.Get(type[i]) + ":";
						equipEnhanceproperty1num.text = MUtils.FormatNumber(value[i] + valueUp[i] * info.equipBagInfo.lv);
					}
					else
					{
						equipEnhanceproperty2.text = StormLocalization.Get(type[i]) + ":";
						equipEnhanceproperty2num.text = MUtils.FormatNumber(value[i] + valueUp[i] * info.equipBagInfo.lv);	
					}
				}
			}
			if(equipTemplateInfo.grade>2){
				//精炼增加属性
				advanceTemplateVO svo=StaticDataCenter.GetAdvanceTemplateVO(equipTemplateInfo.equipID,BagDataCenter.GetEquipRefineLev(bagInfo.key));
				// The advance template is keyed by equip id and current refine level; when none
				// exists, the extra stat row is hidden.
				uplevelAttObj.SetActive(svo!=null);
				if(svo!=null){
					uplevelAtt.text=StormLocalization.Get("EquipRefineType"+svo.succinct);
					// The stored value is in hundredths of a percent: 250 shows as 2.5%.
					uplevelAttNum.text=(svo.value/100f).ToString()+"%";
				}
			}
			else uplevelAttObj.SetActive(false);

			equipmentInfoScrollview.ResetPosition();
		}
	}
	/// <summary>
	/// Either star display may be unassigned, and each one is updated only when present.
	/// </summary>
	public void SetSuccientStar(int stars,int grade=1){
		if(succientStarsCtrl!=null){
			succientStarsCtrl.SetStar(stars, 0);
		}
		if (succientStars != null)
		{
			succientStars.gameObject.SetActive(stars > 0);
			if(stars>0){
				succientStars.spriteName= imageNamesFiveStar[stars];
				succientStars.MakePixelPerfect();
			}
		}
	}
	public void onEquipEnhanceClick(){
		// A locked feature shows its unlock hint and opens nothing.
		if(!RoleDataCenter.IsFunctionOpened(FunctionOpenTemplateVO.FC_ID_11_EQUIP_BURNING)){
			NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(FunctionOpenTemplateVO.FC_ID_11_EQUIP_BURNING, true);
			MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
			return;
		}
		if(curSlectedEquipData!=null)
			UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel",new object[]{1,curSlectedEquipData});
		
	}
	
	/// <summary>
	/// Refinement opens only for grade 3 and up, which matches the grade-above-2 test in
	/// SetEquipAtt; lower grades get a notice instead.
	/// </summary>
	public void onEquipRefineClick(){
		if(!RoleDataCenter.IsFunctionOpened(FunctionOpenTemplateVO.FC_ID_35_EQUIP_REFINE)){
			NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(FunctionOpenTemplateVO.FC_ID_35_EQUIP_REFINE, true);
			MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
			return;	
		}
		if(curSlectedEquipData==null)
			return;
		//紫色装备以上的精炼。
		if(curSlectedEquipData.equipTemplateVO.grade>=3)
			UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel",new object[]{2,curSlectedEquipData});
		else
			MUtils.ShowNotice(StormLocalization.Get("EquipRefine_LevNotReach"), null, string.Empty, string.Empty, string.Empty, string.Empty);
	}

	/// <summary>
	/// Replacement sends the same dress message as equipping, with the selected item's key.
	/// </summary>
	public void OnBtnTiHuanClicked() {
		if (curSlectedEquipData != null) {
			isEquipBtnClicked = true;
			EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, curSlectedEquipData.equipBagInfo.key, true);
			HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}
	
	public void OnBtnQiangHuaClicked() {
		if(!RoleDataCenter.IsFunctionOpened(FunctionOpenTemplateVO.FC_ID_11_EQUIP_BURNING)){
			NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(FunctionOpenTemplateVO.FC_ID_11_EQUIP_BURNING, true);
			MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
			return;	
		}
		// Enhancement opens only for a position that MUtils.IsEquip accepts.
		if (MUtils.IsEquip(equipPosition) && curSlectedEquipData != null) {
			//装备强化面板
			UIPanelManagerLocal.instance.OpenPanel("City/EquipEnhanceAndRefiningPanel", new object[] {1, curSlectedEquipData});
		}

	}
	public void OnBtnZhuangBeiClicked() {
		if (curSlectedEquipData != null) {
			EquipCGMessage.CG_Dress_Equip(heroData.heroServerData.key, curSlectedEquipData.equipBagInfo.key, true);
			isEquipBtnClicked = true;
			HeroDataCenter.equipmentChangedHeroId = (int)heroData.heroServerData.heroId;
		}
	}
	
	public void OnBtnXieXiaClicked() {
		// Removal sends the worn item's key, not the selection's.
		if (equipData != null) {
			EquipCGMessage.CG_Unsnatch_Equip(heroData.heroServerData.key, equipData.equipBagInfo.key, true);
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
