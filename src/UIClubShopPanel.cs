/*
 * Club shop with three tabs. Opening selects tab 0. OnTabSelected shows a tab only if its club
 * function is open; otherwise it pops that function's tip and reselects the previous tab. Each
 * show closes all tabs before opening one.
 */
using UnityEngine;

public class UIClubShopPanel : MonoBehaviour
{
    public UIShopTab tab1;
    public UIShopTab tab2;
    public UIShopTab tab3;

    public UITabCtrl tabctrl;

    private int lastTabId;

    /// <summary>
    /// Tab index i checks function ID TabFuncIds[i], so selectedId must be 0, 1 or 2.
    /// </summary>
    private int[] TabFuncIds = new int[] { 7,8,9};

    public void OpenClubShop()
    {
        gameObject.SetActive(true);
        tabctrl.SelectTab(0);
    }

    public void CloseClubShop()
    {
        HideAllTab();
        gameObject.SetActive(false);
    }

    private void HideAllTab()
    {
       
        tab1.OnClose();
        tab2.OnClose();
        tab3.OnClose();
    }

    public void OnTabSelected(int selectedId)
    {
        if (!ClubDataCenter.IsClubFunctionOpened(TabFuncIds[selectedId]))
        {
            ClubFunctionTemplateVO funcVo = ClubFunctionTemplateVODataCenter.GetTemplateVO(TabFuncIds[selectedId],true);
            if (funcVo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(funcVo.clickTips), true, "ffffff");
            }
            // lastTabId starts at 0, so a blocked first pick returns to tab 0.
            tabctrl.SelectTab(lastTabId);
            return ;
        }

        switch (selectedId)
        {
            case 0:
                ShowNormalShop();
                break;
            case 1:
                ShowLimitShop();
                break;
            case 2:
                ShowRewardShop();
                break;
            default:
                break;

        }

        // Updated only after an allowed switch.
        lastTabId = selectedId;
    }

    public void ShowNormalShop()
    {
        HideAllTab();
        tab1.OnOpen();
    }

    public void ShowLimitShop()
    {
        HideAllTab();
        tab2.OnOpen();
    }

    public void ShowRewardShop()
    {
        HideAllTab();
        tab3.OnOpen();
    }

}
