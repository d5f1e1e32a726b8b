/*
 * Hero rebirth tab with one slot, mirroring the equipment rebirth tab. Candidates come from
 * HeroDataCenter; heroes still in their initial state are skipped, and heroes in the arena
 * formation are typed Formation. Auto-add takes candidates with grade at most 3 and heroType None.
 * RefreshCost reads heroRebirth for the slotted hero's grade, and OnDoBtnClick checks diamonds
 * through MUtils before submitting.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRetrieveHeroRebronPanel : UIRetrieveTab {
    public UIretrieveHeroChoose choosePanel;
    public UILabel costNum;

    /// <summary>
    /// Cost sent with the request; RefreshCost and the delete handler keep it equal to the costNum
    /// label.
    /// </summary>
    private int rebronCostNum;
    public override void OnOpen(params object[] obj) {
        base.OnOpen(obj);
        costNum.text = "0";
    }

    public override void OnClose() {
        base.OnClose();
    }

    public override void OnAddBtnClick() {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> heroInfoList = GetAutoHeroList();
        List<ItemInfo> powerHeroList = new List<ItemInfo>();
        foreach (ItemInfo itemInfo in heroInfoList) {
            // Formation heroes and any grade above 3 are left out of auto-add.
            if (itemInfo.grade <= 3 && itemInfo.heroType == ItemInfo.HeroType.None) {
                powerHeroList.Add(itemInfo);
            }
        }

        if (powerHeroList.Count <= 0) {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerHero"));
            return;
        }
        // Fills the slots in order and returns early once the candidates are used up.
        for (int i = 0; i < useList.Count; i++) {
            if (i >= powerHeroList.Count) {
                return;
            }
            useList[i].SetBaseData(powerHeroList[i], this.gameObject);
        }
        RefreshCost();
    }

    public override void OnDoBtnClick() {
        List<ItemInfo> useItemList = GetUseItemInfoList();
        if (useItemList.Count <= 0) {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveHeroUseEmpty"));
            return;
        }
        if (useList[0].itemInfo != null) {
            // The diamond check uses heroRebirth from the template for the current slot's grade,
            // while the request carries rebronCostNum.
            ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            if (MUtils.CheckUserDiamondAndShowNotice(vo.heroRebirth)) {
                DoSplitOrRebron(StormLocalization.Get("RetrieveHeroRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Hero, GetUseItemInfoList(), rebronCostNum);
            }
        }      
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail) {
        retrievePanel.ShowSubPanel();
        choosePanel.Open(GetAutoHeroList(), this.gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail) {
        itemDetail.SetBaseData(null, this.gameObject);
        costNum.text = "0";
        rebronCostNum = 0;
    }

    private void RefreshCost() {
        if (useList[0].itemInfo != null) {
            ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            //这里规定只有紫装以上才有此数据
            costNum.text = vo.heroRebirth.ToString();
            rebronCostNum = vo.heroRebirth;
        } else {
            costNum.text = "0";
            rebronCostNum = 0;
        }
    }

    public override void ChooseCallback(List<ItemInfo> itemList) {
        // Only the first chosen item is used, and it goes into the first slot.
        useList[0].SetBaseData(itemList[0], this.gameObject);
        RefreshCost();
    }
    
    public List<ItemInfo> GetAutoHeroList() {
        List<HeroData> heroDataInfoList = HeroDataCenter.GetHeroData();
        List<ItemInfo> itemInfoList = new List<ItemInfo>();
        foreach (HeroData heroDataInfo in heroDataInfoList) {
            // A hero is skipped only when all three hold: level at most 1, traitLv equal to
            // InitialStar, and stepLv 0. For example, a level 1 hero at its initial star with step
            // 0 is skipped, while the same hero at level 2 is listed.
            if (heroDataInfo.heroServerData.lv <= 1 && (int)heroDataInfo.heroTmpl.InitialStar == (int)heroDataInfo.heroServerData.traitLv && heroDataInfo.heroServerData.stepLv == 0) {
                continue;
            }
            ItemInfo tempItemInfo = new ItemInfo();
            tempItemInfo.key = heroDataInfo.heroServerData.key;
            tempItemInfo.itemType = 11;
            tempItemInfo.itemId = heroDataInfo.heroTmpl.heroID;
            tempItemInfo.count = 1;
            tempItemInfo.itemLv = (int)heroDataInfo.heroServerData.lv;
            tempItemInfo.grade = heroDataInfo.heroTmpl.grade;
            // A hero whose key appears in the arena formation is typed Formation. The split
            // chooser refuses that type, and it feeds the sort value at position 50.
            foreach (ArenaEmbattleInfo embattleInfo in ArenaDataCenter.GetMyFormation()) {
                if (embattleInfo.heroKey == heroDataInfo.heroServerData.key) {
                    tempItemInfo.heroType = ItemInfo.HeroType.Formation;
                }
            }
            tempItemInfo.sortValue = GetHeroSortValue(heroDataInfo, tempItemInfo);
            itemInfoList.Add(tempItemInfo);
        }
        itemInfoList.Sort();
        return itemInfoList;
    }

    /// <summary>
    /// The value is built with bitwise OR from GetSortValue results for level, traitLv, a constant
    /// 1, reincarnation, grade and hero type, at position arguments 0, 10, 40, 42, 44 and 50.
    /// </summary>
    private long GetHeroSortValue(HeroData herodata, ItemInfo itemInfo) {
        long sortValue = 0;
        sortValue |= GetSortValue((int)herodata.heroServerData.lv, 0);
        sortValue |= GetSortValue((int)herodata.heroServerData.traitLv, 10);
        sortValue |= GetSortValue(1, 40);
        sortValue |= GetSortValue(herodata.heroTmpl.reincarnation, 42);
        sortValue |= GetSortValue(herodata.heroTmpl.grade, 44);
        sortValue |= GetSortValue((int)itemInfo.heroType, 50);
        return sortValue;
    }

    public void OnHelpClick() {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveHeroRebronHelp"));
    }
}
