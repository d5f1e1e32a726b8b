/*
 * Shows the competition shop items in a grid. Opening it activates the object, registers for
 * purchase updates, fills the grid and plays a scale-in animation on each item. After a purchase
 * in this mall type the grid is rebuilt. Closing it deactivates the object and removes the
 * callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CompetitionShopPanel : MonoBehaviour
{
	public UISuperGrid shopItemGrid;

	public GameObject shopItemPerfab;

	public void OpenCompetitionShop()
	{
		base.gameObject.SetActive(value: true);
		DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
		RefreshGoldShop(ShopDataCenter.competitionShopList);
		SetItemAnim();
	}

	private void OnDisable()
	{
		// Animations are started and stopped under this component's instance id, so disabling the
		// object ends every item's animation.
		UIAnimCenter.StopAnim(base.GetInstanceID());
	}

	private void SetItemAnim()
	{
		for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
		{
			// Each item grows from 1% to full size over 0.2 with the Scale_EastOut curve.
			UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
		}
	}

	public void CloseCompetitionShop()
	{
		base.gameObject.SetActive(value: false);
		DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
	}

	public void ShopBuyUpdata(params object[] paras)
	{
		if (paras.Length > 0)
		{
			GC_Buy_Mall_Msg buyMsg = (GC_Buy_Mall_Msg)paras[0];
			if (buyMsg.mallInfo.mallType == 11)
			{
				RefreshGoldShop(ShopDataCenter.competitionShopList);
			}
		}
	}

	private void RefreshGoldShop(List<ShopData> datas)
	{
		List<ShopData> list = new List<ShopData>();
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		foreach (ShopData data in datas)
		{
			// Hides items that need a higher VIP level than the player has, and items whose
			// shopModel is 2 once their num reaches 0.
			if (data.tmpl.vip > vipLv || (data.tmpl.shopModel == 2 && data.num == 0))
			{
				continue;
			}
			list.Add(data);
		}
		// Sorts with ShopData's own default ordering.
		list.Sort();
		RefreshGrid(list);
	}

	public void RefreshGrid(List<ShopData> list)
	{
		shopItemGrid.ClearObjList();
		if (list != null && list.Count != 0)
		{
			shopItemGrid.SetInfoList(list, shopItemPerfab);
			shopItemGrid.SetCallBackFunction(base.gameObject, "OnShopItemClick");
		}
	}
}
