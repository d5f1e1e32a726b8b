/*
 * Bag screen. On open it binds a GridAdapter to the grid with a key-based equality test and
 * subscribes to item and equip-compose data updates, which it unsubscribes on close. Each item
 * update rebuilds the grid from the bag contents, padded with empty entries up to a whole number
 * of pages. Clicking a cell shows its detail panel. After onSellClick switches to sell mode,
 * clicks instead collect sellable items into sellList.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIBagPanel : UIPanelCtrlBase {
	//背包界面
	public UISuperGrid bagItemGrid;
	/// <summary>
	/// 装备 道具界面物品
	/// </summary>
	public GameObject bagItemPrefab;

	public UILabel gridLimitLabel;
	public GameObject itemDetail; //道具详细信息
	public GameObject noSelectLabel;

	bool isSellMode;

	List<object> sellList;

	GridAdapter itemGridAdapter;


	/// <summary>
	/// Equality test for the GridAdapter: two objects are equal if they are the same reference or
	/// both have bag info with the same key. Null on either side is never equal. Both objects are
	/// cast to ItemDataInfo, so they must be that type.
	/// </summary>
	bool isItemEquel(object leftObj, object rightObj){
		
		if(rightObj == null || leftObj == null){
			return false;
		}
		
		if(leftObj == rightObj){
			return true;
		}
		
		ItemDataInfo itemBagLeft = (ItemDataInfo)leftObj;
		ItemDataInfo itemBagRight = (ItemDataInfo)rightObj;
		if(itemBagLeft.itemBagInfo == null ||itemBagRight.itemBagInfo == null){
			return false;
		}
		
		if(itemBagLeft.itemBagInfo.key == itemBagRight.itemBagInfo.key){
			return true;
		}
		return false;
		
	}


	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		isSellMode = false;

		// The adapter is added once and kept across reopenings, while Init runs on every open.
		if (itemGridAdapter == null) {
		    itemGridAdapter = gameObject.AddComponent<GridAdapter>() as GridAdapter;
		}
		itemGridAdapter.Init(bagItemGrid, isItemEquel);

		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, itemDataUpdate,true);
		DynamicDataCenter.RequestData(EmDataType.BAG_COMPOSE_EQUIP,BagComposeEquip,true);
		// sellList is recreated on each open, so earlier selections are dropped.
		sellList = new List<object>();
	}

	protected override void _OnClose ()
	{
		base._OnClose ();
		DynamicDataCenter.RemoveCallBack (EmDataType.ITEM_IN_SLOT, itemDataUpdate);
		DynamicDataCenter.RemoveCallBack(EmDataType.BAG_COMPOSE_EQUIP,BagComposeEquip);
	}

	public void itemDataUpdate(params object[] paras){
		TDDebug.LogUI(" bagui :  itemDataUpdate");
		hideAllDetail ();
		refreshItemGrid ();
	}
	
	public void BagComposeEquip(params object[] paras)
	{
		// Calls without a payload are ignored. Otherwise the equip detail panel opens for the
		// composed item.
		if(paras.Length==0)
		{
			return;
		}
		GC_Compose_BagInfo_Msg tempData=(GC_Compose_BagInfo_Msg)paras[0];
		UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel",tempData.itemId,(long)0,true);
		
	}

	public void refreshItemGrid(){


		List<ItemDataInfo> bagDataList = BagDataCenter.GetItemsInBag();
		List<ItemDataInfo> bagList = new List<ItemDataInfo>();
		int itemCount = 0;
		// Copies the items into a new list, so the padding below is added only to this copy.
		foreach (ItemDataInfo tempData in bagDataList) {
			bagList.Add(tempData);
			itemCount++;
		}

		int allCount=bagList.Count;
		int onePageCount=constantTemplateVODataCenter.GetTemplateVO(1).bagPage;
		int pageMaterial;
		// Rounds capacity up to whole pages, with at least one page. With 20 per page, 0 to 20
		// items give 20, 21 give 40, and 40 give 40.
		if (allCount < onePageCount) {
			pageMaterial=onePageCount;
		} else {
			pageMaterial=(allCount%onePageCount==0)?(allCount/onePageCount)*onePageCount:((allCount/onePageCount)+1)*onePageCount;
		}
		gridLimitLabel.text = itemCount + "/" + pageMaterial;

		// The rest is filled with empty ItemDataInfo entries, which have no template and so render
		// as empty cells.
		for (; itemCount<pageMaterial; itemCount++) {
			ItemDataInfo noInfo=new ItemDataInfo();
			bagList.Add (noInfo);
		}
				
		refreshGrid<ItemDataInfo>(bagList);
	}

	public void refreshGrid <T>(List<T> bagList){


		if(bagList == null){ 
			itemGridAdapter.ClearObjList();
			return;
		}

		if (isSellMode) {
			itemGridAdapter.SetInfoList(bagList,bagItemPrefab,gameObject,"onBagItemClick",false);
		}else
		{
			itemGridAdapter.SetInfoList(bagList,bagItemPrefab,gameObject,"onBagItemClick",true);
		}
	}

	//处理背包物品点击事件
	public void onBagItemClick (UIBagItemDetail bagItemDetail)
	{
		object info = bagItemDetail.bagSlotInfo;
		// In sell mode, cells that cannot be sold are refused, and the tip appears only when the
		// cell holds an info object. Each item is added once, checked by reference through
		// List.Contains.
		if (isSellMode) {
			if(!bagItemDetail.isCansell)
			{
				if (info != null) {
					UIPopTipsManager.PopText(StormLocalization.Get("BagItemCanNotSale"),true);
				}

				return;
			}
			if (info!=null && ! sellList.Contains (info)) {
				sellList.Add (info);
			}
		} else {
			showGridItemDetail(info);
		}
	}

	private void showGridItemDetail(object info)
	{
		ItemDataInfo itemInfo=info as ItemDataInfo;
		// Padding cells have no template, so clicking one hides the detail and shows the
		// no-selection label.
		if (itemInfo == null || itemInfo.itemTemplateVO == null) {
			hideAllDetail ();
			noSelectLabel.SetActive(true);
			return;
		}
		noSelectLabel.SetActive(false);
		showItemDetail (info);
	}


	//展示背包格内容详细内容
	public void showItemDetail (object bagSlotInfo)
	{
		hideAllDetail ();
		itemDetail.SetActive (true);

		ItemDataInfo itemBagSlot = bagSlotInfo as ItemDataInfo;
		ItemDetailTab itemDeailTab=itemDetail.GetComponent<ItemDetailTab>();
		itemDeailTab.RefreshDetail(itemBagSlot);
	}

	//隐藏所有详细界面
	private void hideAllDetail ()
	{
		itemDetail.SetActive (false);
	}


	public void onSellClick ()
	{
		TDDebug.LogUI("onSellClick");
		// Sell mode only affects later clicks and the next grid rebuild; the grid is not refreshed
		// here.
		isSellMode = true;
		hideAllDetail ();
	}

}
