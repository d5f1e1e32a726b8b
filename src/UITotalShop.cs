/*
 * A shop panel with three tabs. Opening selects tab obj[0], or tab 0 when no argument is given.
 * OnTabSelected closes every tab before opening the chosen one, and shows the price-shop prompt
 * only for tab 1. Closing the panel closes all tabs.
 */
using UnityEngine;


public class UITotalShop : UIPanelCtrlBase
{
    public UIShopTab tab1;
    public UIShopTab tab2;
    public UIShopTab tab3;
    public UIAnimTabCtrl tabctrl;
    public GameObject priceShopPrompt;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (obj.Length == 0)
        {
            tabctrl.SelectTab(0);
        }
        else
        {
            // obj[0] must be a boxed int.
            tabctrl.SelectTab((int)obj[0]);
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        HideAllTab();
    }

    private void HideAllTab()
    {
        // Every tab is closed, so only the tab opened next keeps its callbacks.
        tab1.OnClose();
        tab2.OnClose();
        tab3.OnClose();
    }

    public void OnTabSelected(int selectedId)
    {
        // The prompt is hidden first. An id other than 0 to 2 leaves it hidden and the tabs
        // unchanged.
        priceShopPrompt.SetActive(false);
        switch (selectedId)
        {
            case 0:
                ShowGoldShop();
                break;
            case 1:
                priceShopPrompt.SetActive(true);
                ShowPriceShop();
                break;
            case 2:
                ShowGiftShop();
                break;
        }
    }

    private void ShowGoldShop()
    {
        HideAllTab();
        tab1.OnOpen();
    }

    private void ShowPriceShop()
    {
        HideAllTab();
        tab2.OnOpen();
    }

    private void ShowGiftShop()
    {
        HideAllTab();
        tab3.OnOpen();
    }
}
