/*
 * Draws one slot row in the mastery grid: the item's icon and name, plus a bar of its level
 * against the level the mastery needs. The target comes from the static state of
 * EquipmentStrengthenMaster, that is the selected tab, the hero's mastery ID and the template
 * lists, so that panel must set these before the grid is filled.
 */
using UnityEngine;

public class EquipmentStrengthenMasterItem : UISuperGridItemCtrl
{
	public UISlider equipMasterSlider;
	public UILabel equipMasterProcess;
	public UIIconCtrl equipIcon;

	private EquipMasterInfo equipMasterInfo;
	private int totalProcess;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		base.SetInfo(data);
		
		// Empty slots carry a default EquipMasterInfo, so they show level 0 with grade 0.
		equipMasterInfo = data.mDataBase as EquipMasterInfo;
		equipIcon.SetInfo(
			MUtils.GetHeroQualityColor(equipMasterInfo.equipGrade) + equipMasterInfo.equipName + "[-]", 0, 
			equipMasterInfo.equipIcon, equipMasterInfo.equipGrade, 0);   
		int currentMasterID = 0;
		int fullMasterLevel = 0;
		int tempID = 0;
		// With curSelTab at -1 no case matches and tempID stays 0, so the lookup below uses
		// template 0.
		switch(EquipmentStrengthenMaster.curSelTab)
		{
			case 0:
				currentMasterID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.equipStrengId;
				tempID = currentMasterID == 0 ? EquipmentStrengthenMaster.equipStrengList[0].ID : currentMasterID;
				fullMasterLevel = EquipmentStrengthenMaster.equipStrengList[EquipmentStrengthenMaster.equipStrengList.Count - 1].ID;
				break;
			case 1:
				currentMasterID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.equipSuccinctId;
				tempID = currentMasterID == 0 ? EquipmentStrengthenMaster.equipSuccinctList[0].ID : currentMasterID;
				fullMasterLevel = EquipmentStrengthenMaster.equipSuccinctList[EquipmentStrengthenMaster.equipSuccinctList.Count - 1].ID;
				break;
			case 2:
				currentMasterID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.ornamentsStrengId;
				tempID = currentMasterID == 0 ? EquipmentStrengthenMaster.ornamentsStrengList[0].ID : currentMasterID;
				fullMasterLevel = EquipmentStrengthenMaster.ornamentsStrengList[EquipmentStrengthenMaster.ornamentsStrengList.Count - 1].ID;
				break;
			case 3:
				currentMasterID = (int)EquipmentStrengthenMaster.curHeroAttributeBean.ornamentsRefineId;
				tempID = currentMasterID == 0 ? EquipmentStrengthenMaster.ornamentsRefineList[0].ID : currentMasterID;
				fullMasterLevel = EquipmentStrengthenMaster.ornamentsRefineList[EquipmentStrengthenMaster.ornamentsRefineList.Count - 1].ID;
				break;
		}
		
		// When nothing is active, the target is the first level's parameter; when active, the
		// target is the next level's parameter, or the current one at max level.
		if(currentMasterID == 0)
		{	//没激活
			totalProcess = EquipMasterTemplateVODataCenter.GetTemplateVO(tempID).parameter;
		}
		else
		{	//已经激活
			if(tempID < fullMasterLevel)
			{	//没到达最高等级
				// Relies on consecutive IDs, as the panel does.
				totalProcess = EquipMasterTemplateVODataCenter.GetTemplateVO(tempID + 1).parameter;
			}
			else
			{	
				totalProcess = EquipMasterTemplateVODataCenter.GetTemplateVO(tempID).parameter;
			}
		}
		// For example, an equipLv of 30 against a parameter of 40 gives a bar at 0.75 and the text
		// "30/40".
		equipMasterSlider.value = (float)equipMasterInfo.equipLv / (float)totalProcess;
		equipMasterProcess.text = equipMasterInfo.equipLv + "/" + totalProcess;
	}
}
