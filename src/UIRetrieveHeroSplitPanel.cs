/*
 * Hero split tab of the retrieve screen. It builds sorted candidate lists of owned heroes and hero
 * fragments from the data centers, fills the tab's slots automatically or through a chooser, and
 * hands the chosen items to the shared result panel for a split preview. UpdateHeros rebuilds the
 * cached autoHeroList and autoHeroDebrisList whenever hero or fragment data arrives, and both
 * one-click filling and the chooser read those caches. Before a split, any chosen item whose id is
 * a story hero of a PvP hero triggers a confirmation that names those heroes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class UIRetrieveHeroSplitPanel : UIRetrieveTab
{
    public UIRetrieveHeroAndFragmentChoose choosePanel;
    public UILabel herosoulLabel;
    List<ItemInfo> autoHeroList;
    List<ItemInfo> autoHeroDebrisList;
    /// <summary>
    /// Slot whose add button opened the chooser; ChooseCallback starts placing new picks from this
    /// slot.
    /// </summary>
    UIRetrieveItem curAddRetrieveItem;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);

        // Each request registers a callback that OnClose removes with the same delegate. Both hero
        // data types share UpdateHeros, so an update to either one rebuilds both caches.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, RefreshPlayInfo, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateHeros, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, UpdateHeros, true);
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, RefreshPlayInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateHeros);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, UpdateHeros);
    }


    void UpdateHeros(params object[] paras)
    {
        autoHeroList = GetAutoHeroList();
        autoHeroDebrisList = GetAutoHeroDebrisList();
    }

    void RefreshPlayInfo(params object[] paras)
    {
        herosoulLabel.text = RoleDataCenter.roleInfoData.roleResBean.herosoul.ToString();
    }

    public override void OnAddBtnClick() //添加一键按钮
    {
        TDDebug.LogUI("OnAddBtnClick");
        // Candidates are heroes below grade 3 that are neither in formation nor unsplittable, plus
        // splittable fragments below grade 3.
        List<ItemInfo> list = GetAutoHeroAndFragmentList();
        if (list.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPurpleHero"), (GameObject)null);
            return;
        }

        // Every slot is emptied first, which also clears isCheck on the items they held, so no
        // earlier pick survives a refill.
        for (int i = 0; i < useList.Count; i++)
        {
            useList[i].SetBaseData(null, gameObject);
        }

        for (int i = 0; i < useList.Count; i++)
        {
            // With 6 slots and 4 candidates, slots 0 to 3 are filled and the loop returns at i ==
            // 4, leaving slots 4 and 5 empty.
            if (i >= list.Count)
            {
                return;
            }
            useList[i].SetBaseData(list[i], gameObject);
        }
    }

    public override void OnDoBtnClick()//添加按分解按钮
    {
        TDDebug.LogUI("OnDoBtnClick");

        List<ItemInfo> list = GetUseItemInfoList();
        if (list.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveHeroUseEmpty"), true);
            return;
        }

        //判断剧情英雄
        List<int> pvpStoryHeroList = GetPvpStoryHeroList();

        // Any chosen hero or fragment whose itemId equals a story hero id of some PvP hero is
        // gathered here; duplicates in the chosen list are kept.
        List<int> storyHeroList = new List<int>();
        foreach (ItemInfo itemInfo in list)
        {
            if (pvpStoryHeroList.Contains(itemInfo.itemId))
            {
                storyHeroList.Add(itemInfo.itemId);
            }
        }

        if (storyHeroList.Count > 0)
        {
            StringBuilder stringBuilder = new StringBuilder();
            foreach (int id in storyHeroList)
            {
                HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(id);
                if(heroTemplateVO != null)
                {
                    // Each name is wrapped in a grade colour and closed with the NGUI "[-]" tag;
                    // the trailing space is trimmed before the prompt is formatted.
                    stringBuilder.Append(MUtils.GetHeroQualityColor(heroTemplateVO.grade));
                    stringBuilder.Append(StormLocalization.Get(heroTemplateVO.nameType));
                    stringBuilder.Append("[-] ");
                }
            }

            string nameString = stringBuilder.ToString();

            // The split runs only from the notice's confirm delegate, which captures the same
            // chosen list.
            MUtils.ShowNotice(string.Format(StormLocalization.Get("retrieve_hero_split_story_prompt"), nameString.Trim()), delegate ()
            {
                //正常分解
                DoSplitOrRebron(StormLocalization.Get("RetrieveHeroSplitShow"), ERetrieveType.Split, ERetrieveItemType.Hero, list);
                }, null);
        }
        else
        {
            //正常分解
            DoSplitOrRebron(StormLocalization.Get("RetrieveHeroSplitShow"), ERetrieveType.Split, ERetrieveItemType.Hero, list);
        }



    }

    /// <summary>
    /// Concatenates the story hero lists of every PvP hero; repeated ids do not change the Contains
    /// checks that use this list.
    /// </summary>
    List<int> GetPvpStoryHeroList()
    {
        List<HeroData> pvpHeroDatas = HeroDataCenter.GetPvPHeroData();

        List<int> storyHeroList = new List<int>();
        foreach (HeroData heroData in pvpHeroDatas)
        {
            storyHeroList.AddRange(HeroDataCenter.GetHeroStoryList(heroData.heroTmpl.heroID));
        }

        return storyHeroList;
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail) //添加英雄
    {
        retrievePanel.ShowSubPanel();
        curAddRetrieveItem = itemDetail;
        // The chooser receives both cached candidate lists and this GameObject as the target of
        // its callbacks.
        choosePanel.Open(autoHeroList, autoHeroDebrisList, gameObject, 6);
    }


    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.itemInfo.isCheck = false; //标记反选 
        itemDetail.SetBaseData(null, gameObject);
    }

    /// <summary>
    /// Slots whose item is missing from the returned selection are cleared. Items already slotted
    /// are removed from itemlist, which modifies the caller's list, so only new picks remain. Those
    /// go into empty slots starting at the slot that opened the chooser and wrapping to the start,
    /// in the order GetEmptyUseList gives.
    /// </summary>
    public override void ChooseCallback(List<ItemInfo> itemlist)
    {

        for (int i = 0; i < useList.Count; i++)
        {
            if (useList[i].itemInfo != null)
            {
                if (!itemlist.Contains(useList[i].itemInfo))
                {
                    useList[i].SetBaseData(null, gameObject);
                }
                else
                {
                    itemlist.Remove(useList[i].itemInfo);
                }
            }
        }

        int index = useList.IndexOf(curAddRetrieveItem);
        List<UIRetrieveItem> list = GetEmptyUseList(index);
        for (int i = 0; i < itemlist.Count; i++)
        {
            list[i].SetBaseData(itemlist[i], gameObject);
        }
    }

    public List<ItemInfo> GetAutoHeroList()
    {
        List<HeroData> heroDataInfos = HeroDataCenter.GetHeroData();
        List<ItemInfo> heroInfos = new List<ItemInfo>();
        foreach (HeroData heroData in heroDataInfos)
        {
            // The formation is fetched once per hero and is only compared by heroKey.
            List<ArenaEmbattleInfo> curFormation = ArenaDataCenter.GetMyFormation();

            ItemInfo itemInfo = new ItemInfo();
            itemInfo.key = heroData.heroServerData.key;
            itemInfo.itemType = (int)EItemType.HeroIcon;
            itemInfo.itemId = heroData.heroTmpl.heroID;
            itemInfo.itemLv = (int)heroData.heroServerData.lv;
            itemInfo.count = 1;
            itemInfo.grade = heroData.heroTmpl.grade;
            // A canresolve value of 1 marks the hero as unsplittable.
            if (heroData.heroTmpl.canresolve == 1) //不可分解
            {
                itemInfo.heroType = ItemInfo.HeroType.UnSplit;
            }

            // 判断是否是紫金将
            itemInfo.isGoldPurpleHero = heroData.heroTmpl.reincarnation == 1;

            // This check runs after the unsplittable check, so a hero in formation ends up as
            // Formation even when canresolve is 1.
            for (int i = 0; i < curFormation.Count; i++)
            {
                if (heroData.heroServerData.key == curFormation[i].heroKey)
                {
                    itemInfo.heroType = ItemInfo.HeroType.Formation;
                }
            }

            // sortValue packs level, trait level, reincarnation, grade and heroType into one long;
            // Sort then orders the list by ItemInfo's own comparison.
            itemInfo.sortValue = GetHeroSortValue(heroData, itemInfo);

            heroInfos.Add(itemInfo);
        }

        heroInfos.Sort();
        return heroInfos;
    }


    public List<ItemInfo> GetAutoHeroDebrisList()
    {
        List<HeroDebrisData> heroDebrisList = HeroDataCenter.GetHeroDebrisData();
        List<ItemInfo> heroDebrisInfos = new List<ItemInfo>();
        foreach (HeroDebrisData heroDebrisData in heroDebrisList)
        {
            // Fragments without a template are skipped, because every field set below reads from
            // it.
            if(heroDebrisData.heroDebrisTmpl == null)
            {
                continue;
            }

            ItemInfo itemInfo = new ItemInfo();
            itemInfo.key = heroDebrisData.heroDebrisServerData.key;
            itemInfo.itemType = (int)EItemType.HeroIcon_Debris;
            itemInfo.itemId = heroDebrisData.heroDebrisTmpl.heroID;
            itemInfo.count = heroDebrisData.heroDebrisServerData.count;
            itemInfo.maxCount = itemInfo.count ;
            itemInfo.grade = heroDebrisData.heroDebrisTmpl.grade;
            if (heroDebrisData.heroDebrisTmpl.canresolve == 1) //不可分解
            {
                itemInfo.heroType = ItemInfo.HeroType.UnSplit;
            }

            // 判断是否是紫金将
            HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(itemInfo.itemId / 100);
            // The template is looked up by the fragment's heroID integer-divided by 100; when no
            // template is found, isGoldPurpleHero stays false.
            itemInfo.isGoldPurpleHero = heroTemplateVO != null && heroTemplateVO.reincarnation == 1;


            itemInfo.sortValue = GetHeroDebrisSortValue(heroDebrisData, itemInfo);
            heroDebrisInfos.Add(itemInfo);
        }

        heroDebrisInfos.Sort();
        return heroDebrisInfos;
    }


    public List<ItemInfo> GetAutoHeroAndFragmentList()
    {
        List<ItemInfo> list = new List<ItemInfo>();
        foreach (ItemInfo itemInfo in autoHeroList)
        {
            // Heroes must have heroType None, which excludes both formation and unsplittable
            // heroes; fragments exclude only UnSplit.
            if (itemInfo.grade < 3 && itemInfo.heroType == ItemInfo.HeroType.None)
            {
                list.Add(itemInfo);
            }
        }

        foreach (ItemInfo itemInfo in autoHeroDebrisList)
        {
            if (itemInfo.grade < 3 && itemInfo.heroType != ItemInfo.HeroType.UnSplit )
            {
                list.Add(itemInfo);
            }
        }
        list.Sort();
        return list;
    }

    /// <summary>
    /// Fields sit at bit offsets 0, 10, 20, 22 and 30. For level 5, trait level 2, reincarnation 1,
    /// grade 3 and heroType 0, the result is 5 + 2048 + 1048576 + 12582912 = 13633541, so the
    /// higher fields dominate the ordering.
    /// </summary>
    long GetHeroSortValue(HeroData herodata,ItemInfo itemInfo)
    {
        long result = 0;
        result |= GetSortValue((int)herodata.heroServerData.lv, 0);
        result |= GetSortValue((int)herodata.heroServerData.traitLv, 10);
        result |= GetSortValue(herodata.heroTmpl.reincarnation, 20);
        result |= GetSortValue(herodata.heroTmpl.grade, 22);
        result |= GetSortValue((int)itemInfo.heroType, 30);

        return result;
    }

    long GetHeroDebrisSortValue(HeroDebrisData heroDebrisData, ItemInfo itemInfo)
    {
        long result = 0;
        HeroTemplateVO heroTemplateVO = HeroTemplateVODataCenter.GetTemplateVO(heroDebrisData.heroDebrisTmpl.heroID/100);
        // The count is subtracted from 1000000, so a larger stack gives a smaller low field: 40
        // fragments give 999960 and 100 fragments give 999900.
        result |= GetSortValue(1000000 - heroDebrisData.heroDebrisServerData.count, 0);
      

        // Without a template, the reincarnation bits at offset 42 stay zero.
        if (heroTemplateVO != null)
        {
            result |= GetSortValue(heroTemplateVO.reincarnation, 42);
        }
 
        result |= GetSortValue(heroDebrisData.heroDebrisTmpl.grade, 44);
        result |= GetSortValue((int)itemInfo.heroType, 50);

        return result;
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("RetrieveHeroSplitHelp"));
    }

    public void OnJumpClick()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/CombineShopPanel", CombineShopType.MYSTERSHOP);
    }
} //UIRetrieveHeroSplitPanel
