/*
 * Lets the player choose which equipment or ornament goes into one slot of a hero. Opening passes
 * a slot position, the current item, the hero and an optional reposition flag. SetData picks the
 * equip or ornament detail page from the position and subscribes UpdateEquipUI or UpdateOrnamentUI
 * to DynamicDataCenter; closing unsubscribes both. Each update reads the bag items for the slot,
 * sorts them, moves the worn item to the top, fills the grid and restores the previous selection.
 * The static sort functions reach the hero through the static instance set in Awake.
 */
using System.Collections.Generic;


using UnityEngine;

public class HeroChooseEquimentPanel : UIPanelCtrlBase
{
    public HeroChooseEquimentOrnamentPage ornamentDetailPage;
    public HeroChooseEquimentEquipPage equipDetailPage;
    public UISuperGrid gridEquip;
    public GameObject prefabEquipmentListItem;
    public UISuperGrid gridOrnament;
    public GameObject prefabOrnamentListItem;

    /// <summary>
    /// Set in Awake and read by the static sort functions to reach the hero shown on the detail
    /// pages.
    /// </summary>
    public static HeroChooseEquimentPanel instance;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Applies to the next grid fill only. Both update methods clear it right after filling, so
    /// later data refreshes keep the grid's position.
    /// </summary>
    private bool isRepositonGrid = false;

    protected override void _OnOpen(params object[] obj)
    {
        // Expects the slot position, the current item (EquipDataInfo or OrnamentDataInfo), a
        // HeroData and an optional bool for the reposition flag. With fewer than three arguments
        // it logs an error and leaves the panel unchanged.
        if (obj.Length < 3)
        {
            Debug.LogError("param error");
            return;
        }
        SetData((EmEquipPosition)obj[0], obj[1] , (HeroData)obj[2], obj.Length > 3 ? (bool)obj[3] : false);
    }

    protected override void _OnClose()
    {
        // Both the equip and the ornament callbacks are removed, because the panel does not record
        // which kind SetData subscribed.
        RequestDataFromDataCenter(false);

        // Clearing the stored selections makes the next fill select the first grid item, since the
        // selection restore falls back to index 0 on null.
        equipDetailPage.curSlectedEquipData = null;
        ornamentDetailPage.curSlectedOrnamentData = null;
    }

    public void SetData(EmEquipPosition pos ,object data ,HeroData herodata ,bool isrepositon)
    {
        isRepositonGrid = isrepositon;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }

        // The slot position decides the mode. The grid of the other kind is hidden and its detail
        // page closed; the grid of this kind is shown later by its update method.
        if (MUtils.IsEquip(pos))
        {
            gridOrnament.gameObject.SetActive(false);

            equipDetailPage.SetData(pos, (EquipDataInfo)data, herodata);
            ornamentDetailPage.CloseThisPanel();
            // Cleared so the first data callback rebuilds the list instead of closing the panel.
            equipDetailPage.isEquipBtnClicked = false;
        }
        else
        {
            gridEquip.gameObject.SetActive(false);

            ornamentDetailPage.SetData(pos, (OrnamentDataInfo)data, herodata);
            equipDetailPage.CloseThisPanel();
            ornamentDetailPage.isEquipBtnClicked = false;
        }

        // Subscribes only after the detail page has its slot and hero, since the update methods
        // read both.
        RequestDataFromDataCenter(true, MUtils.IsEquip(pos));
    }

    private void RequestDataFromDataCenter(bool active, bool isEquip = true)
    {
        if (active)
        {
            if (isEquip)
            {
                // Each of these data types registers UpdateEquipUI, so hero, worn-item or refine
                // data can each rebuild the list.
                DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateEquipUI, true);
                DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateEquipUI, true);
                DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, UpdateEquipUI, true);
            }
            else
            {
                //如果是神殿装备，那么不显示升阶相关的UI

                DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateOrnamentUI, true);
                DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentUI, true);
            }
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateEquipUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateEquipUI);

            DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateOrnamentUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentUI);
        }
    }

    /// <summary>
    /// When the equip button was pressed, the next data callback is treated as the result of
    /// equipping, so it closes the panel instead of rebuilding it.
    /// </summary>
    private void UpdateEquipUI(params object[] objs)
    {
        //updata hero equip info;

        if (equipDetailPage.isEquipBtnClicked)
        {
            equipDetailPage.isEquipBtnClicked = false;
            CloseClick();
            return;
        }

        if (equipDetailPage.heroData != null && equipDetailPage.heroData.heroServerData != null)
        {
            // The worn item is looked up by slot and hero server key. Without server data there is
            // no worn item, so nothing is moved to the top.
            equipDetailPage.equipData = BagDataCenter.GetEquipsInHeroPosition(equipDetailPage.equipPosition
                , equipDetailPage.heroData.heroServerData.key);
        }
        else
        {
            equipDetailPage.equipData = null;
        }

        List<EquipDataInfo> orignalEquipList = BagDataCenter.GetEquipsInBag(equipDetailPage.equipPosition);

        foreach (EquipDataInfo vo in orignalEquipList)
        {
            vo.UpdateSortValue();
        }
        // EquipSortFunc reads the hero through the static instance, so that instance's detail page
        // must already hold the hero.
        orignalEquipList.Sort(EquipSortFunc);

        // Passed by ref because PopTargetEquipmentTop replaces the list with a new one rather than
        // reordering in place; the grid receives that new list.
        PopTargetEquipmentTop(ref orignalEquipList, equipDetailPage.equipData);

        gridEquip.gameObject.SetActive(true);
        
        gridEquip.SetInfoList<EquipDataInfo>(orignalEquipList, prefabEquipmentListItem, false, isRepositonGrid);
        isRepositonGrid = false;

        // The grid calls SelectEquipDataItem by name on this GameObject when an item is chosen.
        gridEquip.SetCallBackFunction(this.gameObject, "SelectEquipDataItem", true);

        // Skipped on an empty list, because the selection fallback reads itemInfoList[0].
        if (orignalEquipList.Count != 0)
            SelectEquipDataItem(equipDetailPage.curSlectedEquipData);
    }

    /// <summary>
    /// Comparer for List.Sort, where a negative result puts equipA first. Each tier decides only
    /// when the two items differ in it, and later tiers break ties. Example: with the same hero key
    /// and fate state, grades 5 and 3 give -1 * 5.CompareTo(3) = -1, so the grade 5 item comes
    /// first.
    /// </summary>
    private static int EquipSortFunc(EquipDataInfo equipA, EquipDataInfo equipB)
    {
        //位置1：零件上阵的排在最上面
        if (equipA.equipBagInfo.heroKey == instance.equipDetailPage.heroData.heroServerData.key
            && equipB.equipBagInfo.heroKey != instance.equipDetailPage.heroData.heroServerData.key)
        {
            return -1;
        }
        if (equipB.equipBagInfo.heroKey == instance.equipDetailPage.heroData.heroServerData.key
            && equipA.equipBagInfo.heroKey != instance.equipDetailPage.heroData.heroServerData.key)
        {
            return 1;
        }

        //位置2：有羁绊的排前面
        bool equipAHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)instance.equipDetailPage.heroData.heroServerData.heroId, equipA.equipBagInfo.equipId);
        bool equipBHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)instance.equipDetailPage.heroData.heroServerData.heroId, equipB.equipBagInfo.equipId);
        // Fate decides only when exactly one of the two items has it.
        if (equipAHasFate && equipAHasFate != equipBHasFate)
        {
            return -1;
        }
        if (equipBHasFate && equipAHasFate != equipBHasFate)
        {
            return 1;
        }

        //位置3：已上阵但当前英雄未上阵的 > 未上阵的
        if (equipA.equipBagInfo.heroKey != equipB.equipBagInfo.heroKey)
        {
            // Orders by heroKey, highest first; the negation reverses CompareTo.
            return -1 * equipA.equipBagInfo.heroKey.CompareTo(equipB.equipBagInfo.heroKey);
        }

        //位置4：高阶的零件在前面
        if (equipA.equipTemplateVO.grade != equipB.equipTemplateVO.grade)
        {
            return -1 * equipA.equipTemplateVO.grade.CompareTo(equipB.equipTemplateVO.grade);
        }

        //位置5：升阶次数多的排前面
        int equipARefineLev = BagDataCenter.GetEquipRefineLev(equipA.equipBagInfo.key);
        int equipBRefineLev = BagDataCenter.GetEquipRefineLev(equipB.equipBagInfo.key);
        if (equipARefineLev != equipBRefineLev)
        {
            return -1 * equipARefineLev.CompareTo(equipBRefineLev);
        }

        //位置6：强化次数多的排前面
        if (equipA.equipBagInfo.lv != equipB.equipBagInfo.lv)
        {
            return -1 * equipA.equipBagInfo.lv.CompareTo(equipB.equipBagInfo.lv);
        }

        // Items equal in every tier return 0, and List.Sort is not stable, so their order relative
        // to each other is not fixed.
        return 0;
    }

    /// <summary>
    /// Same flow as UpdateEquipUI for ornaments, using OrnamentDataCenter lookups and
    /// OrnamentSortFunc.
    /// </summary>
    private void UpdateOrnamentUI(params object[] objs)
    {
        if (ornamentDetailPage.isEquipBtnClicked)
        {
            ornamentDetailPage.isEquipBtnClicked = false;
            CloseClick();
            return;
        }

        if (ornamentDetailPage.heroData != null && ornamentDetailPage.heroData.heroServerData != null)
        {
            ornamentDetailPage.ornamentData = OrnamentDataCenter.GetShiPingInHeroPosition(ornamentDetailPage.equipPosition
                , ornamentDetailPage.heroData.heroServerData.key);
        }
        else
        {
            ornamentDetailPage.ornamentData = null;
        }

        List<OrnamentDataInfo> orignalEquipList = OrnamentDataCenter.GetShiPingsInBagByType(ornamentDetailPage.equipPosition);

        foreach (OrnamentDataInfo vo in orignalEquipList)
        {
            vo.UpdateHeroSortValue();
        }
        orignalEquipList.Sort(OrnamentSortFunc);

        PopTargetOrnamentTop(ref orignalEquipList, ornamentDetailPage.ornamentData);

        gridOrnament.gameObject.SetActive(true);
        
        gridOrnament.SetInfoList<OrnamentDataInfo>(orignalEquipList, prefabOrnamentListItem, false, isRepositonGrid);
        isRepositonGrid = false;
        gridOrnament.SetCallBackFunction(this.gameObject, "SelectOrnamentDataItem", true);

        if (orignalEquipList.Count != 0)
            SelectOrnamentDataItem(ornamentDetailPage.curSlectedOrnamentData);
    }


    /// <summary>
    /// 排序神殿装备
    /// </summary>
    /// <param name="ornamentA"></param>
    /// <param name="ornamentB"></param>
    /// <returns></returns>
    private static int OrnamentSortFunc(OrnamentDataInfo ornamentA, OrnamentDataInfo ornamentB)
    {
        //位置1：零件上阵的排在最上面
        if (ornamentA.OrnamentBagInfo.heroKey == instance.ornamentDetailPage.heroData.heroServerData.key
            && ornamentB.OrnamentBagInfo.heroKey != instance.ornamentDetailPage.heroData.heroServerData.key)
        {
            return -1;
        }
        if (ornamentB.OrnamentBagInfo.heroKey == instance.ornamentDetailPage.heroData.heroServerData.key
            && ornamentA.OrnamentBagInfo.heroKey != instance.ornamentDetailPage.heroData.heroServerData.key)
        {
            return 1;
        }

        //位置2：有羁绊的排前面
        bool equipAHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentA.ornamentsTempVO.ornamentsID);
        // Fate is checked with the ornament template's ornamentsID, where the equip comparer uses
        // the bag entry's equipId.
        bool equipBHasFate = HeroDataCenter.IsEquimentHasFateWithHero((int)instance.ornamentDetailPage.heroData.heroServerData.heroId, ornamentB.ornamentsTempVO.ornamentsID);
        if (equipAHasFate && equipAHasFate != equipBHasFate)
        {
            return -1;
        }
        if (equipBHasFate && equipAHasFate != equipBHasFate)
        {
            return 1;
        }

        //位置3：已上阵但当前英雄未上阵的 > 未上阵的
        if (ornamentA.OrnamentBagInfo.heroKey != ornamentB.OrnamentBagInfo.heroKey)
        {
            return -1 * ornamentA.OrnamentBagInfo.heroKey.CompareTo(ornamentB.OrnamentBagInfo.heroKey);
        }

        //位置4：高品阶的零件在前面
        if (ornamentA.ornamentsTempVO.grade != ornamentB.ornamentsTempVO.grade)
        {
            return -1 * ornamentA.ornamentsTempVO.grade.CompareTo(ornamentB.ornamentsTempVO.grade);
        }

        //位置5：升阶次数多的排前面
        if (ornamentA.OrnamentBagInfo.refinelv != ornamentB.OrnamentBagInfo.refinelv)
        {
            return -1 * ornamentA.OrnamentBagInfo.refinelv.CompareTo(ornamentB.OrnamentBagInfo.refinelv);
        }

        //位置6：强化次数多的排前面
        if (ornamentA.OrnamentBagInfo.lv != ornamentB.OrnamentBagInfo.lv)
        {
            return -1 * ornamentA.OrnamentBagInfo.lv.CompareTo(ornamentB.OrnamentBagInfo.lv);
        }

        return 0;
    }

    /// <summary>
    /// Grid click path: the clicked item's own index and data are selected directly.
    /// </summary>
    private void SelectEquipDataItem(EquipmentDetailedItemCtrl ctrl)
    {
        SelectEquipDataItemInfo(ctrl.nDataIndex, ctrl.equipData);
    }

    /// <summary>
    /// Restores a selection after a refill. Null selects the first item; otherwise the item with
    /// the same bag key is found. If that item is gone, index ends equal to itemInfoCount and is
    /// clamped to the last item, so with four items a missing selection lands on index 3.
    /// </summary>
    private void SelectEquipDataItem(EquipDataInfo data)
    {
        if (data == null)
        {
            SelectEquipDataItemInfo(0, gridEquip.itemInfoList[0].mDataBase as EquipDataInfo);
            return;
        }

        int index = 0;
        for (int i = 0; i < gridEquip.itemInfoCount; i++)
        {
            UISuperGridItemInfo info = gridEquip.itemInfoList[i];
            EquipDataInfo curEquip = (EquipDataInfo)info.mDataBase;

            if (curEquip.equipBagInfo.key == data.equipBagInfo.key)
            {
                break;
            }
            index++;
        }

        if (index < gridEquip.itemInfoCount)
        {
            // Finds the same bag key again and selects it with the index counted by the first
            // loop.
            for (int j = 0; j < gridEquip.itemInfoCount; j++)
            {
                EquipDataInfo equip = gridEquip.itemInfoList[j].mDataBase as EquipDataInfo;
                if (equip.equipBagInfo.key == data.equipBagInfo.key)
                {
                    SelectEquipDataItemInfo(index, equip);
                    return;
                }
            }
        }

        if (index >= gridEquip.itemInfoCount)
        {
            index = gridEquip.itemInfoCount - 1;
        }
        SelectEquipDataItemInfo(index, gridEquip.itemInfoList[index].mDataBase as EquipDataInfo);
    }

    /// <summary>
    /// Stores the selection on the detail page so the next refresh or reopen can restore it, then
    /// highlights the grid row and shows the item's details.
    /// </summary>
    private void SelectEquipDataItemInfo(int index, EquipDataInfo info)
    {
        equipDetailPage.curSlectedEquipData =  info;
        gridEquip.SelectItem(index);
        equipDetailPage.showGridItemDetail(info);
    }

    private void SelectOrnamentDataItem(HeroChooseOrnamentItemCtrl ctrl)
    {
        SelectOrnamentDataItemInfo(ctrl.nDataIndex, ctrl.ornamentData);
    }

    /// <summary>
    /// Ornament version of the selection restore, matching on OrnamentBagInfo.key with the same
    /// fallbacks.
    /// </summary>
    private void SelectOrnamentDataItem(OrnamentDataInfo data)
    {
        if (data == null)
        {
            SelectOrnamentDataItemInfo(0, gridOrnament.itemInfoList[0].mDataBase as OrnamentDataInfo);
            return;
        }

        int index = 0;
        for (int i = 0; i < gridOrnament.itemInfoCount; i++)
        {
            UISuperGridItemInfo info = gridOrnament.itemInfoList[i];
            OrnamentDataInfo curEquip = (OrnamentDataInfo)info.mDataBase;

            if (curEquip.OrnamentBagInfo.key == data.OrnamentBagInfo.key)
            {
                break;
            }
            index++;
        }

        if (index < gridOrnament.itemInfoCount)
        {
            for (int j = 0; j < gridOrnament.itemInfoCount; j++)
            {
                OrnamentDataInfo equip = gridOrnament.itemInfoList[j].mDataBase as OrnamentDataInfo;
                if (equip.OrnamentBagInfo.key == data.OrnamentBagInfo.key)
                {
                    SelectOrnamentDataItemInfo(index, equip);
                    return;
                }
            }
        }

        if (index >= gridOrnament.itemInfoCount)
        {
            index = gridOrnament.itemInfoCount - 1;
        }
        SelectOrnamentDataItemInfo(index, gridOrnament.itemInfoList[index].mDataBase as OrnamentDataInfo);
    }

    private void SelectOrnamentDataItemInfo(int index, OrnamentDataInfo info)
    {
        ornamentDetailPage.curSlectedOrnamentData = info;
        gridOrnament.SelectItem(index);
        ornamentDetailPage.showOrnmentGridItemDetail(info);
    }

    /// <summary>
    /// Moves the worn item to the front of the sorted list. Nothing happens when there is no worn
    /// item or fewer than two entries. Matching is by bag key, and the last match wins. Example:
    /// [B, A, C] with A worn becomes a new list [A, B, C], handed back through the ref parameter.
    /// </summary>
    void PopTargetEquipmentTop(ref List<EquipDataInfo> dataList, EquipDataInfo targetData)
    {
        if (targetData == null || dataList.Count < 2)
        {
            return;
        }

        EquipDataInfo targetItem = null;
        foreach (EquipDataInfo item in dataList)
        {
            if (item.equipBagInfo.key == targetData.equipBagInfo.key)
            {
                targetItem = item;
            }
        }

        if (targetItem != null)
        {
            dataList.Remove(targetItem);
            List<EquipDataInfo> tmpList = new List<EquipDataInfo>();
            tmpList.Add(targetItem);
            tmpList.AddRange(dataList);
            dataList = tmpList;
        }
    }

    /// <summary>
    /// Ornament counterpart of PopTargetEquipmentTop, matching on OrnamentBagInfo.key.
    /// </summary>
    void PopTargetOrnamentTop(ref List<OrnamentDataInfo> dataList, OrnamentDataInfo targetData)
    {
        if (targetData == null || dataList.Count < 2)
        {
            return;
        }

        OrnamentDataInfo targetItem = null;
        foreach (OrnamentDataInfo item in dataList)
        {
            if (item.OrnamentBagInfo.key == targetData.OrnamentBagInfo.key)
            {
                targetItem = item;
            }
        }

        if (targetItem != null)
        {
            dataList.Remove(targetItem);
            List<OrnamentDataInfo> tmpList = new List<OrnamentDataInfo>();
            tmpList.Add(targetItem);
            tmpList.AddRange(dataList);
            dataList = tmpList;
        }
    }



    public void OnClick()
    {
        CloseClick();

        // After closing, reports a ClosePanelViaClickScreenBlank event to the beginner guide.
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }
}
