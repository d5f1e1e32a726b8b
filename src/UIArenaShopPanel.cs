/*
 * Arena shop sub-panel whose tiers are chosen by its own tab control. OpenArenaShop shows the
 * panel, hides the guide mount point, creates the grid adapter once and re-initialises it,
 * subscribes to shop-buy updates, and resets the tier before selecting the first tab.
 * OnTabSelected maps the tab to a tier, and RefreshShop fills the grid from that tier's list,
 * switches the combined panel's currency bar and shows an unlock tip while the tier is locked.
 * CloseArenaShop hides the panel and drops the subscription. OnDisable stops the item animations
 * started under this instance's id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIArenaShopPanel : MonoBehaviour
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    public UITabCtrl tabctrl;

    /// <summary>
    /// 新手引导挂接点
    /// </summary>
    public GuideMountPointCtrl rewardGuideMountPoint;

    /// <summary>
    /// 解锁提示
    /// </summary>
    public UILabel shopUnlockTipLabel;

    private GridAdapter shopGridAdapter;

    /// <summary>
    /// 当前商店选择的index
    /// </summary>
    private EmTabIndices curSelectedTab;

    public void OpenArenaShop()
    {
        gameObject.SetActive(true);
        rewardGuideMountPoint.gameObject.SetActive(false);

        // The adapter is added once and reused across openings, while Init still runs on every
        // opening.
        if (shopGridAdapter == null)
        {
            shopGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        shopGridAdapter.Init(shopItemGrid, IsShopItemEquel);

        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);

        // The tier is reset so one from an earlier opening is not reused. Until OnTabSelected
        // runs, RefreshShop falls into its unknown-index branch.
        curSelectedTab = EmTabIndices.None;
        tabctrl.SelectTab(0);
    }

    public void CloseArenaShop()
    {
        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    void OnDisable()
    {
        UIAnimCenter.StopAnim(GetInstanceID());
    }

    /// <summary>
    /// Two entries match when both are non-null ShopData with the same id; a non-ShopData argument
    /// makes the cast throw.
    /// </summary>
    private bool IsShopItemEquel(object leftObj, object rightObj)
    {
        ShopData leftItem = (ShopData)leftObj;
        ShopData rightItem = (ShopData)rightObj;

        if (leftItem == null || rightItem == null)
        {
            return false;
        }

        if (leftItem.id == rightItem.id)
        {
            return true;
        }

        return false;
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        // An update with no payload is ignored. Any other update refreshes the current tier,
        // whichever mall the purchase came from.
        if (paras.Length <= 0)
        {
            return;
        }

        RefreshShop();
    }

    private void RefreshShop()
    {
        string unlockTip = string.Empty;
        bool isUndockShopTip = true;
        if (curSelectedTab == EmTabIndices.ArenaJuniorShop)
        {
            RefreshGrid(ShopDataCenter.arenaJuniorShopList);
            ShowMoneyType(EItemType.Honor);
        }
        else if (curSelectedTab == EmTabIndices.ArenaSeniorShop)
        {
            // The senior tier unlocks at arenaLv 13 and the top tier at 14. The grid is filled
            // even while a tier is locked, with the tip shown beside it.
            isUndockShopTip = ArenaDataCenter.arenaLv >= 13;
            unlockTip = "Arena_UnlockSeniorShopTip";
            RefreshGrid(ShopDataCenter.arenaSeniorShopList);
            ShowMoneyType(EItemType.MiddleHonor);
        }
        else if (curSelectedTab == EmTabIndices.ArenaTopShop)
        {
            isUndockShopTip = ArenaDataCenter.arenaLv >= 14;
            unlockTip = "Arena_UnlockTopShopTip";
            RefreshGrid(ShopDataCenter.arenaTopShopList);
            ShowMoneyType(EItemType.AdvanceHonor);
        }
        else
        {
            Debug.LogError("unknown index");
        }

        shopUnlockTipLabel.text = isUndockShopTip ? string.Empty : StormLocalization.Get(unlockTip);
    }

    private void ShowMoneyType(EItemType moneyType)
    {
        // The currency bar belongs to the combined shop panel, which is looked up by its path.
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance.GetPanel("City/CombineShopPanel", false);
        UIMoneyPanel.ShowMoney(panel, moneyType);
    }

    private void SetRewardShopGuideMountpoint()
    {
        List<ShopData> shopList = ShopDataCenter.rewardShopList;
        // The grid must hold at least one item object, since item 0 is used whenever the reward
        // list is non-empty.
        if (shopList.Count > 0)
        {
            UIShopItemDetail itemDetail = shopItemGrid.itemObjList[0].GetComponent<UIShopItemDetail>();
            rewardGuideMountPoint.bindOjbect = itemDetail.gameObject;
            rewardGuideMountPoint.transform.position = rewardGuideMountPoint.bindOjbect.transform.position;
            rewardGuideMountPoint.gameObject.SetActive(true);
        }
    }

    public void OnTabSelected(int selectedId)
    {
        curSelectedTab = tabctrl.GetCellStringIndex(selectedId);

        RefreshShop();

        SetItemAnim();
    }

    private void SetItemAnim()
    {
        for (int i = 0; i < shopItemGrid.itemObjList.Count; i++)
        {
            // Each item scales from 0.01 to full size over 0.2 with an ease-out curve.
            UIAnimCenter.StartAnim(GetInstanceID(), shopItemGrid.itemObjList[i].transform, Vector3.one * 0.01f, Vector3.one, CurveMethod.Scale_EastOut, 0.2f);
        }
    }

    public void RefreshGrid(List<ShopData> list)
    {
        if (list == null || list.Count == 0)
        {
            shopGridAdapter.ClearObjList();
            return;
        }

        // The data center's list is sorted in place, so its stored order changes too.
        list.Sort();
        shopGridAdapter.SetInfoList(list, shopItemPerfab, gameObject, "OnShopItemClick", true);
    }

    private void OnShopItemClick(UIShopItemDetail itemDetail)
    {
        TDDebug.LogUI("OnShopItemClick");
    }
}
