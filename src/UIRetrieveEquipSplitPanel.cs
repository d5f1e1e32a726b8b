/*
 * Equipment split tab with several slots. On open it caches the bag's equipment in equiplist. It
 * also subscribes to item and equipment slot data, so it can update the resolve-item count label
 * and rebuild equiplist when either changes; OnClose removes both callbacks. Slots are filled
 * either by auto-add, which takes unassigned pieces of grade at most 3, or through
 * UIRetrieveEquipChoose. ChooseCallback merges the chooser's confirmed selection into the slots,
 * and OnDoBtnClick submits a split with cost -1. The slots and the chooser are linked by the
 * isCheck flag on shared ItemInfo objects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIRetrieveEquipSplitPanel : UIRetrieveTab {

    public UIRetrieveEquipChoose choosePanel;

    /// <summary>
    /// Cached candidates. The chooser edits isCheck on these same objects, and the slots hold
    /// references to them.
    /// </summary>
    private List<ItemInfo> equiplist ;

    public UILabel itemLabel;
    //当前添加的item
    private UIRetrieveItem curAddRetrieveItem;
    public override void OnOpen(params object[] obj) {
        base.OnOpen(obj);
        equiplist = GetAutoEquipList();
        // Each RequestData registration here is matched by a RemoveCallBack in OnClose.
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, RefreshItemInfo);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateEquip);
    }

    public override void OnClose() {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, RefreshItemInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateEquip);
    }

    /// <summary>
    /// Puts the first item with a matching key into the first slot. Nothing changes if the key is
    /// not in equiplist.
    /// </summary>
    public void AddEquip(long equipKey) {
        foreach (ItemInfo info in equiplist) {
            if (info.key == equipKey) {
                useList[0].SetBaseData(info, this.gameObject);
                break;
            }
        }
    }


    private void UpdateEquip(params object[] paras) {
        equiplist = GetAutoEquipList();
    }

    //更新分解石
    private void RefreshItemInfo(params object[] paras) {
        // The resolve item's type and id come from the template for grade 1. The label shows how
        // many of that item the player holds.
        ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(1);
        long num = ShopUtil.GetItemNum((EItemType)vo.equipResolveItemType, vo.equipResolveItemID);
        itemLabel.text = num.ToString();
    }

    public override void OnAddBtnClick() {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> itemList = GetAutoEquipListWithGrade();
        if (itemList.Count <= 0) {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPurpleEquip"));
            return;
        }
        // All slots are cleared before filling, so repeated auto-adds replace the previous
        // contents instead of appending.
        foreach (UIRetrieveItem useItem in useList) {
            useItem.SetBaseData(null, this.gameObject);
        }
        for (int i = 0; i < useList.Count; i++) {
            if (i >= itemList.Count) {
                return;
            }
            useList[i].SetBaseData(itemList[i], this.gameObject);
        }
    }

    public override void OnDoBtnClick() {
        List<ItemInfo> useList = GetUseItemInfoList();
        if (useList.Count <= 0) {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"));
            return;
        }
        DoSplitOrRebron(StormLocalization.Get("RetrieveEquipSplitShow"), ERetrieveType.Split, ERetrieveItemType.Equip, GetUseItemInfoList(), -1);
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail) {
        retrievePanel.ShowSubPanel();
        this.curAddRetrieveItem = itemDetail;
        choosePanel.Open(equiplist, this.gameObject, 6);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail) {
        // isCheck is reset before the slot is emptied, so the chooser shows the item unchecked
        // next time it opens.
        itemDetail.itemInfo.isCheck = false;
        itemDetail.SetBaseData(null, this.gameObject);
    }

    public override void ChooseCallback(List<ItemInfo> itemList) {
        // A slot whose item was unchecked in the chooser is emptied. Items already in a slot are
        // removed from itemList so they are not placed twice; this changes the caller's list.
        foreach (UIRetrieveItem useItem in useList) {
            if (useItem.itemInfo != null) {
                //不存在选择中
                if (!itemList.Contains(useItem.itemInfo)) {
                    useItem.SetBaseData(null, this.gameObject);
                } else {
                    itemList.Remove(useItem.itemInfo);
                }
            }
        }
        // For example, with three items confirmed and one of them already in a slot, itemList ends
        // with two entries. Those go into the first two slots that GetEmptyUseList returns for the
        // clicked slot's index.
        int index = useList.IndexOf(curAddRetrieveItem);
        List<UIRetrieveItem> emptyItemList = GetEmptyUseList(index);
        for (int i = 0; i < itemList.Count; i++) {
            emptyItemList[i].SetBaseData(itemList[i], this.gameObject);
        }
    }

    /// <summary>
    /// Unlike the rebirth tab, this lists every bag piece without a level or refine filter, and it
    /// does not copy heroKey.
    /// </summary>
    public List<ItemInfo> GetAutoEquipList() {
        //比较特殊的要求，包含法宝
        List<EquipDataInfo> equipDataInfoList = BagDataCenter.GetEquipsInBag();

        //这里按照参考星际要求来得话，这里要额外处理，但是为了之后的装备我们需要先现将所有的装备读出来，然后进行额外的筛选

        List<ItemInfo> itemInfoList = new List<ItemInfo>();
        foreach (EquipDataInfo equipDataInfo in equipDataInfoList) {
            ItemInfo tempItemInfo = new ItemInfo();
            tempItemInfo.key = equipDataInfo.equipBagInfo.key;
            tempItemInfo.itemType = 9;
            tempItemInfo.itemId = equipDataInfo.equipTemplateVO.equipID;
            tempItemInfo.count = 1;
            tempItemInfo.grade = equipDataInfo.equipTemplateVO.grade;
            if (equipDataInfo.equipBagInfo.heroKey != 0) {
                tempItemInfo.equipType = ItemInfo.EquipType.Equip;
            }
            tempItemInfo.sortValue = GetEquipSortValue(equipDataInfo, tempItemInfo);
            itemInfoList.Add(tempItemInfo);
        }
        itemInfoList.Sort();
        return itemInfoList;
    }

    /// <summary>
    /// 只选择紫色品质以上的装备
    /// </summary>
    /// <returns></returns>
    public List<ItemInfo> GetAutoEquipListWithGrade() {
        List<ItemInfo> listResult = new List<ItemInfo>();
        foreach (ItemInfo itemInfo in equiplist) {
            // Only grade at most 3 and not flagged Equip qualify, whatever the summary above says.
            if (itemInfo.grade <= 3) {
                if (itemInfo.equipType != ItemInfo.EquipType.Equip) {
                    listResult.Add(itemInfo);
                }
            }
        }
        listResult.Sort();
        return listResult;
    }

    /// <summary>
    /// The same scheme as rebirth, but isGold and grade use positions 18 and 20 instead of 20 and
    /// 32.
    /// </summary>
    public long GetEquipSortValue(EquipDataInfo equipDataInfo, ItemInfo tempInfo) {
        long sortValue = 0;
        sortValue |= GetSortValue(equipDataInfo.equipBagInfo.lv, 0);
        sortValue |= GetSortValue(BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key), 9);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.isGold, 18);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.grade, 20);
        sortValue |= GetSortValue((int)tempInfo.equipType, 50);
        return sortValue;
    }

    public void OnHelpClick() {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveEquipSplitHelp"));
    }
    
    public void OnJumpClick() {
        UIPanelManagerLocal.instance.OpenPanel("City/EquipListPanel");
    }

}
