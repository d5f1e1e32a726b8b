/*
 * Ornament rebirth tab. It lists bag ornaments that have a level or refine level above 0 and lets
 * the player place one in the first slot, automatically or through a chooser. It shows the diamond
 * cost taken from the resolve template for that ornament's grade. RefreshCost must run after every
 * change to slot 0, because OnDoBtnClick passes rebronCostNum to the result panel for its diamond
 * check.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRetrieveOrnamentRebronPanel : UIRetrieveTab
{
    public UIRetrieveEquipAndOrnamentChoose choosePanel;
    public UILabel costLabel;
    /// <summary>
    /// Diamond cost for the ornament now in slot 0, or 0 when that slot is empty.
    /// </summary>
    int rebronCostNum;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        costLabel.text = "0";
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnAddBtnClick() //添加一键按钮
    {
        TDDebug.LogUI("OnAddBtnClick");

        List<ItemInfo> list = GetAutoOrnamentList();
        List<ItemInfo> templist = new List<ItemInfo>();
        foreach (ItemInfo itemInfo in list)
        {
            // Only ornaments with heroKey 0 are used for one-click filling; the chooser still
            // receives the full list.
            if (itemInfo.heroKey == 0)
            {
                templist.Add(itemInfo);
            }
        }

        if (templist.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerOrnament"), (GameObject)null);
            return;
        }

        // Filling stops when slots outnumber candidates; the cost is refreshed either way.
        for (int i = 0; i < useList.Count; i++)
        {
            if (i >= templist.Count)
            {
                break;
            }
            useList[i].SetBaseData(templist[i], gameObject);
        }

        RefreshCost();

    }

    public override void OnDoBtnClick()//添加按分解按钮
    {
        List<ItemInfo> list = GetUseItemInfoList();
        if (list.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"), true);
            return;
        }

        // The preview opens only when the first slotted item is an ornament; the slotted list is
        // gathered again for the call.
        if (list[0].itemType == (int)EItemType.Ornament)
        {
            DoSplitOrRebron(StormLocalization.Get("RetrieveOrnamentRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Ornament, GetUseItemInfoList(), rebronCostNum);
        }
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail) //添加装备
    {
        retrievePanel.ShowSubPanel();
        choosePanel.Open(GetAutoOrnamentList(), gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.SetBaseData(null, gameObject);
        RefreshCost();
    }

    void RefreshCost()
    {
        // The cost follows slot 0 alone: its grade selects a ResolveTemplateVO, whose equipRebirth
        // becomes both the label text and rebronCostNum.
        if (useList[0].itemInfo != null)
        {
            ResolveTemplateVO resolveTemplateVO = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            costLabel.text = resolveTemplateVO.equipRebirth.ToString();
            rebronCostNum = resolveTemplateVO.equipRebirth;
        }
        else
        {
            costLabel.text = "0";
            rebronCostNum = 0;
        }
    }


    public override void ChooseCallback(List<ItemInfo> itemList)
    {
        // Only the first chosen item is used, and it always goes into slot 0.
        useList[0].SetBaseData(itemList[0], gameObject);
        RefreshCost();
    }


    public List<ItemInfo> GetAutoOrnamentList()
    {
        List<OrnamentDataInfo> shiPingsInBag = OrnamentDataCenter.GetShiPingsInBag();
        List<ItemInfo> itemInfos = new List<ItemInfo>();
        foreach (OrnamentDataInfo shiping in shiPingsInBag)
        {

            // Ornaments with neither a level nor a refine level above 0 are skipped.
            if (shiping.OrnamentBagInfo.lv <= 0 && shiping.OrnamentBagInfo.refinelv <= 0)
                continue;

            ItemInfo itemInfo = new ItemInfo();
            itemInfo.key = shiping.OrnamentBagInfo.key;
            itemInfo.itemType = (int)EItemType.Ornament;
            itemInfo.itemId = shiping.ornamentsTempVO.ornamentsID;
            itemInfo.count = 1;
            itemInfo.grade = shiping.ornamentsTempVO.grade;
            itemInfo.heroKey = shiping.OrnamentBagInfo.heroKey;
            // equipType is set only for ornaments with a non-zero heroKey, which raises their
            // sortValue at bit 50.
            if (shiping.OrnamentBagInfo.heroKey != 0)
            {
                itemInfo.equipType = ItemInfo.EquipType.Ornament;
            }

            itemInfo.sortValue = GetOrnamentSortValue(shiping, itemInfo);

            itemInfos.Add(itemInfo);
        }

        itemInfos.Sort();

        return itemInfos;
    }

    /// <summary>
    /// Level sits at bit 0, refine level at 10, grade at 32 and equipType at 50. For level 4,
    /// refine level 2, grade 5 and no equipType, the result is 4 + 2048 + 21474836480 =
    /// 21474838532.
    /// </summary>
    public long GetOrnamentSortValue(OrnamentDataInfo info, ItemInfo tempInfo)
    {
        long result = 0;
        result |= GetSortValue(info.OrnamentBagInfo.lv, 0);
        result |= GetSortValue(info.OrnamentBagInfo.refinelv, 10);
        result |= GetSortValue(info.ornamentsTempVO.grade, 32);
        result |= GetSortValue((int)tempInfo.equipType, 50);

        return result;
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveOrnamentRebronHelp"));
    }
} //UIRetrieveOrnamentRebronPanel
