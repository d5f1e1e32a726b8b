/*
 * Equipment rebirth tab that works on one slot. Auto-add or the choose panel fills useList[0].
 * RefreshCost then reads the rebirth cost for that item's grade into costLabel and rebronCostNum,
 * and OnDoBtnClick submits the slot with that cost. GetAutoEquipList builds the candidates from
 * the bag: it skips pieces that are neither levelled nor refined, and gives each remaining piece
 * an ItemInfo with a packed sort value.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRetrieveEquipRebronPanel : UIRetrieveTab {

    public UIRetrieveEquipAndOrnamentChoose choosePanel;
    public UILabel costLabel;

    /// <summary>
    /// Cost sent with the rebirth request. RefreshCost and the delete handler keep it equal to
    /// costLabel.
    /// </summary>
    private int rebronCostNum;
    public override void OnOpen(params object[] obj) {
        base.OnOpen(obj);
        costLabel.text = "0";
    }

    public override void OnClose() {
        base.OnClose();
    }

    public override void OnAddBtnClick() {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> equipList = GetAutoEquipList();
        List<ItemInfo> powerEquipList = new List<ItemInfo>();
        foreach (ItemInfo itemInfo in equipList) {
            // Auto-add only takes pieces whose heroKey is 0. These are exactly the ones
            // GetAutoEquipList does not flag as Equip.
            if (itemInfo.heroKey == 0 ) {
                powerEquipList.Add(itemInfo);
            }
        }
        if (powerEquipList.Count == 0) {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerEquip"));
        }
        // Slots are filled in order from the candidates. The loop returns as soon as the
        // candidates run out.
        for (int i = 0; i < useList.Count; i++) {
            if (i >= powerEquipList.Count) {
                return;
            }
            useList[i].SetBaseData(powerEquipList[i], this.gameObject);
        }
        RefreshCost();
    }

    public override void OnDoBtnClick() {
        List<ItemInfo> useList = GetUseItemInfoList();
        if (useList.Count <= 0) {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"));
            return;
        }
        // The split is only submitted when the first slot holds item type 9, the type
        // GetAutoEquipList assigns to equipment.
        if (useList[0].itemType == 9) {
            DoSplitOrRebron(StormLocalization.Get("RetrieveEquipRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Equip, GetUseItemInfoList(), rebronCostNum);
        }
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail) {
        retrievePanel.ShowSubPanel();
        // The full list is passed, including pieces on heroes; the choose panel refuses those when
        // they are checked.
        choosePanel.Open(GetAutoEquipList(), this.gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail) {
        itemDetail.SetBaseData(null, this.gameObject);
        costLabel.text = "0";
        rebronCostNum = 0;
    }

    private void RefreshCost() {
        // The cost is looked up by the grade of the item in the first slot. An empty slot gives a
        // cost of 0.
        if (useList[0].itemInfo != null) {
            ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            //这里规定只有紫装以上才有此数据
            costLabel.text = vo.equipRebirth.ToString();
            rebronCostNum = vo.equipRebirth;
        } else {
            costLabel.text = "0";
            rebronCostNum = 0;
        }
    }

    public override void ChooseCallback(List<ItemInfo> itemList) {
        // Only the first chosen item is used, and it always goes into the first slot.
        useList[0].SetBaseData(itemList[0], this.gameObject);
        RefreshCost();
    }

    public List<ItemInfo> GetAutoEquipList() {
        List<EquipDataInfo> equipDataInfoList = BagDataCenter.GetEquipsInBag();
        List<ItemInfo> itemInfoList = new List<ItemInfo>();
        foreach (EquipDataInfo equipDataInfo in equipDataInfoList) {

            //这里规定只有强化或者升星过的才能分解
            if (equipDataInfo.equipBagInfo.lv <= 0 && !BagDataCenter.IsEquipRefine(equipDataInfo.equipBagInfo.key)) {
                continue;
            }
            ItemInfo tempItemInfo = new ItemInfo();
            tempItemInfo.key = equipDataInfo.equipBagInfo.key;
            tempItemInfo.itemType = 9;
            tempItemInfo.itemId = equipDataInfo.equipTemplateVO.equipID;
            tempItemInfo.count = 1;
            tempItemInfo.grade = equipDataInfo.equipTemplateVO.grade;
            tempItemInfo.heroKey = equipDataInfo.equipBagInfo.heroKey;
            // Pieces with a hero are flagged Equip. The chooser refuses that flag, and it also
            // feeds the sort value at position 50.
            if (equipDataInfo.equipBagInfo.heroKey != 0) {
                tempItemInfo.equipType = ItemInfo.EquipType.Equip;
            }
            tempItemInfo.sortValue = GetEquipSortValue(equipDataInfo, tempItemInfo);
            itemInfoList.Add(tempItemInfo);
        }
        // The sort order comes from ItemInfo's own comparison.
        itemInfoList.Sort();
        return itemInfoList;
    }

    /// <summary>
    /// The value is built with bitwise OR from GetSortValue results for level, refine level, gold
    /// flag, grade and equip type, at position arguments 0, 9, 20, 32 and 50.
    /// </summary>
    public long GetEquipSortValue(EquipDataInfo equipDataInfo, ItemInfo tempInfo) {
        long sortValue = 0;
        sortValue |= GetSortValue(equipDataInfo.equipBagInfo.lv, 0);
        sortValue |= GetSortValue(BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key), 9);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.isGold, 20);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.grade, 32);
        sortValue |= GetSortValue((int)tempInfo.equipType, 50);
        return sortValue;
    }

    public void OnHelpClick() {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveEquipRebronHelp"));
    }
}
