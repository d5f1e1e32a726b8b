/*
 * A shop tab for the special-price shop. On open it registers reply callbacks for show and buy,
 * sends a show request, and scales each item view in. A show reply fills the fixed item views and
 * then schedules one follow-up. If the reply has no positive refresh cooldown, and the server hour
 * matches the configured sale hour, a delayed ShowShop re-request is scheduled; a positive
 * cooldown schedules RefreshShop instead. The showTime counter caps the ShowShop loop. Closing
 * removes the callbacks, cancels both pending Invokes and clears the static buyShopItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIPriceShopTab : UIShopTab 
{
    /// <summary>
    /// Fixed set of item views. Views beyond the length of the server list are refreshed with null
    /// and hidden.
    /// </summary>
    public List<UIPriceShopItem> shopItemList;
    /// <summary>
    /// Static, so it is shared by every instance. When it is not null, a buy reply refreshes this
    /// view with the bought item's info. It is cleared on close.
    /// </summary>
    public static UIPriceShopItem buyShopItem;
    private const float ShowInterval = 60;    //show推送时间
    public UILabel shopPermpt;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW, ShopShow);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY, ShopBuy);
        // Resets the ShowShop counter so the cap counts from this opening.
        showTime = 0;

        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop((int)PriceShopShowMode.SHOW, true);
        SetItemAnim();
    }

    private void OnDisable()
    {
        // Stops the scale animations started in SetItemAnim, which are keyed by this instance id.
        UIAnimCenter.StopAnim(this.GetInstanceID());
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemList.Count; i++)
        {
            // Each view scales from 0.01 to full size over 0.2 using the Scale_EastOut curve.
            UIAnimCenter.StartAnim(this.GetInstanceID(), shopItemList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f, null);
        }
    }

    public override void OnClose()
    {
        base.OnClose();
        // Without removing these callbacks, a closed tab would keep reacting to show and buy
        // replies.
        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_SHOW, ShopShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_BUY, ShopBuy);
        // Invoke timers are cancelled by method name, so the strings must match the method names
        // exactly.
        CancelInvoke("ShowShop");
        CancelInvoke("RefreshShop");
        buyShopItem = null;
    }

    private void ShopShow(params object[] paras)
    {
        // An empty payload is ignored.
        if (paras.Length == 0) { return; }
        GC_Show_SpecialPriceShop_Msg msg = paras[0] as GC_Show_SpecialPriceShop_Msg;
        //  刷新数据
        RefreshItemList(msg.specialPriceShopInfoList);
        // With 6 views and 4 infos, views 0 to 3 are shown and views 4 and 5 are hidden.
        for (int i = 0; i < shopItemList.Count; i++)
        {
            if (i < msg.specialPriceShopInfoList.Count)
            {
                shopItemList[i].gameObject.SetActive(true);
            }
            else
            {
                shopItemList[i].gameObject.SetActive(false);
            }
        }
        //刷新时间控制  推送时间小于等于0的时候重新计算定时推送时间，大于0则表示开启一个倒计时刷新
        if (msg.reFreshcdTime <= 0)
        {
            DateTime nowTime = SystemDataCenter.GetServerDateTime();
            CancelInvoke("ShowShop");
            // Integer arithmetic: the value in seconds is divided by 60 * 60 to give an hour.
            // It is then compared with the hour of the current server time.
            int startTime1 = constantTemplateVODataCenter.GetTemplateVO((int)ConstantType.ON_SALE_SHOP_TIME, true).onSaleShopTime / (60 * 60); 
            // Example: onSaleShopTime 36000 gives hour 10, so a reply that arrives during server
            // hour 10 schedules ShowShop; any other hour schedules nothing.
            if (nowTime.Hour == startTime1)
            {
                System.Random random = new System.Random();
                // Next has an exclusive upper bound, so the delay is 50 to 59 whole seconds.
                int time = random.Next((int)MaxTime, (int)ShowInterval);
                Invoke("ShowShop", time);
            }
        }
        else
        {
            CancelInvoke("RefreshShop");
            // The cooldown is in milliseconds, so 30000 waits 30 seconds.
            Invoke("RefreshShop", msg.reFreshcdTime / 1000f);
        }
    }

    private int showTime;
    /// <summary>
    /// Serves both as the ShowShop call cap and as the lower bound of the random delay.
    /// </summary>
    private const float MaxTime = 50;
    public void ShowShop() 
    {
        // The counter is incremented before the check. With MaxTime 50, calls 1 to 49 send a
        // request and call 50 cancels the timer. Each request's reply re-enters ShopShow, which
        // may schedule ShowShop again, so this cap ends the loop.
        showTime++;
        if (showTime >= MaxTime)
        {
            CancelInvoke("ShowShop");
            return;
        }
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop((int)PriceShopShowMode.SHOW, true);
    }

    //刷新
    public void RefreshShop() 
    {
        SpecialPriceShopCGMessage.CG_Refresh_SpecialPriceShop((int)PriceShopShowMode.SHOW, true);
    }

    private void ShopBuy(params object[] paras)
    {
        if (paras.Length == 0) { return; }
        GC_Buy_SpecialPriceShop_Msg msg = paras[0] as GC_Buy_SpecialPriceShop_Msg;
        // The success tip appears even when no item view is waiting for the refresh.
        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"));
        if (buyShopItem != null)
        {
            buyShopItem.Refresh(msg.specialPriceShopInfo);
        }
    }

    private void RefreshItemList(List<SpecialPriceShopInfo> list)
    {
        for (int i = 0; i < shopItemList.Count; i++)
        {
            // A null list clears every view.
            if (list == null || i >= list.Count)
            {
                shopItemList[i].Refresh(null);
            }
            else
            {
                shopItemList[i].Refresh(list[i]);
            }
        }
    }
}
