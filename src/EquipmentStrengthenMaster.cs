/*
 * Builds the equipment and ornament mastery panel for one hero, which has four tabs: equip
 * strengthen, equip refine, ornament strengthen and ornament refine. _OnOpen reads the hero and
 * its equip and ornament counts, and SetData sorts every mastery template into four static lists
 * by type. Each tab handler then builds per-slot progress rows, picks the current and last mastery
 * IDs, and calls SetEquipMasterData to draw the current and next bonus levels. The static lists,
 * curSelTab and curHeroAttributeBean are also read by EquipmentStrengthenMasterItem when the grid
 * draws its rows. The static tip helpers share four scratch arrays with the panel through
 * SetMasterProperty.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One grid row: the level, grade, icon and name of a single equipped piece, or all defaults for an
/// empty slot.
/// </summary>
public class EquipMasterInfo
{
	public int equipLv;
	public int equipGrade;
	public int equipIcon;
	public string equipName;
}

public class EquipmentStrengthenMaster : UIPanelCtrlBase
{
	public GameObject prefabItem;
	public UISuperGrid masterGrid;

	public GameObject noGroup;
	public UILabel noNextMasterLevel;                        
	public List<UILabel> noNextAttDesList;
	public GameObject haveGroup;
	public UILabel currentMasterLevel;															   
	public List<UILabel> haveCurAttDesList;
	public UILabel nextMasterLevel;
	public List<UILabel> haveNextAttDesList;
	public GameObject masterFullLevel;

	public List<GameObject> lightObjList;
	public List<GameObject> sliceObjList;

	/// <summary>
	/// Static so that grid items can read the hero's mastery IDs without holding a panel reference.
	/// </summary>
	public static HeroAttributeBean curHeroAttributeBean;
	private int equipmentMasterID;
	private int equipCount;
	private int ornamentCount;
	
	/// <summary>
	/// tempMasterID is the template shown as current, and tempFullMasteID is the last template ID
	/// of the active tab's list.
	/// </summary>
	private int tempMasterID;
	private int tempFullMasteID;
	/// <summary>
	/// Index of the active tab, from 0 to 3, or -1 before any tab is chosen; grid items switch on
	/// it.
	/// </summary>
	public static int curSelTab = - 1;
	
	private List<EquipMasterInfo> tempEquipMasterInfoList;
	
	private static EquipmentStrengthenMaster instance;
	public static EquipmentStrengthenMaster Instance
	{
		get{ return instance; }
	}
	
	/// <summary>
	/// Mastery templates split by equipMasterType 1 to 4, in template-array order; each tab treats
	/// its first entry as the lowest level and its last as the highest.
	/// </summary>
	public static List<EquipMasterTemplateVO> equipStrengList = new  List<EquipMasterTemplateVO>();
	public static List<EquipMasterTemplateVO> equipSuccinctList = new  List<EquipMasterTemplateVO>();
	public static List<EquipMasterTemplateVO> ornamentsStrengList = new  List<EquipMasterTemplateVO>();
	public static List<EquipMasterTemplateVO> ornamentsRefineList = new  List<EquipMasterTemplateVO>();
	
	/// <summary>
	/// Scratch slots for the four properties of one template, filled by SetMasterProperty and read
	/// right after by the display and tip code.
	/// </summary>
	private static string[] attDes = new string[4];
	private static int[] attType = new int[4];
	private static int[] attValue = new int[4];
	private static int[] attPercent = new int[4];
	
	private EquipDataInfo[] equipdatas;
	private OrnamentDataInfo[] ornamentDatas;

	protected override void _OnOpen(params object[] obj)
	{
		instance = this;
		base._OnOpen(obj);
		curSelTab = -1;
		// Expects the hero bean, then the equip count, then the ornament count; with fewer
		// arguments only an error is logged and the earlier values stay in use.
		if(obj.Length > 2)
		{
			curHeroAttributeBean = obj[0] as HeroAttributeBean;
			equipCount = (int)obj[1];
			ornamentCount = (int)obj[2];
		}
		else
		{
			Debug.LogError("obj is null");
		}
		
		SetData();
		// Opens on equip strengthen when all 4 equips are worn, otherwise on ornament strengthen
		// when 2 ornaments are worn; with neither, no tab is drawn.
		if(equipCount == 4)
		{
			OnClickEquipStrengthen();
		}
		else if(ornamentCount == 2)
		{
			OnClickOrnamentStrengthen();
		}
		DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
	}
	
	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
	}
	
	private void SetData()
	{
		// The lists are rebuilt on each open, so templates are never added twice.
		equipStrengList.Clear();
		equipSuccinctList.Clear();
		ornamentsStrengList.Clear();
		ornamentsRefineList.Clear();
		for(int i=0; i<EquipMasterTemplateVODataCenter.instance.array.Length; i++)
		{
			EquipMasterTemplateVO masterTemplateVO = EquipMasterTemplateVODataCenter.instance.array[i];
			// Templates whose type is not 1 to 4 fall into no list.
			switch(masterTemplateVO.equipMasterType)
			{
				case 1:
					equipStrengList.Add(masterTemplateVO);
					break;
				case 2:
					equipSuccinctList.Add(masterTemplateVO);
					break;
				case 3:
					ornamentsStrengList.Add(masterTemplateVO);
					break;
				case 4:
					ornamentsRefineList.Add(masterTemplateVO);
					break;
			}
		}
		
		tempEquipMasterInfoList = new List<EquipMasterInfo>();
		
		// Slot arrays for this hero; the tab handlers walk them in order, and a null entry means
		// an empty slot.
		equipdatas = BagDataCenter.GetEquipsOnHero(curHeroAttributeBean.key);
		ornamentDatas = OrnamentDataCenter.GetOrnamentsOnHero(curHeroAttributeBean.key);
	}
	
	private void OnHeroDataUpdated(params object[] paras)
	{
	}
	
	/// <summary>
	/// Copies a template's four property types, values and percentages into the static arrays, and
	/// builds localization keys from the property types.
	/// </summary>
	private static void SetMasterProperty(int tempMasterID)
	{
		attType[0] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).propertyType1;
		attType[1] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).propertyType2;
		attType[2] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).propertyType3;
		attType[3] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).propertyType4;
		
		attValue[0] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).value1;
		attValue[1] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).value2;
		attValue[2] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).value3;
		attValue[3] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).value4;
		
		attPercent[0] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).percentage1;
		attPercent[1] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).percentage2;
		attPercent[2] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).percentage3;
		attPercent[3] = EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).percentage4;
		
		for(int i=0; i<attType.Length; i++)
		{
			attDes[i] = "EquipRefineType" + attType[i];
		}
	}
	
	/// <summary>
	/// Branches on whether the hero has any mastery on this tab (equipmentMasterID 0) and draws the
	/// current and next bonus groups, then refreshes the slot grid.
	/// </summary>
	public void SetEquipMasterData()
	{
		// Not active yet, so the first template of the tab's list is shown as the goal; for
		// example, with IDs 101 to 105, level 101 is shown.
		if(equipmentMasterID == 0)
		{
			noGroup.SetActive(true);
			haveGroup.SetActive(false);
			noNextMasterLevel.text = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).equipMasterNameId);
			SetMasterProperty(tempMasterID);
			for(int i=0; i<noNextAttDesList.Count; i++)
			{
				string valueStr = string.Empty;
				if(attValue[i] != 0)
				{
					valueStr = attValue[i].ToString();
				}
				
				if(attPercent[i] != 0)
				{
					// When both a flat value and a percentage are set, the percentage text
					// replaces the flat value.
					valueStr = MUtils.GetPercentString(attPercent[i]);
				}
				noNextAttDesList[i].text = "[ffd535]" + StormLocalization.Get(attDes[i]) + "[-]     " + "[0eed00]+" + valueStr + "[-]";
				// Rows whose property has neither a value nor a percentage are hidden.
				noNextAttDesList[i].gameObject.SetActive(!(attValue[i] == 0 && attPercent[i] == 0));
			}
		}
		else
		{
			noGroup.SetActive(false);
			haveGroup.SetActive(true);
			masterFullLevel.SetActive(false);
			nextMasterLevel.gameObject.SetActive(true);
			// The arrays must be filled before the label loop below reads them.
			SetMasterProperty(tempMasterID);
			currentMasterLevel.text = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID).equipMasterNameId);
			for(int i=0; i<haveCurAttDesList.Count; i++)
			{
				string valueStr2 = string.Empty;
				if(attValue[i] != 0)
				{
					valueStr2 = attValue[i].ToString();
				}
				
				if(attPercent[i] != 0)
				{
					valueStr2 = MUtils.GetPercentString(attPercent[i]);
				}
				haveCurAttDesList[i].text = "[ffd535]" + StormLocalization.Get(attDes[i]) + "[-]     " + "[0eed00]+" + valueStr2 + "[-]";
				haveCurAttDesList[i].gameObject.SetActive(!(attValue[i] == 0 && attPercent[i] == 0));
			}
			
			// For example, with current 103 and last 105, the next level shown is 104; at 105 the
			// full-level marker appears instead.
			if(equipmentMasterID < tempFullMasteID)
			{
				// Assumes that IDs within a tab are consecutive, so the next level is the current
				// ID plus one.
				SetMasterProperty(tempMasterID + 1);
				nextMasterLevel.text = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempMasterID + 1).equipMasterNameId);
				for(int i=0; i<haveNextAttDesList.Count; i++)
				{
					string valueStr2 = string.Empty;
					if(attValue[i] != 0)
					{
						valueStr2 = attValue[i].ToString();
					}
					
					if(attPercent[i] != 0)
					{
						valueStr2 = MUtils.GetPercentString(attPercent[i]);
					}
					haveNextAttDesList[i].text = "[ffd535]" + StormLocalization.Get(attDes[i]) + "[-]     " + "[0eed00]+" + valueStr2 + "[-]";
					haveNextAttDesList[i].gameObject.SetActive(!(attValue[i] == 0 && attPercent[i] == 0));
				}
			}
			else
			{
				nextMasterLevel.gameObject.SetActive(false);
				masterFullLevel.SetActive(true);
			}
		}
		// The grid is refreshed in both branches; its items read curSelTab and the static lists to
		// size their progress bars.
		masterGrid.SetInfoList(tempEquipMasterInfoList, prefabItem);
	}
	
	public void OnClickEquipStrengthen()
	{
		// The tab index is set before the count check, so it changes even when the tab is refused.
		curSelTab = 0;
		// All 4 equips must be worn, otherwise a tip is shown and the view is left unchanged.
		if(equipCount < 4)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipFourEquip"));
			return;
		}
		SetBtnState(curSelTab);
		tempEquipMasterInfoList.Clear();
		// Empty slots still add a default row, so the grid keeps one entry per slot.
		for(int i=0; i<equipdatas.Length; i++)
		{
			if(equipdatas[i] != null)
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				temp.equipLv = equipdatas[i].equipBagInfo.lv;
				temp.equipGrade = equipdatas[i].equipTemplateVO.grade;
				temp.equipIcon = equipdatas[i].equipTemplateVO.piture;
				temp.equipName = equipdatas[i].equipTemplateVO.name;
				tempEquipMasterInfoList.Add(temp);
			}
			else
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				tempEquipMasterInfoList.Add(temp);
			}
		}
		equipmentMasterID = (int)curHeroAttributeBean.equipStrengId;
		// Zero means no mastery is active, so the list's first template is shown as the goal.
		tempMasterID = equipmentMasterID == 0 ? equipStrengList[0].ID : equipmentMasterID;
		tempFullMasteID = equipStrengList[equipStrengList.Count - 1].ID;
		
		SetEquipMasterData();
	}
	
	public void OnClickEquipRefine()
	{
		curSelTab = 1;
		if(equipCount < 4)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipFourEquip"));
			return;
		}
		SetBtnState(curSelTab);
		
		tempEquipMasterInfoList.Clear();
		for(int i=0; i<equipdatas.Length; i++)
		{
			if(equipdatas[i] != null)
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				// Refine level is looked up by bag key, unlike the strengthen tab, which reads the
				// item's own level.
				temp.equipLv = BagDataCenter.GetEquipRefineLev(equipdatas[i].equipBagInfo.key);
				temp.equipGrade = equipdatas[i].equipTemplateVO.grade;
				temp.equipIcon = equipdatas[i].equipTemplateVO.piture;
				temp.equipName = equipdatas[i].equipTemplateVO.name;
				tempEquipMasterInfoList.Add(temp);
			}
			else
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				tempEquipMasterInfoList.Add(temp);
			}
		}
		equipmentMasterID = (int)curHeroAttributeBean.equipSuccinctId;
		tempMasterID = equipmentMasterID == 0 ? equipSuccinctList[0].ID : equipmentMasterID;
		tempFullMasteID = equipSuccinctList[equipSuccinctList.Count - 1].ID;
		
		SetEquipMasterData();
	}
	
	public void OnClickOrnamentStrengthen()
	{
		curSelTab = 2;
		// Ornament tabs need 2 worn ornaments.
		if(ornamentCount < 2)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipTwoOrnament"));
			return;
		}
		SetBtnState(curSelTab);
		
		tempEquipMasterInfoList.Clear();
		for(int i=0; i<ornamentDatas.Length; i++)
		{
			if(ornamentDatas[i] != null)
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				temp.equipLv = ornamentDatas[i].OrnamentBagInfo.lv;
				temp.equipGrade = ornamentDatas[i].ornamentsTempVO.grade;
				temp.equipIcon = ornamentDatas[i].ornamentsTempVO.piture;
				temp.equipName = ornamentDatas[i].ornamentsTempVO.name;
				tempEquipMasterInfoList.Add(temp);
			}
			else
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				tempEquipMasterInfoList.Add(temp);
			}
		}
		equipmentMasterID = (int)curHeroAttributeBean.ornamentsStrengId;
		tempMasterID = equipmentMasterID == 0 ? ornamentsStrengList[0].ID : equipmentMasterID;
		tempFullMasteID = ornamentsStrengList[ornamentsStrengList.Count - 1].ID;
		
		SetEquipMasterData();
	}
	
	public void OnClickOrnamentRefine()
	{
		curSelTab = 3;
		if(ornamentCount < 2)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("EquipMaster_EquipTwoOrnament"));
			return;
		}
		SetBtnState(curSelTab);
		
		tempEquipMasterInfoList.Clear();
		for(int i=0; i<ornamentDatas.Length; i++)
		{
			if(ornamentDatas[i] != null)
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				// Uses the ornament's refinelv, where the strengthen tab uses lv.
				temp.equipLv = ornamentDatas[i].OrnamentBagInfo.refinelv;
				temp.equipGrade = ornamentDatas[i].ornamentsTempVO.grade;
				temp.equipIcon = ornamentDatas[i].ornamentsTempVO.piture;
				temp.equipName = ornamentDatas[i].ornamentsTempVO.name;
				tempEquipMasterInfoList.Add(temp);
			}
			else
			{
				EquipMasterInfo temp = new EquipMasterInfo();
				tempEquipMasterInfoList.Add(temp);
			}
		}
		equipmentMasterID = (int)curHeroAttributeBean.ornamentsRefineId;
		tempMasterID = equipmentMasterID == 0 ? ornamentsRefineList[0].ID : equipmentMasterID;
		tempFullMasteID = ornamentsRefineList[ornamentsRefineList.Count - 1].ID;
		
		SetEquipMasterData();
	}
	
	/// <summary>
	/// The light object at the chosen index is shown and every other slice is shown instead, so
	/// exactly one tab appears highlighted.
	/// </summary>
	public void SetBtnState(int tempIndex)
	{
		for(int i=0; i<sliceObjList.Count; i++)
		{
			sliceObjList[i].SetActive(i != tempIndex);
		}
		
		for(int i=0; i<lightObjList.Count; i++)
		{
			lightObjList[i].SetActive(i == tempIndex);
		}
	}
	
	/// <summary>
	/// Static so it can be called without an open panel; it pops the activation tip and then one
	/// tip per non-zero property of the new level.
	/// </summary>
	public static void SetMasterUpTip(int tempID)
	{
		string masterName = StormLocalization.Get(EquipMasterTemplateVODataCenter.GetTemplateVO(tempID).equipMasterNameId);
		UIPopTipsManager.PopText(MUtils.GetHeroQualityColor(1) + masterName + StormLocalization.Get("EquipMaster_AlreadyActive"));

		// This overwrites the shared scratch arrays, so an open panel's next draw calls
		// SetMasterProperty again before it reads them.
		SetMasterProperty(tempID);
		AttValueChange(1, "+");
	}
	
	public static void SetMasterDownTip(int tempID)
	{
		UIPopTipsManager.PopText(MUtils.GetHeroQualityColor(4) + StormLocalization.Get("EquipMaster_EquipOff"));
		// Same as the up tip, but with quality colour 4 and a minus sign for each lost property.
		SetMasterProperty(tempID);
		AttValueChange(4, "-");
	}
	
	/// <summary>
	/// Pops one tip per property that has a value or a percentage, with the percentage text taking
	/// priority, as in the panel rows.
	/// </summary>
	public static void AttValueChange(int colorValue, string flag)
	{
		for(int i=0; i<attDes.Length; i++)
		{
			string valueStr = string.Empty;
			if(attValue[i] != 0)
			{
				valueStr = attValue[i].ToString();
			}
			
			if(attPercent[i] != 0)
			{
				valueStr = MUtils.GetPercentString(attPercent[i]);
			}
			
			if(attValue[i] != 0 || attPercent[i] != 0)
			{
				UIPopTipsManager.PopText(MUtils.GetHeroQualityColor(colorValue) + StormLocalization.Get(attDes[i]) + flag + valueStr);
			}
		}
	}
}
