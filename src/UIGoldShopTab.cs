/*
 * Gold shop tab that lists the gold-shop entries the player's VIP level allows, rebuilding them on
 * open and whenever a buy message for mall type 3 arrives. Opening subscribes to shop-buy updates
 * before the first build. Closing unsubscribes, and disabling stops the pop-in animations started
 * under this instance's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGoldShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);

        RefreshGoldShop();
        SetItemAnim();
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    void OnDisable()
    {
        // Stops the scale animations keyed by this instance so they do not keep running on hidden
        // items.
        UIAnimCenter.StopAnim(GetInstanceID());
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
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        if (msg.mallInfo.mallType == 3)
        {
            RefreshGoldShop();
        }
    }

    private void RefreshGoldShop()
    {
        // A new list is sorted, so goldShopList itself keeps its order.
        List<ShopData> lsttt = new List<ShopData>();

        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

        foreach (ShopData sdata in ShopDataCenter.goldShopList)
        {
            // A player at VIP 3 sees only entries whose vip is 3 or lower.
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
        shopItemGrid.ClearObjList();

        // An empty or null list leaves the grid cleared.
        if (list == null || list.Count == 0)
        {
            return;
        }

        shopItemGrid.SetInfoList(list, shopItemPerfab, false, false);
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick");
    }
}
