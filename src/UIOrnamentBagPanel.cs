/*
 * Lists the player's ornaments in a grid, rebuilding the list whenever ornament-slot or
 * player-info data changes while the panel is open. Opening registers both callbacks and closing
 * removes them, and a counter reset on open decides whether the grid is reordered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIOrnamentBagPanel : UIPanelCtrlBase{
	
	#region Components
	public UISuperGrid grid;
	public GameObject prefabEquipmentListItem;
	#endregion

	private int updateTimes;
	
	protected override void _OnOpen(params object[] obj)
	{
		RequestDataFromDataCenter(true);
	}
	
	protected override void _OnClose ()
	{
		RequestDataFromDataCenter(false);
	}
	
	private void RequestDataFromDataCenter(bool active)
	{
		if (active)
		{
			updateTimes=0;
			// Both data types share one callback, so either update rebuilds the whole list.
			DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI,true);
			DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateGridUI,true);
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateGridUI);
			DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateGridUI);
		}
	}
	
	private void UpdateGridUI(params object[] objs)
	{
		// The counter starts at 0 on open, so the first two rebuilds pass true as the last grid
		// argument and every later one passes false.
		updateTimes ++;
		List<OrnamentDataInfo> itemList =OrnamentDataCenter.GetShiPingsInBagExcludeExp();
		foreach(OrnamentDataInfo info in itemList)
			info.UpdateHeroSortValue();
		itemList.Sort(OrnamentDataInfo.BagListSortFunc);
		grid.SetInfoList<OrnamentDataInfo>(itemList, prefabEquipmentListItem,false,(updateTimes > 2 ? false : true));//updateTimes <= 2即只在开启的时候自动重排；
	}
}
