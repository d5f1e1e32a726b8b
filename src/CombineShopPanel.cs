/*
 * Hosts four shop sub-panels behind one right-hand tab control and keeps at most one of them open
 * at a time. Opening first closes every sub-panel, applies the function gates to the club and
 * competition tabs, and takes the starting tab from the first open argument (0 when none is
 * given). It then selects that tab, opens the matching sub-panel and shows its currency. A later
 * tab change goes through OnTabSelected, which repeats the close-then-open step. Closing the panel
 * closes all sub-panels before the base close runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombineShopPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Each tab constant is both a position in rightTabCtrl.cellList and the switch case that picks
    /// the sub-panel and its currency.
    /// </summary>
    private const int ArenaShopID = 0;
    private const int MysteryShopID = 1;
    private const int ClubShopID = 2;
    private const int CompetitionShopID = 3;

    public UIAnimTabCtrl rightTabCtrl;

    public UIMysteryShopPanel mysteryShopPanel;
    public UIClubShopPanel clubShopPanel;
    public UIArenaShopPanel arenaShopPanel;
    public CompetitionShopPanel competitionShopPanel;

    private GridAdapter shopGridAdapter;

    private List<ShopData> matchShopList;
    private List<ShopData> rewardShopList;

    /// <summary>
    /// Index of the shown tab: OnTabSelected compares against it to skip repeats, and ShowMoneyType
    /// reads it to pick the currency.
    /// </summary>
    private int rightTabIndex = 0;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // Every sub-panel is closed first, so none left open from an earlier opening stays visible
        // beside the chosen one.
        CloseAllPanel();

        CheckFunctionOpen();

        // The first argument must be a boxed int, since any other type makes the cast throw. The
        // index is stored before SelectTab, so a report of the same tab returns early in
        // OnTabSelected.
        rightTabIndex = obj.Length > 0 ? (int)obj[0] : 0;

        rightTabCtrl.SelectTab(rightTabIndex);

        switch (rightTabIndex)
        {
            case (int)ArenaShopID:
                arenaShopPanel.OpenArenaShop();
                break;
            case (int)MysteryShopID:
                mysteryShopPanel.OpenMysteryShop();
                break;
            case (int)ClubShopID:
                clubShopPanel.OpenClubShop();
                break;
            case (int)CompetitionShopID:
                competitionShopPanel.OpenCompetitionShop();
                break;
            // An unknown index leaves every sub-panel closed.
            default:
                break;
        }
        // Runs after the sub-panel opens, so the currency chosen here is the one left showing.
        ShowMoneyType();

    }

    protected override void _OnClose()
    {
        // Sub-panels are closed before the base close; for the arena shop this also removes its
        // shop-buy callback.
        CloseAllPanel();
        base._OnClose();
    }

    /// <summary>
    /// 检测功能开启情况
    /// </summary>
    void CheckFunctionOpen()
    {
        if (rightTabCtrl != null && rightTabCtrl.cellList != null && rightTabCtrl.cellList.Count >= 3)
        {
            // The club and competition tabs stay hidden until their function checks pass; the
            // cells are addressed by the tab constants.
            rightTabCtrl.cellList[(int)ClubShopID].gameObject.SetActive(ClubDataCenter.IsClubFunctionOpened(7));
            rightTabCtrl.cellList[(int)CompetitionShopID].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(93));
        }
    }

    /// <summary>
    /// All four sub-panels are closed whichever one is open.
    /// </summary>
    void CloseAllPanel()
    {
        arenaShopPanel.CloseArenaShop();
        mysteryShopPanel.CloseClick();
        clubShopPanel.CloseClubShop();
        competitionShopPanel.CloseCompetitionShop();
    }

    public void ShowMoneyType()
    {
        switch (rightTabIndex)
        {
            case (int)ArenaShopID:
                moneyType = EItemType.Honor;
                break;
            case (int)MysteryShopID:
                moneyType = EItemType.herosoul;
                break;
            case (int)ClubShopID:
                moneyType = EItemType.ClubContribute;
                break;
            case (int)CompetitionShopID:
                moneyType = EItemType.CompetitionJiFen;
                break;
            default:
                break;
        }
        // For an index outside the four cases, moneyType keeps whatever value it already held.
        UIMoneyPanel.ShowMoney(this, moneyType);
    }

    public void OnTabSelected(int tempSelectIndex)
    {
        // Re-selecting the shown tab does nothing, so the open shop keeps its state and
        // animations.
        if (rightTabIndex == tempSelectIndex)
        {
            return;
        }

        rightTabIndex = tempSelectIndex;
        switch (tempSelectIndex)
        {
            case (int)ArenaShopID:
                CloseAllPanel();
                arenaShopPanel.OpenArenaShop();
                break;
            case (int)MysteryShopID:
                CloseAllPanel();
                mysteryShopPanel.OpenMysteryShop();
                break;
            case (int)ClubShopID:
                CloseAllPanel();
                clubShopPanel.OpenClubShop();
                break;
            case (int)CompetitionShopID:
                CloseAllPanel();
                competitionShopPanel.OpenCompetitionShop();
                break;
            default:
                break;
        }
        ShowMoneyType();
    }
}
