/*
 * Lists the club reward shop. Items from ShopDataCenter.clubRewardShopList whose VIP requirement
 * is at most the player's level are sorted and shown with a pop-in animation; unlike the normal
 * shop, no count filter applies. A purchase reply for mall type 8 rebuilds the list, and OnClose
 * removes that callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubRewardShop : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
	
    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);

        RefreshRewardShop();
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0) return;
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];

        // Only purchases from mall type 8 rebuild this list.
        if (msg.mallInfo.mallType == 8)
        {
            RefreshRewardShop();
        }
    }

    void RefreshRewardShop()
    {
        List<ShopData> list = new List<ShopData>();

        //玩家vip等级，超过当前vip限制物品不显示
        int vip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData data in ShopDataCenter.clubRewardShopList)
        {
            if (data.tmpl.vip > vip)
            {
            }
            else
            {
                list.Add(data);
            }
        }
        list.Sort();
        RefreshGrid(list);
    }

    void RefreshGrid(List<ShopData> list)
    {
        // Cleared first so that an empty list leaves no old rows behind.
        shopItemGrid.ClearObjList();

        if (list == null || list.Count == 0)
            return;

        shopItemGrid.SetInfoList(list, shopItemPerfab,false);
        // Item clicks are routed by method name to OnShopItemClick on this object.
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick");

        SetItemAnim();
    }
    void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
