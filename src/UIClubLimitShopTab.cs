/*
 * Shows the club discount shop, shop type 2. On open it registers show and buy callbacks and sends
 * a show request; each show reply refills the grid with a pop-in animation. A reply with a
 * positive refresh cooldown schedules RefreshShop for when it ends. A non-positive cooldown
 * schedules another show request 50 to 59 seconds later, but only during the configured refresh
 * hour, and ShowShop stops sending once its count reaches MaxTime. OnClose removes the callbacks,
 * cancels both pending invokes and clears buyShopItem.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubLimitShopTab : UIShopTab
{
    /// <summary>
    /// Static item whose display is refreshed with the returned shop info when a buy reply arrives;
    /// cleared on close.
    /// </summary>
    public static UIPriceShopItem buyShopItem;

    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    private const float ShowInterval = 60;
    /// <summary>
    /// Cap on ShowShop calls; showTime keeps counting across calls, so once it reaches 50 every
    /// later call sends nothing.
    /// </summary>
    private const float MaxTime = 50;
    private int showTime;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW, ShopShow, true);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY, ShopBuy, true);

        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(2, true);  	//２公会打折商店
    }

    public override void OnClose()
    {
        base.OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_SHOW, ShopShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_BUY, ShopBuy);

        CancelInvoke("ShowShop");
        CancelInvoke("RefreshShop");

        buyShopItem = null;
    }

    void ShopShow(params object[] paras)
    {
        if (paras.Length == 0) 
            return;

        GC_Show_SpecialPriceShop_Msg msg = paras[0] as GC_Show_SpecialPriceShop_Msg;
        RefreshItemList(msg.specialPriceShopInfoList);

        if (msg.reFreshcdTime <= 0)
        {
            System.DateTime now = SystemDataCenter.GetServerDateTime();
            CancelInvoke("ShowShop");

            // Integer steps turn the configured value into an hour: 36000 gives 36000/60 = 600,
            // then 600*60*1000 = 36,000,000 ms, then /3,600,000 = hour 10.
            int shopRefreshTime = ClubConstantTemplateVODataCenter.GetTemplateVO(1, true).clubGrabShopRefreshTime / 60 * 60 * 1000;
            if (now.Hour == shopRefreshTime / (60 * 60 * 1000))
            {
                System.Random ra = new System.Random();
                // Next(50, 60) returns 50 to 59, which Invoke uses as seconds.
                int interval = ra.Next(50, 60);
                Invoke("ShowShop", interval);
            }
        }
        else
        {
            CancelInvoke("RefreshShop");
            // The cooldown arrives in milliseconds and Invoke takes seconds, so 90000 becomes 90.
            Invoke("RefreshShop", msg.reFreshcdTime / 1000f);
        }
    }

    public void ShowShop()
    {
        showTime++;
        if (showTime >= MaxTime)
        {
            CancelInvoke("ShowShop");
            return;
        }

        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(2, true);
    }
    public void RefreshShop()
    {
        SpecialPriceShopCGMessage.CG_Refresh_SpecialPriceShop(2, true);
    }

    void ShopBuy(params object[] paras)
    {
        if (paras.Length == 0) 
            return;

        GC_Buy_SpecialPriceShop_Msg msg = paras[0] as GC_Buy_SpecialPriceShop_Msg;

        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true, "ffffff");

        if (buyShopItem != null) buyShopItem.Refresh(msg.specialPriceShopInfo);
    }

    void RefreshItemList(List<SpecialPriceShopInfo> list)
    {
        shopItemGrid.SetInfoList(list, shopItemPerfab, false);
        SetItemAnim();
    }

    void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++ )
        {
            // All animations use this instance's id, so OnDisable can stop them together.
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }
}
