/*
 * Drives the hero detail screen, which shows one hero at a time on five tabbed pages. The prev and
 * next buttons and swipes step through HeroDataCenter's hero list by index. Opening picks a tab
 * and an index from the arguments, shows the hero model and subscribes to several data streams;
 * their callbacks forward only to the pages that are active, and closing removes the same
 * subscriptions. SetData is the hub: tab changes, hero changes, resume and hero list updates all
 * go through it to refill the pages, the navigation buttons and the upgrade and advance markers. A
 * static instance points at the open panel and is cleared on close.
 */
using UnityEngine;

public class UIHeroInfoPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Tab indices as given to tabCtrl.SelectTab and received by OnTabSelected. UIHeroPanel passes
    /// one of them as the first open argument.
    /// </summary>
    public const int TAB_INDEX_ATTRIBUTE_PAGE = 0;
    public const int TAB_INDEX_STRENGTHEN_PAGE = 1;
    public const int TAB_INDEX_UPGRADE_PAGE = 2;
    public const int TAB_INDEX_ADVANCE_PAGE = 3;
    public const int TAB_INDEX_FATE_PAGE = 4;

    public UITabCtrl tabCtrl;
    /// <summary>
    /// Besides its own tab, the attribute page serves as the left-hand hero summary on the other
    /// four tabs: OnTabSelected keeps it active there with its right group hidden.
    /// </summary>
    public HeroInfoPanelAttributePage attributePage;
    public HeroInfoPanelStrengthenPage strengthenPage;
    public HeroInfoPanelUpgradePage upgradePage;
    public HeroInfoPanelAdvancePage advancePage;
    public HeroInfoPanelFatePage fatePage;

    public GameObject btnPrev;
    public GameObject btnNext;
    public UISprite blackAnchor;
    public UISprite rightCurtain;

    /// <summary>
    /// Each marker shows only when HeroDataCenter says the hero can upgrade or advance and the
    /// matching red point on the main city Formation button is also lit; see SetData.
    /// </summary>
    public GameObject couldUpgradeRedpoint;
    public GameObject couldAdvanceRedpoint;

    /// <summary>
    /// Both hold -1 when nothing is selected yet, and _OnOpen resets them to -1 on every opening.
    /// </summary>
    private int curSelTab = -1;
    private int curHeroIndex = -1;

    /// <summary>
    /// The hero at curHeroIndex, refreshed by SetData; it is null when that index has no hero.
    /// </summary>
    private HeroData curHeroData = null;

    /// <summary>
    /// Set while the panel is open and cleared in _OnClose, so any code reaching the panel through
    /// it must check for null.
    /// </summary>
    public static UIHeroInfoPanel instance;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        instance = this;

        // Arguments are the tab, then the hero index; for example (2, 5) opens the upgrade page on
        // the sixth hero. If only a tab is given, the index stays 0. With no arguments the
        // strengthen page and the first hero are used.
        int selTab = 0;
        int curHeroIndex = 0;

        if (obj != null && obj.Length > 0)
        {
            if (obj.Length > 0)
                selTab = (int)obj[0];
            if (obj.Length > 1)
                curHeroIndex = (int)obj[1];
        }
        else
        {
            selTab = TAB_INDEX_STRENGTHEN_PAGE;
            curHeroIndex = 0;
        }

        // Clears the remembered tab so that OnTabSelected's same-tab check can't match a value
        // left over from an earlier opening of this panel.
        this.curSelTab = -1;
        this.curHeroIndex = -1;

        // SetData branches on curSelTab, so the tab is selected before the hero data is filled in.
        tabCtrl.SelectTab(selTab);
        SetData(curHeroIndex);
        SetHeroModel(curHeroIndex);

        // Each registration here has a matching RemoveCallBack in _OnClose with the same handler,
        // so keep the two lists in step. Bag items and hero debris share OnBagUpdated, and both
        // equip streams share OnEquipDataReceived.
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, OnRoleInfoUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnEquipDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, OnEquipDataReceived, true);
    }
    protected override void OnFinished()
    {
        base.OnFinished();
        // Re-applies the navigation bounds that SetData uses: prev is hidden on index 0 and next
        // on the last hero.
        btnPrev.SetActive(curHeroIndex > 0);
        btnNext.SetActive(curHeroIndex < HeroDataCenter.GetHeroData().Count - 1);
    }
    protected override void _OnClose()
    {
        instance = null;

        // Releases the hero model that SetHeroModel showed.
        DisplayModelManager.Release();
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, OnRoleInfoUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnEquipDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, OnEquipDataReceived);
        // Stops any running attribute animations on the attribute and strengthen pages, so none
        // keep running after close.
        StopAttributeChangingAnimation();
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }
    protected override void _OnResume()
    {
        base._OnResume();
        // Refills the pages for the current hero whenever the panel resumes.
        SetData(curHeroIndex);
    }


    void Update()
    {
        // Keeps the right curtain as tall as the black anchor every frame, assigning only when the
        // two heights differ.
        if (blackAnchor.height != rightCurtain.height)
            rightCurtain.height = blackAnchor.height;
    }
    //================================================
    public void SetData(int heroIndex)
    {
        // The index is stored before the null check. An index with no hero therefore leaves
        // curHeroIndex set, curHeroData null and every page untouched.
        curHeroIndex = heroIndex;
        curHeroData = HeroDataCenter.GetHeroDataByIndex(heroIndex);

        if (curHeroData == null)
            return;

        // The fate list on the attribute page appears only on the attribute tab. The strengthen
        // and fate tabs fill only the left part of the attribute page. The upgrade and advance
        // tabs refill the whole attribute page alongside their own page.
        attributePage.ShowFateList(curSelTab == TAB_INDEX_ATTRIBUTE_PAGE);
        if (curSelTab == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            attributePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_STRENGTHEN_PAGE)
        {
            attributePage.SetLeftPageData(curHeroData);
            strengthenPage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_UPGRADE_PAGE)
        {
            attributePage.SetData(curHeroData);
            upgradePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_ADVANCE_PAGE)
        {
            attributePage.SetData(curHeroData);
            advancePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_FATE_PAGE)
        {
            attributePage.SetLeftPageData(curHeroData);
            fatePage.SetData(curHeroData);
        }

        // Prev is hidden on the first hero and next on the last; with 3 heroes, index 2 hides
        // next.
        btnPrev.SetActive(heroIndex > 0);
        btnNext.SetActive(heroIndex < HeroDataCenter.GetHeroData().Count - 1);

        // Reads the red points on the main city Formation button; each marker here lights only if
        // that red point is active and the hero also qualifies. This needs
        // MainCityUIPanel.instance to exist.
        bool hasStrongUpgrade = false;
        bool hasStrongAdvance = false;
        FunctionBtnCtrl functionBtns = MainCityUIPanel.instance.GetFunctionBtnByName(EmFunctionBtnName.Formation);
        foreach (UIRedPoint redpoint in functionBtns.GetComponents<UIRedPoint>())
        {
            if (redpoint.eventkey == EmRedPointType.FormationHeroCouldUpgrade.ToString())
            {
                hasStrongUpgrade = redpoint.redPointImage.activeSelf;
            }
            if (redpoint.eventkey == EmRedPointType.FormationHeroCouldAdvance.ToString())
            {
                hasStrongAdvance = redpoint.redPointImage.activeSelf;
            }
        }

        couldUpgradeRedpoint.SetActive(HeroDataCenter.CouldUpgrade(curHeroData) && hasStrongUpgrade);
        couldAdvanceRedpoint.SetActive(HeroDataCenter.CouldAdvance(curHeroData) && hasStrongAdvance);

        #region 英雄强化提示
        
        // Re-dispatches the HeroHasStrongEquip events for 1 to 6, each with the data already
        // stored under it, so their listeners run again after the hero changes. Each key is the
        // enum name followed by the number, for example HeroHasStrongEquip3.
        RedPointManager redpointMgr = RedPointManager.GetInstance();
        object[] eventData = null;
        eventData = redpointMgr.eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip + "" + 1);
        redpointMgr.eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip + "" + 1, eventData);


        eventData = redpointMgr.eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip + "" + 2);
        redpointMgr.eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip + "" + 2, eventData);

        eventData = redpointMgr.eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip + "" + 3);
        redpointMgr.eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip + "" + 3, eventData);

        eventData = redpointMgr.eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip + "" + 4);
        redpointMgr.eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip + "" + 4, eventData);

        eventData = redpointMgr.eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip + "" + 5);
        redpointMgr.eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip + "" + 5, eventData);

        eventData = redpointMgr.eventDispatcher.GetData(EmRedPointType.HeroHasStrongEquip + "" + 6);
        redpointMgr.eventDispatcher.DispatchEvent(EmRedPointType.HeroHasStrongEquip + "" + 6, eventData);

        #endregion 英雄强化提示
    }
    public void SelectPage(int pageIndex)
    {
        tabCtrl.SelectTab(pageIndex);
    }

    public void OnHeroDataUpdated(params object[] paras)
    {
        // The hero list can change order, so the current hero is found again by its server id; the
        // panel then stays on that hero at its new index. This requires curHeroData to be set.
        int heroIndex = HeroDataCenter.GetHeroIndexByHeroId((int)curHeroData.heroServerData.heroId);
        SetData(heroIndex);
    }
    public void StopAttributeChangingAnimation()
    {
        attributePage.StopAttributeChaningAnimation();
        strengthenPage.StopAttributeChangingAnimation();
    }

    /// <summary>
    /// Each page is refreshed only while its object is active. Hidden pages are refilled by SetData
    /// once their tab is selected.
    /// </summary>
    public void OnBagUpdated(params object[] args)
    {
        if (upgradePage.gameObject.activeSelf)
            upgradePage.OnBagUpdated();
        if (strengthenPage.gameObject.activeSelf)
            strengthenPage.OnBagUpdated();
        if (advancePage.gameObject.activeSelf)
            advancePage.OnBagUpdated();
    }
    public void OnRoleInfoUpdated(params object[] args)
    {
        // Player info changes reuse the strengthen page's bag refresh.
        if (strengthenPage.gameObject.activeSelf)
            strengthenPage.OnBagUpdated();
    }
    public void OnOrnamentDataReceived(params object[] args)
    {
        if (attributePage.gameObject.activeSelf)
            attributePage.OnOrnamentDataReceived();
    }
    public void OnEquipDataReceived(params object[] args)
    {
        if (attributePage.gameObject.activeSelf)
            attributePage.OnEquipDataReceived();
    }

    public void OnTabSelected(int select)
    {
        // Selecting the tab that is already current does nothing, which is why curSelTab is reset
        // to -1 on opening.
        if (curSelTab == select)
            return;

        // Stops the old page's animations before the switch.
        StopAttributeChangingAnimation();

        curSelTab = select;
        // For tabs 1 to 4 exactly one of these four pages is active; tab 0 deactivates all of
        // them.
        strengthenPage.gameObject.SetActive(select == TAB_INDEX_STRENGTHEN_PAGE);
        upgradePage.gameObject.SetActive(select == TAB_INDEX_UPGRADE_PAGE);
        advancePage.gameObject.SetActive(select == TAB_INDEX_ADVANCE_PAGE);
        fatePage.gameObject.SetActive(select == TAB_INDEX_FATE_PAGE);
        // The attribute tab shows the attribute page's right group. The other four tabs keep that
        // page active with the right group hidden, so its left summary sits beside the selected
        // page. Any other index hides it.
        if (select == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            attributePage.rightGroup.SetActive(true);
        }
        else if(curSelTab == TAB_INDEX_FATE_PAGE || curSelTab == TAB_INDEX_STRENGTHEN_PAGE || curSelTab == TAB_INDEX_UPGRADE_PAGE || curSelTab == TAB_INDEX_ADVANCE_PAGE)
        {
            attributePage.gameObject.SetActive(true);
            attributePage.rightGroup.SetActive(false);
        }
        else
        {
            attributePage.gameObject.SetActive(false);
        }
        // Refills the newly shown page for the current hero.
        SetData(curHeroIndex);
    }

    public int GetCurHeroIndex()
    {
        return curHeroIndex;
    }

    public void OnPrevBtnClicked()
    {
        // Stops at the first hero here and at the last hero in OnNextBtnClicked. Otherwise both
        // methods refresh the pages with SetData and the model with SetHeroModel.
        if (curHeroIndex == 0)
            return;

        StopAttributeChangingAnimation();

        curHeroIndex--;
        SetData(curHeroIndex);
        SetHeroModel(curHeroIndex);
    }
    public void OnNextBtnClicked()
    {
        if (curHeroIndex == HeroDataCenter.GetHeroDataCount() - 1)
            return;

        StopAttributeChangingAnimation();
        
        curHeroIndex++;
        SetData(curHeroIndex);
        SetHeroModel(curHeroIndex);
    }

    //===========================================================
    private void SetHeroModel(int heroIndex)
    {
        // Shows the template model of the hero at this index. Unlike SetData there is no null
        // check here, so the index must name an existing hero.
        HeroData heroData = HeroDataCenter.GetHeroDataByIndex(heroIndex);

        DisplayModelManager.ShowModel(heroData.heroTmpl.model, true,
            EmModelDisplayType.HeroPanelHeroDisplayInfo, null);
    }

    public void OnSlide(EmSlideDirection direction)
    {
        // Swipes are ignored until the beginners' guide has finished. A left swipe moves to the
        // next hero and a right swipe to the previous one.
        if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
            return;

        if (direction == EmSlideDirection.left)
        {
            OnNextBtnClicked();
        }
        else if (direction == EmSlideDirection.right)
        {
            OnPrevBtnClicked();
        }
    }

    public void OnQuickFateBtnClicked()
    {
        if (curSelTab == TAB_INDEX_FATE_PAGE)
            return;

        tabCtrl.SelectTab(TAB_INDEX_FATE_PAGE);
    }
    public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        // This handler and the ones after it forward their event only while the target page is
        // active, so an inactive page ignores it.
        if (strengthenPage.gameObject.activeSelf)
            strengthenPage.OnHeroLevelUp(oldData, newData);
    }
    public void HeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (upgradePage.gameObject.activeSelf)
            upgradePage.OnHeroStarUped(oldData, newData);
    }
    public void OnHeroStrengthed()
    {
        if (strengthenPage.gameObject.activeSelf)
            strengthenPage.OnHeroStrengthed();
    }
    public void OnEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if(attributePage.gameObject.activeSelf)
            attributePage.OnEquimentChanged(oldData, newData);
    }
    public void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (advancePage.gameObject.activeSelf)
            advancePage.OnHeroAdvanced(oldData, newData);
    }
    public void OnRoleExpPoolChanged(int oldValue, int newValue)
    {
        if (strengthenPage.gameObject.activeSelf)
            strengthenPage.OnRoleExpPoolChanged(oldValue, newValue);
    }

    
}
