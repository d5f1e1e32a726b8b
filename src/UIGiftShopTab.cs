/*
 * Gift shop tab that lists the gift-shop entries the player's VIP level allows. Opening subscribes
 * to shop-buy updates, builds the filtered and sorted list, fills the grid and starts the item
 * pop-in animation. A buy message for mall type 9 rebuilds the list, and closing drops the
 * subscription.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGiftShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);

        RefreshGiftShop();
        SetItemAnim();
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // The first payload item must be a GC_Buy_Mall_Msg; buys from other malls leave this grid
        // as it is.
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        if (msg.mallInfo.mallType == 9)
        {
            RefreshGiftShop();
        }
    }

    private void RefreshGiftShop()
    {
        List<ShopData> lsttt = new List<ShopData>();

        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

        foreach (ShopData sdata in ShopDataCenter.giftShopList)
        {
            // Entries above the player's VIP level are hidden: at VIP 3, a vip-4 entry is skipped
            // and a vip-3 entry stays.
            if (sdata.tmpl.vip > vipLv)
            {
                continue;
            }
            lsttt.Add(sdata);
        }

        lsttt.Sort();

        RefreshGrid(lsttt);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // The grid is cleared first, so an empty or null result leaves it empty.
        shopItemGrid.ClearObjList();

        if (list == null || list.Count == 0)
        {
            return;
        }

        shopItemGrid.SetInfoList(list, shopItemPerfab, false, false);
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick");
    }
}
