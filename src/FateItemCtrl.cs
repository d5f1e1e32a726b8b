/*
 * FateItemData holds one fate's story template and whether that fate is obtained. FateItemCtrl
 * draws it as a normal or gray card and fills up to five FateRequiredStuffCtrl slots from the
 * template's heroID and equipID pairs. For equipment or ornament slots it checks whether the item
 * is owned and whether any listed hero wears it. For hero slots it picks which hero to show and
 * whether that hero is owned. GetFateIdInString turns the template's '|'-separated hero ids into
 * int arrays, and the detail button forwards this item to msgHandler through SendMessage.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;

public class FateItemData
{
    public int id;
    public StoryTemplateVO fateTmpl;
    public bool hasGot;
} 
public class FateItemCtrl : UISuperGridItemCtrl
{
    // 讨厌的NGUI啊，我只能再创建两个UIWidgetContainer
    public GameObject normalBg;
    public GameObject grayBg;

    public UILabel normalTitleText;
    public UILabel grayTitleText;
    public UILabel normalDescText;
    public UILabel grayDescText;

    /// <summary>
    /// There are five slots: SetInfo writes indexes 0 through 4.
    /// </summary>
    public FateRequiredStuffCtrl[] fateStuffArray;
    public UIGrid fateStuffGrid;

	[HideInInspector]
	public FateItemData fateData;

	[HideInInspector]
	public string msgFunction = null;
	[HideInInspector]
	public GameObject msgHandler = null;

    /// <summary>
    /// This flag is private and only ever assigned true, in the grid SetInfo. It is still false if
    /// SetInfo(FateItemData) is called directly on an item never bound through the grid. When true,
    /// every hero slot is drawn as obtained.
    /// </summary>
    private bool isAllFateHeroExited;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        isAllFateHeroExited = true;
        SetInfo((FateItemData)data.mDataBase);
    }

	public void SetInfo(FateItemData data) 
    {
        // Each visual has a normal and a gray copy, and exactly one of each pair is active
        // depending on hasGot.
        normalBg.SetActive(data.hasGot);
        grayBg.SetActive(!data.hasGot);

        normalTitleText.gameObject.SetActive(data.hasGot);
        grayTitleText.gameObject.SetActive(!data.hasGot);
        normalDescText.gameObject.SetActive(data.hasGot);
        grayDescText.gameObject.SetActive(!data.hasGot);

		fateData = data;

        StoryTemplateVO vo = fateData.fateTmpl;
        // A missing template puts "error" in the visible title and returns before the slot grid is
        // touched, so the slots keep their previous content.
        if (vo == null)
        {
            if (data.hasGot)
                this.normalTitleText.text = "error";
            else
                this.grayTitleText.text = "error";
            return;
        }

        if (data.hasGot)
        {
            normalTitleText.text = StormLocalization.Get(vo.storyNameID);
            normalDescText.text = StormLocalization.Get(vo.storyTipsID);
        }
        else
        {
            grayTitleText.text = StormLocalization.Get(vo.storyNameID);
            grayDescText.text = StormLocalization.Get(vo.storyTipsID);
        }

        if (vo == null)
        {
            this.fateStuffGrid.gameObject.SetActive(false);
            return;
        }

        this.fateStuffGrid.gameObject.SetActive(true);


        // When equipID1 is positive, slot 0 shows the heroID1 heroes alone and slot 1 pairs those
        // same heroes with equipID1, so heroID2 and equipID2 are not read. Otherwise slots 0 and 1
        // take pairs 1 and 2 directly.
        if (vo.equipID1 > 0)
        {
            this.SetItemIcon(0, GetFateIdInString(vo.heroID1), 0);
            this.SetItemIcon(1, GetFateIdInString(vo.heroID1), vo.equipID1);
        }
        else
        {
            this.SetItemIcon(0, GetFateIdInString(vo.heroID1), vo.equipID1);
            this.SetItemIcon(1, GetFateIdInString(vo.heroID2), vo.equipID2);
        }
        this.SetItemIcon(2, GetFateIdInString(vo.heroID3), vo.equipID3);
        this.SetItemIcon(3, GetFateIdInString(vo.heroID4), vo.equipID4);
        this.SetItemIcon(4, GetFateIdInString(vo.heroID5), vo.equipID5);

        // The grid is laid out again after slots were shown or hidden.
        this.fateStuffGrid.Reposition();
    }
    /// <summary>
    /// 向箱子中填入情缘物品
    /// </summary>
    /// <param name="index"></param>
    /// <param name="heroIdArray"></param>
    /// <param name="equipId"></param>
    void SetItemIcon(int index, int[] heroIdArray, int equipId)
    {
        bool hasGot = false;
        bool hasEquiped = false;
        // A slot with neither heroes nor equipment is hidden. This return also ensures the hero
        // branch below always gets a non-empty array.
        if (heroIdArray.Length <= 0 && equipId <= 0)
        {
            fateStuffArray[index].gameObject.SetActive(false);
            return;
        }
        fateStuffArray[index].gameObject.SetActive(true);

        if (equipId > 0)
        {
            EItemType equipType = EItemType.EquipmentAndDebris;
            // An id found in the equipment table is treated as equipment; any other id is treated
            // as an ornament.
            if (EquipTemplateVODataCenter.GetTemplateVO(equipId, false) != null)
            {
                equipType = EItemType.EquipmentAndDebris;
                // The item counts as obtained if the bag holds at least one. It counts as equipped
                // once any listed hero that the player has wears an item with this id, and the
                // search stops at the first match.
                if (BagDataCenter.GetEquipNumById(equipId) > 0)
                {
                    hasGot = true;
                    for (int i=0; i<heroIdArray.Length; ++i)
                    {
                        HeroData tempHeroData = HeroDataCenter.GetHeroDataByHeroId(heroIdArray[i]);
                        if (tempHeroData != null)
                        {
                            EquipDataInfo[] heroEquips = BagDataCenter.GetEquipsOnHero((long)tempHeroData.heroServerData.key);
                            foreach (EquipDataInfo dataInfo in heroEquips)
                            {
                                if (dataInfo != null && dataInfo.equipBagInfo.equipId == equipId)
                                {
                                    hasEquiped = true;
                                    break;
                                }
                            }
                        }
                        if (hasEquiped)
                            break;
                    }
                }
            }
            else
            {
                //饰品
                equipType = EItemType.ornaments;
                if (OrnamentDataCenter.GetOrnamentCount(equipId) > 0)
                {
                    hasGot = true;
                    for (int i = 0; i < heroIdArray.Length; ++i)
                    {
                        HeroData tempHeroData = HeroDataCenter.GetHeroDataByHeroId(heroIdArray[i]);
                        if (tempHeroData != null && OrnamentDataCenter.IsOrnamentOnHero((long)tempHeroData.heroServerData.key, equipId))
                        {
                            hasEquiped = true;
                            break;
                        }
                    }
                }
            }
            fateStuffArray[index].SetData((int)equipType, equipId, false, hasGot, hasEquiped, false);
        }
        else
        {
            int iconHeroId = 0;
            // The scan runs from the last id to the first and shows the last listed hero the
            // player has. For ids [101, 102] with only 102 owned, the icon is 102; if none is
            // owned, it falls back to 101.
            for(int i=heroIdArray.Length-1; i>=0; --i)
            {
                iconHeroId = heroIdArray[i];
                if (HeroDataCenter.GetHeroDataByHeroId(iconHeroId) != null)
                {
                    hasGot = true;
                    break;
                }
            }
            if (!hasGot)
                iconHeroId = heroIdArray[0];

            // hasEquiped is passed as true for heroes, so their icon is dimmed only by ownership.
            fateStuffArray[index].SetData((int)EItemType.Hero, iconHeroId, true, hasGot || isAllFateHeroExited, true, IsNewGetHero(iconHeroId));
        }
    }

    public static bool IsNewGetHero(int heroID)
    {
        for (int i = 0; i < HeroDataCenter.newGetHeroList.Count; ++i)
        {
            if (HeroDataCenter.newGetHeroList[i] == heroID)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Splits on '|' and keeps only positive integers. Empty entries, "0", negatives and
    /// non-numeric text are dropped, the last through the swallowed parse exception. For example,
    /// "12|0|abc|-3|7" gives [12, 7].
    /// </summary>
    public static int[] GetFateIdInString(string ids)
    {
        string[] heroStrList = ids.Split(new char[]{'|'});
        List<int> heroIdList = new List<int>();
        foreach(var heroStr in heroStrList)
        {
            if (heroStr != string.Empty && heroStr != "0")
            {
                try{
                    int id = Convert.ToInt32(heroStr);
                    if (id > 0)
                        heroIdList.Add(id);
                }catch(Exception)
                {
                }
                
            }
        }
        return heroIdList.ToArray();
    }

    public void OnDetailBtnClicked()
    {
        // Both the handler and the method name must be set; otherwise the click does nothing.
        if (msgHandler != null && !string.IsNullOrEmpty(msgFunction))
            msgHandler.SendMessage(msgFunction, this);
        else
            return;
    }
}
