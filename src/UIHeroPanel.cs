/*
 * Lists the player's heroes and hero debris on two tabs, tab 0 for heroes and tab 1 for debris,
 * each filling a grid from HeroDataCenter. Opening resets the selected page to -1 so the tab guard
 * cannot skip the first build. Hero data and arena data updates rebuild only the tab that is
 * shown, by clearing that same guard. Clicking a hero opens the hero info panel at that hero's
 * index, and clicking debris opens the hero attribute panel. Guide mount points are attached to
 * the first list items. This file also holds HeroSkillInfo, the per-skill display record used by
 * the skill book.
 */
using FengBao_StaticData;
using UnityEngine;

public class UIHeroPanel : UIPanelCtrlBase
{
    public static UIHeroPanel instance;

    public UISuperGrid debrisListGrid;
    public UISuperGrid heroListGrid;

    public GameObject prefabHeroListItemCtrl;
    public GameObject prefabHeroDebrisListItemCtrl;
    public UIAnimTabCtrl tabCtrl;

    public GuideMountPointCtrl heroMountPointCtrl;
    public GuideMountPointCtrl heroMountPointCtrl2;
    public GuideMountPointCtrl fragmentMountPointCtrl;

    private int curSelectPage = -1;

    protected override void _OnOpen(params object[] obj)
    {
        // Clears the static choose-hero flag on the list item class before the list is built.
        HeroListItemCtrl.isChooseHero = false;

        // Mount points stay hidden until OnTabSelected binds them to list items.
        heroMountPointCtrl.gameObject.SetActive(false);
        heroMountPointCtrl2.gameObject.SetActive(false);
        fragmentMountPointCtrl.gameObject.SetActive(false);
        instance = this;

        curSelectPage = -1;
        HeroDataCenter.OnPanelOpened();

        tabCtrl.SelectTab(0);

        // Plays the fragment guide once. It runs only if it hasn't played yet and HeroDataCenter
        // reports a compoundable fragment at index 0 or above; it is then marked as played.
        if (!BeginnersGuideLogic.IsHeroFragmentGuidePlayed() && HeroDataCenter.GetFisrtCompoundableFramentIndex() >= 0)
        {
            BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, 41);
            BeginnersGuideLogic.SetFragmentGuidePlayed();
        }

        DynamicDataCenter.RequestData(EmDataType.ARENA_DATA, OnArenaDataReceived, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
    }

    protected override void _OnClose()
    {
        instance = null;
        // Each mount point is hidden only if it and its object still exist.
        if (this.heroMountPointCtrl != null && this.heroMountPointCtrl.gameObject != null)
        {
            this.heroMountPointCtrl.gameObject.SetActive(false);
        }
        if (this.heroMountPointCtrl2 != null && this.heroMountPointCtrl2.gameObject != null)
        {
            this.heroMountPointCtrl2.gameObject.SetActive(false);
        }
        if (this.fragmentMountPointCtrl != null && this.fragmentMountPointCtrl.gameObject != null)
        {
            this.fragmentMountPointCtrl.gameObject.SetActive(false);
        }
        DynamicDataCenter.RemoveCallBack(EmDataType.ARENA_DATA, OnArenaDataReceived);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
    }

    public void OnTabSelected(int curSel)
    {
        if (curSelectPage == curSel)
            return;

        curSelectPage = curSel;
        if (curSelectPage == 0)
        {
            debrisListGrid.gameObject.SetActive(false);
            heroListGrid.gameObject.SetActive(true);
            System.Collections.Generic.List<HeroData> heroList = HeroDataCenter.GetHeroData();
            heroListGrid.SetInfoList<HeroData>(heroList, prefabHeroListItemCtrl, false, true);
            // The click handler is passed by method name, so this string must match
            // OnHeroListItemClicked.
            heroListGrid.SetCallBackFunction(this.gameObject, "OnHeroListItemClicked", true);

            // The first two hero items get guide mount points, each placed at its item's portrait
            // position when bound. With a single hero only the first mount point is used.
            if (this.heroListGrid.itemObjList.Count > 0)
            {
                this.heroMountPointCtrl.bindOjbect = heroListGrid.itemObjList[0];
                this.heroMountPointCtrl.transform.position = this.heroMountPointCtrl.bindOjbect.GetComponent<HeroListItemCtrl>().portrait.transform.position;
                this.heroMountPointCtrl.gameObject.SetActive(true);

            }
            if (this.heroListGrid.itemObjList.Count > 1)
            {
                this.heroMountPointCtrl2.bindOjbect = heroListGrid.itemObjList[1];
                this.heroMountPointCtrl2.transform.position = this.heroMountPointCtrl2.bindOjbect.GetComponent<HeroListItemCtrl>().portrait.transform.position;
                this.heroMountPointCtrl2.gameObject.SetActive(true);
            }
        }
        else if (curSelectPage == 1)
        {
            debrisListGrid.gameObject.SetActive(true);
            heroListGrid.gameObject.SetActive(false);
            
            // Debris are sorted in HeroDataCenter before the list is read, so the grid shows them
            // in sorted order.
            HeroDataCenter.SortHeroDebrisList();

            System.Collections.Generic.List<HeroDebrisData> heroDebrisList = HeroDataCenter.GetHeroDebrisData();
            debrisListGrid.SetInfoList<HeroDebrisData>(heroDebrisList, prefabHeroDebrisListItemCtrl, false, true);
            debrisListGrid.SetCallBackFunction(this.gameObject, "OnHeroDebrisListItemClicked", true);

            if (this.debrisListGrid.itemObjList.Count > 0)
            {
                GameObject firstDebrisListItem = this.debrisListGrid.itemObjList[0];
                HeroDebrisListItemCtrl heroDebrisListItemCtrl = firstDebrisListItem.GetComponent<HeroDebrisListItemCtrl>();
                // The fragment mount point sits on the first debris item's synthesis button.
                this.fragmentMountPointCtrl.bindOjbect = (heroDebrisListItemCtrl.goSynthesisEnableBtn);
                this.fragmentMountPointCtrl.transform.position = this.fragmentMountPointCtrl.bindOjbect.transform.position;
                this.fragmentMountPointCtrl.gameObject.SetActive(true);
            }
        }
    }

    public void RefreshHeroList()
    {
        // Rebuilds only when the hero tab is showing. Resetting curSelectPage to -1 gets past
        // OnTabSelected's same-tab return; RefreshDebrisList does the same for tab 1.
        if(curSelectPage == 0)
        {
            curSelectPage = -1;
            OnTabSelected(0);
        }
    }

    public void RefreshDebrisList()
    {
        if(curSelectPage == 1)
        {
            curSelectPage = -1;
            OnTabSelected(1);
        }
    }

    /// <summary>
    /// Arena updates and hero data updates both call the two refreshes, and only the one matching
    /// the shown tab acts.
    /// </summary>
    public void OnArenaDataReceived(params object[] paras)
    {
        RefreshHeroList();
        RefreshDebrisList();
    }

    public void OnHeroDataUpdated(params object[] paras)
    {
        RefreshHeroList();
        RefreshDebrisList();
    }

    public void OnHeroListItemClicked(HeroListItemCtrl item)
    {
        // Opens the info panel on tab 0, its attribute page, at this hero's index in the list the
        // grid was filled from. The argument order matches UIHeroInfoPanel._OnOpen.
        UIPanelManagerLocal.instance.OpenPanel("City/HeroInfoPanel", 0, HeroDataCenter.GetHeroData().IndexOf(item.data));
        RedPointManager.GetInstance().HeroHasNewPurpleClick(item.data);
    }

    public void OnHeroDebrisListItemClicked(HeroDebrisListItemCtrl item)
    {
        // Debris open the global attribute panel using the hero id from the debris template.
        UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 0, item.data.heroDebrisTmpl.heroID);
    }
}

//===================================================
public class UIHeroSkillBookDetail : MonoBehaviour
{
    
}


/// <summary>
/// Display record for one skill row. A null cooldown, consume or skillTrigger hides that row in
/// UIHeroSkillItemDetail, and openCondition already carries its color tag.
/// </summary>
public class HeroSkillInfo
{
    public bool isOpen;
    public bool isPVESkill;
    public int iconID;
    public string skillName;
    public string skillDesc;

    public string skillTypeDesc;

    public string cooldown;
    public string consume;

    public string openCondition;

    public string skillTrigger;
    public string skillTriggerTitle;
}
