/*
 * Runs the mystery shop window. OpenMysteryShop registers three data callbacks and sends a show
 * request. The show callback updates the refresh counts, the free-refresh countdown and the
 * refresh buttons. The list callback rebuilds itemList by pairing each server entry with its
 * template, fills the fixed grid slots and animates them. The buy callback marks the bought entry.
 * refreshTime and freeRefreshTime, stored from the show message, gate OnRefreshBtnClick.
 * CloseClick removes the callbacks, so each open should be matched by a close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 神秘商店脚本
/// </summary>
public class UIMysteryShopPanel : MonoBehaviour
{
    public UILabel tadayrfresh;
    public UILabel freerefresh;
    public UILabel refreshNumLabel;
    public UILabel vipDesc;
    public UILabel goldCost;

    public UIIconCtrl needItemIconCtrl;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;

    public UICountDownTimer countDownTimer;

    public GameObject refreshBtn;
    public GameObject refreshOrderBtn;
    public GameObject refreshGoldBtn;

    public GameObject itemGrid;
    public List<UIMysteryShopItem> itemGridList;
    private List<MysteryShopItem> itemList = new List<MysteryShopItem>();

    private int freeRefreshTime = 0;
    private int refreshTime = 0;

    /// <summary>
    /// Two entries are equal when their shopIds match. A null argument, or one that is not a
    /// MysteryShopItem, gives false. A null info throws.
    /// </summary>
    public bool IsShopItemDataEquel(object leftObj, object rightObj)
    {
        MysteryShopItem temLeft = leftObj as MysteryShopItem;
        MysteryShopItem temRight = rightObj as MysteryShopItem;
        if(temLeft == null || temRight == null)
        {
            return false;
        }
        if(temLeft.info.shopId == temRight.info.shopId)
        {
            return true;
        }
        return false;
    }

    #region interface
    public void OpenMysteryShop()
    {
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_SHOW, RefreshShopShow, true);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_LIST, RefreshShopList, true);
        DynamicDataCenter.RequestData(EmDataType.MYSTERY_SHOP_BUY, RefreshShopBuy, true);

        // The grid stays hidden until a list message arrives and RefreshShopList shows it.
        itemGrid.SetActive(false);
        MysteryShopCGMessage.CG_Show_MysteryShop();

        // In review mode the VIP description is blanked. Otherwise it shows the player's VIP
        // level.
        if (FunctionOpenMgr.hideInReview)
        {
            vipDesc.text = string.Empty;
        }
        else
        {
            int vipLevel = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
            vipDesc.text = string.Format(StormLocalization.Get("MysteryShopVipDesc"), vipLevel);
        }
    }

    void OnDisable()
    {
        // Stops the slot animations. They share this instance-id key with SetItemAnim.
        UIAnimCenter.StopAnim(GetInstanceID());
    }
    public void CloseClick()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_SHOW, RefreshShopShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_LIST, RefreshShopList);
        DynamicDataCenter.RemoveCallBack(EmDataType.MYSTERY_SHOP_BUY, RefreshShopBuy);
        gameObject.SetActive(false);
    }
    #endregion

    private void RefreshShopShow(params object[] paras)
    {
        // An empty call is ignored. Otherwise paras[0] must be the show message, or the cast
        // throws.
        if (paras.Length == 0)
        {
            return;
        }

        GC_Show_MysteryShop_Msg info = (GC_Show_MysteryShop_Msg)paras[0];

        tadayrfresh.text = string.Format(StormLocalization.Get("MysteryShopVip"), info.refreshTimes);

        // A positive cooldown starts the timer. When it ends, OnCountDownEnd asks for the show
        // data again, which refreshes the counts.
        long time = info.freecdTime;
        if (time > 0)
        {
            countDownTimer.gameObject.SetActive(true);
            countDownTimer.StartCountDown(time, gameObject, "OnCountDownEnd");
        }
        else
        {
            countDownTimer.gameObject.SetActive(false);
        }

        // Kept for OnRefreshBtnClick, which checks both counts before refreshing.
        refreshTime = info.refreshTimes;
        freeRefreshTime = info.freeRefreshTimes;
        UpdateFreeRefreshTime(freeRefreshTime);
    }

    private void RefreshShopList(params object[] paras)
    {
        if (paras.Length == 0)
        {
            return;
        }

        itemGrid.SetActive(true);

        GC_MysteryShop_List_Msg info = (GC_MysteryShop_List_Msg)paras[0];

        // The list is rebuilt from scratch on each message. Slot objects are reused; only their
        // data changes.
        itemList.Clear();
        foreach (MysteryShopInfo i in info.MysteryShopInfoList)
        {
            MysteryShopItem item = new MysteryShopItem();

            item.info = i;

            // Null for an unknown shopId. The slot then logs the error and keeps its old visuals.
            item.tmpl = MysticalShopTemplateVODataCenter.GetTemplateVO(i.shopId);

            itemList.Add(item);
        }

        RefreshGrid();
        SetItemAnim();

    }

    private void RefreshShopBuy(params object[] paras)
    {
        if (paras.Length == 0)
        {
            return;
        }

        GC_Buy_MysteryShop_Msg info = (GC_Buy_MysteryShop_Msg)paras[0];

        // Only a feedback value of 1000 changes anything. Then every entry with the bought shopid
        // is marked bought and the grid is redrawn.
        if (info.feedback == 1000)
        {
            foreach (MysteryShopItem tempItem in itemList)
            {
                if (tempItem.info.shopId == info.shopid)
                {
                    tempItem.info.isBuy = 1;
                }
            }

            RefreshGrid();
        }
    }

    #region private functions
    private void UpdateFreeRefreshTime(int time)
    {
        // Settings template 1 gives the refresh item, the item count and the gold price.
        MysticalShopSettingTemplateVO tpl = MysticalShopSettingTemplateVODataCenter.GetTemplateVO(1);
        VipPrivilegeTemplateVO vipTpl = RoleDataCenter.GetVipPrivilegeTemplateVo();

        // The second number is the VIP free-refresh allowance, or 0 when there is no VIP template.
        freerefresh.text = string.Format(StormLocalization.Get("MysteryShopRefreshFree"), time, vipTpl == null ? 0 : vipTpl.mysticalShopFree);

        long hasItemNum = ShopUtil.GetItemNum((EItemType)tpl.itemType, tpl.itemID);
        refreshNumLabel.text = string.Format(StormLocalization.Get("MysteryShopRefreshOrder"), hasItemNum);

        //最大可获得次数
        vipPrivilegeCtrl.SetCtrl();

        goldCost.text = tpl.goldConsumption.ToString();
        needItemIconCtrl.SetInfo(tpl.itemID, tpl.itemType, tpl.itemNum);

        // Exactly one refresh button is shown. Free refreshes left come first, then owned refresh
        // items, then gold. For example, 0 free refreshes and 2 items show refreshOrderBtn.
        if (time > 0)
        {
            refreshBtn.SetActive(true);
            refreshGoldBtn.SetActive(false);
            refreshOrderBtn.SetActive(false);
        }
        else if (hasItemNum > 0)
        {
            refreshBtn.SetActive(false);
            refreshGoldBtn.SetActive(false);
            refreshOrderBtn.SetActive(true);
        }
        else
        {
            refreshBtn.SetActive(false);
            refreshGoldBtn.SetActive(true);
            refreshOrderBtn.SetActive(false);
        }
    }

    private void RefreshGrid()
    {
        // Slots past the item count are hidden, and items past the slot count are not shown. For
        // example, 8 slots and 6 items hide the last 2 slots.
        for(int i = 0; i < itemGridList.Count; i ++)
        {
            if(i < itemList.Count)
            {
                itemGridList[i].gameObject.SetActive(true);
                itemGridList[i].Refresh(itemList[i]);
            }
            else
            {
                itemGridList[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnItemClick(UIMysteryShopItem itemCtrl)
    {
    }
    private void SetItemAnim()
    {
        for(int i = 0; i < itemGridList.Count; i++)
        {
            // Each slot grows from 1% to full size over 0.2 seconds. Hidden slots are animated
            // too.
            UIAnimCenter.StartAnim(GetInstanceID(), itemGridList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }
    #endregion

    #region callback
    private void OnCountDownEnd()
    {
        MysteryShopCGMessage.CG_Show_MysteryShop();
    }

    public void OnGetHeroSoulClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/RetrievePanel");
    }

    //刷新
    public void OnRefreshBtnClick()
    {
        // With no refreshes of either kind left, a VIP prompt is shown and nothing is sent.
        if (refreshTime <= 0 && freeRefreshTime <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("MysteryShop_Prompt_VIP"), true, "ffffff");
            return;
        }

        MysticalShopSettingTemplateVO tpl = MysticalShopSettingTemplateVODataCenter.GetTemplateVO(1);
        long hasItemNum = ShopUtil.GetItemNum((EItemType)tpl.itemType, tpl.itemID);


        //判断礼包券是否替代或 金刚石是否足够
        if (hasItemNum <= 0 && freeRefreshTime <= 0 && RoleDataCenter.roleInfoData.roleResBean.diamond < tpl.goldConsumption)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
        }
        else
        {
            MysteryShopCGMessage.CG_Refresh_MysteryShop();
        }
    }
    #endregion
}
