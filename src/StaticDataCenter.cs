/*
 * Builds and serves the game's static table data. InitDataMap walks the manager's list of table
 * objects in order and branches on each object's name. For most tables it only calls the table's
 * own Init; for some it also builds shared static indexes: wave ID lists per chapter or level, a
 * merged image map, running card weights, the tower table reference, and extra message rows split
 * out of one row. The lookup methods then read those indexes or scan the tables' arrays directly,
 * so InitDataMap must run before any of them. Several getters cache on first use in static fields
 * that InitDataMap does not reset.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

/// <summary>
/// 数据表的初始化
/// 静态数据表不能存在于building中的原因是:当切换场景 所有静态template对象数据均被清除成null 不可能再读到数据
/// 必须存在于一级对象Building,静态template对象和场景间没有任何的依赖关系
/// </summary>
public class StaticDataCenter
{
    /// <summary>
    /// Key:章节Id  Value :波数ID列表
    /// </summary>
    private static Dictionary<int, List<int>> battleNormalWaveInEachChapterDic = new Dictionary<int, List<int>>();
    /// <summary>
    /// Special (elite) wave IDs, keyed by the row's chapter field and filled only in InitDataMap.
    /// </summary>
    private static Dictionary<int, List<int>> battleSpecialWaveInEachChapterDic = new Dictionary<int, List<int>>();
    /// <summary>
    /// Nightmare wave IDs keyed by chapter; a nightmare row is filed here and never in the normal
    /// map.
    /// </summary>
    private static Dictionary<int, List<int>> battleNightmareWaveInEachChapterDic = new Dictionary<int, List<int>>();

    // 静态数据中心的静态对象
    private static CardTemplateVODataCenter cardDC;
    /// <summary>
    /// Sum of all card weights after InitDataMap, which is also the exclusive upper bound of the
    /// roll in GetRandomCardIDByWeight. While it is nonzero, the card branch skips any further card
    /// table in the same pass.
    /// </summary>
    private static int cardRangeWeightTotal = 0;
    /// <summary>
    /// Set only when an object named BattleTowerTemplateVODataCenter is found; IsTowerLocked treats
    /// null as not loaded.
    /// </summary>
    private static BattleTowerTemplateVODataCenter battleTowerData = null;
    /// <summary>
    /// Image rows from the four image tables, merged into one map keyed by imageID, so IDs must be
    /// unique across those tables.
    /// </summary>
    private static Dictionary<int, ImageResData> iconTemplateDic = new Dictionary<int, ImageResData>();

    /// <summary>
    /// Turns true only once the whole table loop in InitDataMap finishes; an exception partway
    /// through leaves it false.
    /// </summary>
    public static bool inited = false;

    public StaticDataCenter()
    {

    }

    /// <summary>
    /// 数据表初始化
    /// </summary>
    public static void InitDataMap()
    {
        // The derived indexes are emptied first, so a repeated call rebuilds them rather than
        // appending duplicate wave IDs or hitting Dictionary.Add on image keys already present.
        battleNormalWaveInEachChapterDic.Clear();
        battleSpecialWaveInEachChapterDic.Clear();
        battleNightmareWaveInEachChapterDic.Clear();
        cardDC = null;
        // Resetting the total to zero lets the card branch run again, on the tables just
        // instantiated, whose card weights are still the table's own.
        cardRangeWeightTotal = 0;
        battleTowerData = null;
        iconTemplateDic.Clear();

        // Tables are handled in list order. That order decides which image row keeps a shared ID
        // and which card table is the one processed.
        for (int i = 0; i < StaticDataCenterMgr._instance.dataCenterList.Count; ++i)
        {
            GameObject go = StaticDataCenterMgr._instance.dataCenterList[i];

            // A null entry is logged and skipped; the remaining tables still load.
            if (go == null)
            {
                Debug.LogError("警告 !!!!!!静态数据中心 staticDatacenter 中有空的DBCenter对象,请策划同学处理!!!!! 生成全部数据表");
                continue;
            }

            // The switch below goes by the GameObject's name, not by the component type, so a
            // renamed object falls to the default branch and only gets its Init call.
            StaticDataCenterBase stBase = go.GetComponent<StaticDataCenterBase>();

            switch (go.name)
            {
                case "IconImageDataDataCenter":
                    // These image tables are only read into iconTemplateDic, and their Init is not
                    // called here; Dictionary.Add throws on an imageID already present.
                    for (int index = 0; index < (stBase as IconImageDataDataCenter).array.Length; ++index)
                    {
                        ImageResData imageResData = (stBase as IconImageDataDataCenter).array[index];

                        iconTemplateDic.Add(imageResData.imageID, imageResData);
                    }
                    break;
                case "OtherImageDataDataCenter":
                    for (int index = 0; index < (stBase as OtherImageDataDataCenter).array.Length; ++index)
                    {
                        ImageResData imageResData = (stBase as OtherImageDataDataCenter).array[index];

                        iconTemplateDic.Add(imageResData.imageID, imageResData);
                    }
                    break;
                case "HeadIconImageDataDataCenter":
                    for (int index = 0; index < (stBase as HeadIconImageDataDataCenter).array.Length; ++index)
                    {
                        ImageResData imageResData = (stBase as HeadIconImageDataDataCenter).array[index];

                        iconTemplateDic.Add(imageResData.imageID, imageResData);
                    }
                    break;
                case "FIXIDIMAGEDataCenter":
                    // Unlike the other image tables, a repeated ID here is logged and the row
                    // already in the map is kept.
                    for (int index = 0; index < (stBase as FIXIDIMAGEDataCenter).array.Length; ++index)
                    {
                        ImageResData imageResData = (stBase as FIXIDIMAGEDataCenter).array[index];
                        if (iconTemplateDic.ContainsKey(imageResData.imageID) == false)
                        {
                            iconTemplateDic.Add(imageResData.imageID, imageResData);
                        }
                        else
                        {
                            Debug.LogError("FIXIDIMAGEDataCenter, ID is exist in this Dic!" + imageResData.imageID);
                        }
                    }
                    break;
                case "BattleNormalSetVODataCenter":
                    // Each wave row is filed by type: elite rows go to the special map, and
                    // nightmare rows to the nightmare map. Every non-nightmare row, elite or not,
                    // goes to the normal map.
                    for (int itemIndex = 0; itemIndex < (stBase as BattleNormalSetVODataCenter).array.Length; itemIndex++)
                    {
                        BattleNormalSetVO templateVO = (stBase as BattleNormalSetVODataCenter).array[itemIndex];
                        // The special and nightmare maps are keyed by the chapter field, while the
                        // normal map below uses the row's levelID.
                        int levelID = templateVO.chapter;

                        if (EnumCollection.IsElite(templateVO))
                        {
                            if (!battleSpecialWaveInEachChapterDic.ContainsKey(levelID))
                            {
                                battleSpecialWaveInEachChapterDic.Add(levelID, new List<int>());
                            }
                            battleSpecialWaveInEachChapterDic[levelID].Add(templateVO.waveID);
                        }

                        // This test is independent of the elite test above, so an elite row that
                        // is not nightmare appears in both the special and the normal map.
                        if (EnumCollection.IsNightmare(templateVO))
                        {
                            if (!battleNightmareWaveInEachChapterDic.ContainsKey(levelID))
                            {
                                battleNightmareWaveInEachChapterDic.Add(levelID, new List<int>());
                            }
                            battleNightmareWaveInEachChapterDic[levelID].Add(templateVO.waveID);
                        }
                        else
                        {
                            // Keyed by levelID, not chapter, which matches GetBattleNormalsInLevel
                            // taking a level ID.
                            if (!battleNormalWaveInEachChapterDic.ContainsKey(templateVO.levelID))
                            {
                                battleNormalWaveInEachChapterDic.Add(templateVO.levelID, new List<int>());
                            }
                            battleNormalWaveInEachChapterDic[templateVO.levelID].Add(templateVO.waveID);
                        }
                    }
                    // Init runs only after the maps are built from the table's array.
                    if (stBase != null)
                    {
                        stBase.Init();
                    }
                    break;
                case "CardTemplateVODataCenter":
                    // Runs only while the total is still zero, so within one pass only the first
                    // card table found is processed.
                    if (cardRangeWeightTotal == 0)
                    {
                        cardDC = stBase as CardTemplateVODataCenter;
                        // Weights become running totals in place: weights 5, 3 and 2 turn into 5,
                        // 8 and 10, and the total ends at 10.
                        for (int itemIndex = 0; itemIndex < cardDC.array.Length; itemIndex++)
                        {
                            CardTemplateVO templateVO = cardDC.array[itemIndex];
                            //随机区间的总权值
                            cardRangeWeightTotal += templateVO.weight;
                            // After this, the field no longer holds the card's own weight, which
                            // GetRandomCardIDByWeight relies on.
                            templateVO.weight = cardRangeWeightTotal;
                        }
                        if (stBase != null)
                        {
                            stBase.Init();
                        }
                    }
                    break;
                case "BattleTowerTemplateVODataCenter":
                    if (stBase != null)
                    {
                        // The reference is kept for IsTowerLocked, which scans its array.
                        battleTowerData = stBase as BattleTowerTemplateVODataCenter;
                        stBase.Init();
                    }
                    break;

                case "messageTemplateVODataCenter":
                    if (stBase != null)
                    {
                        // Init runs first, so the duplicate check below sees dict as it stands
                        // after that call.
                        stBase.Init();
                        //type类型的特殊处理
                        for (int itemIndex = 0; itemIndex < messageTemplateVODataCenter.instance.array.Length; itemIndex++)
                        {
                            messageTemplateVO templateVO = messageTemplateVODataCenter.instance.array[itemIndex];
                            // otherid holds '|'-separated button texts; empty pieces are dropped,
                            // so "a||b" yields two.
                            string[] button = templateVO.otherid.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                            for (int j = 0; j < button.Length; j++)
                            {
                                // Each button becomes a copy of the row under ID + 1, ID + 2 and
                                // so on: row 100 with two buttons adds rows 101 and 102. An ID
                                // that is already taken is logged, and that button is skipped.
                                if (messageTemplateVODataCenter.dict.ContainsKey(templateVO.ID + j + 1))
                                {
                                    Debug.LogError("messageTemplateVO 出现重复的ID " + (templateVO.ID + j + 1));
                                    continue;
                                }
                                messageTemplateVO item = MUtils.messageTemplateVOCopyValue(templateVO, button[j]);
                                item.ID = templateVO.ID + j + 1;
                                messageTemplateVODataCenter.dict.Add(item.ID, item);
                            }
                        }
                    }
                    break;

                default:
                    // Tables with no derived data only get their own Init; a missing component is
                    // skipped without a log.
                    if (stBase != null)
                    {
                        stBase.Init();
                    }
                    break;
            }
        }

        inited = true;
    }

    /// <summary>
    /// Returns the role level needed to open this tower in the current level when the role is below
    /// it. It returns 0 when the tower is open, has no matching row, or the tower table is missing.
    /// With openArgument 15 and role level 12 it returns 15; at role level 15 it returns 0.
    /// </summary>
    public static int IsTowerLocked(int towerId)
    {
        if (battleTowerData == null)
        {
            Debug.LogError("BattleTowerTemplateVODataCenter is not initialized.");
            return 0;
        }

        int levelId = Main.levelID;
        int roleLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
        // Only the first row matching both the current level and the tower is checked; the break
        // ends the scan even when that tower is already open.
        foreach (BattleTowerTemplateVO templateVO in battleTowerData.array)
        {
            if (templateVO.levelID == levelId && templateVO.towerID == towerId)
            {
                if (roleLevel < templateVO.openArgument)
                {
                    return templateVO.openArgument;
                }
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// 根据权重求出随机匹配的卡牌ID
    /// </summary>
    /// <returns></returns>
    public static int GetRandomCardIDByWeight()
    {
        // Random.Range with int arguments excludes the upper bound, so a total of 10 gives a roll
        // from 0 to 9. A roll of 6 stops at running total 8, which is the second card in the 5, 8,
        // 10 example.
        int randWeight = Random.Range(0, cardRangeWeightTotal);
        // Seeding with the first card gives a result before the loop; if no running total exceeds
        // the roll, the loop ends holding the last card's ID.
        int retCardID = cardDC.array[0].ID;
        // Returns the ID of the first card whose cumulative weight exceeds the roll.
        for (int itemIndex = 0; itemIndex < cardDC.array.Length; itemIndex++)
        {
            CardTemplateVO templateVO = cardDC.array[itemIndex];
            retCardID = templateVO.ID;
            if (randWeight < templateVO.weight)
            {
                break;
            }
        }
        return retCardID;
    }

    /// <summary>
    /// 获取图片数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static ImageResData GetIconImageData(int id)
    {
        // Missing IDs are logged and return null, so callers must check the result.
        if (iconTemplateDic.ContainsKey(id))
        {
            return iconTemplateDic[id];
        }

        Debug.LogError("GetIconImageData: image is not existed. imageId=" + id);

        return null;
    }


    #region 模板数据查询的接口
    /// <summary>
    /// Linear scan in array order; the first row matching both level and ornament ID is returned,
    /// or null.
    /// </summary>
    public static OrnamentsRefineTemplateVO GetOrnamentsRefineTemplateVO(int ornamentID, int lev)
    {
        foreach (OrnamentsRefineTemplateVO templateVO in OrnamentsRefineTemplateVODataCenter.instance.array)
        {
            if (templateVO.lv == lev && templateVO.ornamentsid == ornamentID)
            {
                return templateVO;
            }
        }

        return null;
    }

    //根据开启等级排序（有相等情况， 就按照List中的顺序排列）
    public static int SortNewFunctionByOpenLev(NewFunctionTemplateVO an, NewFunctionTemplateVO bn)
    {
        if (an == null & bn == null)
        {
            return 0;
        }
        else if (an != null && bn == null)
        {
            return 1;
        }
        else if (an == null && bn != null)
        {
            return -1;
        }

        return an.openLv.CompareTo(bn.openLv);
    }

    public static List<NewFunctionTemplateVO> GetNewFunctionOpenData(int lev, int count)
    {
        List<NewFunctionTemplateVO> retList = new List<NewFunctionTemplateVO>();

        // The table array is copied into a new list, so the harem entries appended next do not
        // touch the table itself.
        List<NewFunctionTemplateVO> funcList = new List<NewFunctionTemplateVO>(NewFunctionTemplateVODataCenter.instance.array);
        GetNewHaremHeroSkillOpen(funcList, lev);
        // Sorting after the append places the harem skill entries among the table's entries by
        // open level.
        funcList.Sort(SortNewFunctionByOpenLev);

        foreach (NewFunctionTemplateVO tempVO in funcList)
        {
            // Only entries with banList 1 and an open level at or above lev are taken. With lev 20
            // and count 3, the result is the first three such entries in ascending openLv.
            if (tempVO.banList == 1 && tempVO.openLv >= lev)
            {
                retList.Add(tempVO);
            }

            if (retList.Count == count)
            {
                break;
            }
        }

        return retList;
    }

    //获得第六页 : 开启全部后宫英雄技能的通知描述
    static void GetNewHaremHeroSkillOpen(List<NewFunctionTemplateVO> list, int roleLv)
    {
        // Each harem hero's five unlock levels become synthetic entries; an entry is skipped when
        // its level is already below roleLv.
        List<int> haremHeroList = HaremDataCenter.GetHaremHeroList();

        for (int i = 0; i < haremHeroList.Count; i++)
        {
            HaremTemplateVO haremTplVO = HaremTemplateVODataCenter.GetTemplateVO(haremHeroList[i], true);
            // The hero template supplies the localized name key and the picture used for all five
            // entries.
            HeroTemplateVO heroTpVo = HeroTemplateVODataCenter.GetTemplateVO(haremTplVO.heroID, true);

            string heroName = StormLocalization.Get(heroTpVo.nameType);
            AddHaremHeroSkillOpen(roleLv, list, heroName, heroTpVo.piture, haremTplVO.unlockLevel1, 1);
            AddHaremHeroSkillOpen(roleLv, list, heroName, heroTpVo.piture, haremTplVO.unlockLevel2, 2);
            AddHaremHeroSkillOpen(roleLv, list, heroName, heroTpVo.piture, haremTplVO.unlockLevel3, 3);
            AddHaremHeroSkillOpen(roleLv, list, heroName, heroTpVo.piture, haremTplVO.unlockLevel4, 4);
            AddHaremHeroSkillOpen(roleLv, list, heroName, heroTpVo.piture, haremTplVO.unlockLevel5, 5);
        }
    }

    //加入一个后宫技能开启
    static void AddHaremHeroSkillOpen(int roleLv, List<NewFunctionTemplateVO> list, string heroName, int pic, int openLv, int skillOrder)
    {
        // Uses the same bound as the filter in GetNewFunctionOpenData, so every entry made here
        // passes that filter's level test.
        if (openLv >= roleLv)
        {
            NewFunctionTemplateVO haremSkillOpenVO = new NewFunctionTemplateVO();
            haremSkillOpenVO.functionNameLang = "LevelUp_HaremHeroSkill";
            // banList 1 is what lets the entry through the filter in GetNewFunctionOpenData.
            haremSkillOpenVO.banList = 1;
            haremSkillOpenVO.picture = pic;
            haremSkillOpenVO.openLv = openLv;
            // The localized format gets the hero name as argument 0 and the skill number, 1 to 5,
            // as argument 1.
            haremSkillOpenVO.desID = string.Format(StormLocalization.Get("NewGuide_NewHaremHeroSkill"), heroName, skillOrder);
            list.Add(haremSkillOpenVO);
        }
    }

    /// <summary>
    /// 根据装备Id和升阶grade取得升阶表
    /// </summary>
    public static advanceTemplateVO GetAdvanceTemplateVO(int equipID, int grade)
    {
        // Returns the first row matching both equipment ID and grade, or null.
        foreach (advanceTemplateVO templateVO in advanceTemplateVODataCenter.instance.array)
        {
            if (templateVO.equipID == equipID && templateVO.grade == grade)
            {
                return templateVO;
            }
        }

        return null;
    }

    // 获得关卡的波数数据
    public static BattleNormalSetVO GetBattleNormalTemplate(int id = 1)
    {
        // The default id of 1 is used when the caller passes none.
        return BattleNormalSetVODataCenter.GetTemplateVO(id, true);
    }

    // 根据关卡id查询该关卡下包含的波数的id（普通战斗）
    public static List<int> GetBattleNormalsInLevel(int levelID)
    {
        // Returns the stored list itself, not a copy, or null when the level has no normal waves.
        // Changing that list changes the index until the next InitDataMap.
        if (battleNormalWaveInEachChapterDic == null)
            return null;
        if (!battleNormalWaveInEachChapterDic.ContainsKey(levelID))
            return null;
        return battleNormalWaveInEachChapterDic[levelID];
    }

    /// <summary>
    /// 强化关卡的波数数据
    /// </summary>
    public static List<int> GetBattleSpecialsInChapter(int chapterID)
    {
        // Same contract as the normal lookup, but keyed by chapter.
        if (battleSpecialWaveInEachChapterDic == null)
            return null;
        if (!battleSpecialWaveInEachChapterDic.ContainsKey(chapterID))
            return null;
        return battleSpecialWaveInEachChapterDic[chapterID];
    }

    /// <summary>
    /// 梦魇关卡的波数数据
    /// </summary>
    public static List<int> GetBattleNightmaresInChapter(int chapterID)
    {
        // Keyed by chapter; returns null when the chapter has no nightmare rows.
        if (battleNightmareWaveInEachChapterDic == null)
            return null;
        if (!battleNightmareWaveInEachChapterDic.ContainsKey(chapterID))
            return null;
        return battleNightmareWaveInEachChapterDic[chapterID];
    }

    //根据精炼阶级和等级判断
    public static RefineTemplateVO GetRefineTemplateData(int grade, int level)
    {
        // A missing table instance yields null here, while several other scans in this class read
        // instance without a check.
        if (RefineTemplateVODataCenter.instance == null)
        {
            return null;
        }

        foreach (RefineTemplateVO tempVO in RefineTemplateVODataCenter.instance.array)
        {
            if (tempVO.refineLv == level && tempVO.grade == grade)
            {
                return tempVO;
            }
        }

        return null;
    }

    //饰品升级
    public static OrnamentsUpTemplateVO GetOrnamentsUpTemplateData(int grade, int level)
    {
        if (OrnamentsUpTemplateVODataCenter.instance == null)
        {
            return null;
        }

        foreach (OrnamentsUpTemplateVO tempVO in OrnamentsUpTemplateVODataCenter.instance.array)
        {
            if (tempVO.lv == level && tempVO.grade == grade)
            {
                return tempVO;
            }
        }

        return null;
    }

    //根据装备ID获取套装模板数据()
    public static SuitTemplateVO GetSuitTempByEquipID(int equipID)
    {
        // A suit matches when the equipment ID is in any of its four slots; the first such suit in
        // array order is returned.
        foreach (SuitTemplateVO suitData in SuitTemplateVODataCenter.instance.array)
        {
            if (suitData.equipid1 == equipID || suitData.equipid2 == equipID || suitData.equipid3 == equipID || suitData.equipid4 == equipID)
            {
                return suitData;
            }
        }

        return null;
    }

    //根据晋升石种类，晋升等级取得晋升石数据
    public static PromotionTemplateVO GetPromotionTempVOByGradeAndStage(int equipType, int succinctStage, int isGold)
    {
        // All three keys must match; returns the first hit, or null.
        foreach (PromotionTemplateVO tempVO in PromotionTemplateVODataCenter.instance.array)
        {
            if (tempVO.equipType == equipType && tempVO.succinctStage == succinctStage && tempVO.isGold == isGold)
            {
                return tempVO;
            }
        }

        return null;
    }

    /// <summary>
    /// Per-library cache filled on demand. InitDataMap does not clear it, so rows read before a
    /// reload stay cached.
    /// </summary>
    static Dictionary<int, List<ItemLibraryTemplateVO>> itemLibraryTempDict = new Dictionary<int, List<ItemLibraryTemplateVO>>();

    //获取宝箱子物品的模板
    public static List<ItemLibraryTemplateVO> GetItemLibraryTemplateVOList(int library)
    {
        // A library with no rows is cached as an empty list, so later calls also skip the scan.
        if (itemLibraryTempDict.ContainsKey(library) == false)
        {
            List<ItemLibraryTemplateVO> retList = new List<ItemLibraryTemplateVO>();

            foreach (ItemLibraryTemplateVO templateVO in ItemLibraryTemplateVODataCenter.instance.array)
            {
                if (library == templateVO.libraryID)
                {
                    retList.Add(templateVO);
                }
            }

            itemLibraryTempDict[library] = retList;
        }

        // Callers share the cached list, so adding to or removing from it changes what later calls
        // return.
        return itemLibraryTempDict[library];
    }

    //获得重置后的复制模板
    public static BattleResetTemplateVO GetBattleResetTemplate(int battleType, int resetItmes)
    {
        foreach (BattleResetTemplateVO templateVO in BattleResetTemplateVODataCenter.instance.array)
        {
            if (templateVO.battleType == battleType && resetItmes == templateVO.frequency)
            {
                return templateVO;
            }
        }

        // Missing combinations are logged and return null.
        Debug.LogError(string.Format("BattleResetTemplateVO battleType = {0}, resetTimes = {1} is no found", battleType, resetItmes));
        return null;
    }

    //根据waveID获取GM的数据,数据量不大 所以采取遍历方式
    static List<GMTemplateVO> gmTempList = new List<GMTemplateVO>();
    /// <summary>
    /// One static list serves every call and is cleared each time, so the next call overwrites a
    /// result; copy it if it must be kept.
    /// </summary>
    public static List<GMTemplateVO> GetGMTemlateVOsByWaveID(int waveID)
    {
        gmTempList.Clear();

        foreach (GMTemplateVO templateVO in GMTemplateVODataCenter.instance.array)
        {
            if (templateVO.wave == waveID)
            {
                gmTempList.Add(templateVO);
            }
        }

        return gmTempList;
    }

    //根据军团类型获取军团登记报名费
    public static void GetClubFeeTemplateVOByType(ref List<ClubFeeTemplateVO> clubFeeLst, int type)
    {
        // The caller's list is cleared and refilled, so it must be non-null.
        clubFeeLst.Clear();

        foreach (ClubFeeTemplateVO tempVO in ClubFeeTemplateVODataCenter.instance.array)
        {
            if (tempVO.feeType == type)
            {
                clubFeeLst.Add(tempVO);
            }
        }

        return;
    }

    /// <summary>
    /// This and the getters below forward to each table's GetTemplateVO with true as the second
    /// argument and add nothing of their own.
    /// </summary>
    public static MonsterTemplateVO GetMonsterTemplate(int id)
    {
        return MonsterTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static HeroTemplateVO GetHeroTemplate(int id)
    {
        return HeroTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static HeroFragmentTemplateVO GetHeroFragmentTemplate(int id)
    {
        return HeroFragmentTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static BattleLevelInfoVO GetBattleLevelInfoTemplate(int id = 1)
    {
        return BattleLevelInfoVODataCenter.GetTemplateVO(id, true);
    }

    public static BattleSpoilsTemplateVO GetBattleSpoilsTemplate(int id = 1)
    {
        return BattleSpoilsTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static SceneInteractiveTemplateVO GetSceneInteractiveTemplate(int id)
    {
        return SceneInteractiveTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static SkillTemplateVO GetSkillTemplate(int id)
    {
        return SkillTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static TaskTemplateVO GetTaskTemplateVO(int id)
    {
        return TaskTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static EquipTemplateVO GetEquipTemplateVO(int id)
    {
        return EquipTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static ItemTemplateVO GetItemTemplateVO(int id)
    {
        return ItemTemplateVODataCenter.GetTemplateVO(id, true);
    }
    public static GrowupskillTemplateVO GetGrowupskillTemplateVO(int id)
    {
        return GrowupskillTemplateVODataCenter.GetTemplateVO(id, true);
    }
    public static PlayerExpTemplateVO GetPlayerExpTemplateVO(int level)
    {
        return PlayerExpTemplateVODataCenter.GetTemplateVO(level, true);
    }
    public static heroExpTemplateVO GetHeroExpTemplateVO(int level)
    {
        return heroExpTemplateVODataCenter.GetTemplateVO(level, true);
    }
    public static GotoTemplateVO GetGoToTemplateVO(int id)
    {
        return GotoTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static giftTemplateVO GetGifTemplateVO(int id)
    {
        return giftTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static EndlessDekaronTemplateVO GetEndlessDekaronTemplate(int id)
    {
        return EndlessDekaronTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static coinTemplateVO GetCoinTemplate(int id)
    {
        return coinTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static AttributeBonusTemplateVO GetAttributeBonusTemplate(int id)
    {
        return AttributeBonusTemplateVODataCenter.GetTemplateVO(id, true);
    }


    public static MysticalTemplateVO GetMysticalTemplate(int id)
    {
        return MysticalTemplateVODataCenter.GetTemplateVO(id, true);
    }

    public static TreasureTemplateVO GetTreasureTemplate(int id)
    {
        return TreasureTemplateVODataCenter.GetTemplateVO(id, true);
    }

    /// <summary>
    /// Cached on the first GetConstVO call and never reset, so a later InitDataMap does not refresh
    /// it.
    /// </summary>
    static constantTemplateVO _constVO;

    public static constantTemplateVO GetConstVO()
    {
        if (_constVO == null)
        {
            _constVO = constantTemplateVODataCenter.GetTemplateVO(1, true);
        }
        return _constVO;
    }

    static ClubConstantTemplateVO _clubConstVO;

    /// <summary>
    /// Same one-time caching as GetConstVO, for the club constants row.
    /// </summary>
    public static ClubConstantTemplateVO GetClubConstVO()
    {
        if (_clubConstVO == null)
        {
            _clubConstVO = ClubConstantTemplateVODataCenter.GetTemplateVO(1, true);
        }
        return _clubConstVO;
    }

    /// <summary>
    /// Holds 1 / chance from constant row 1. A value of 0 means not yet computed, and GetPercent
    /// and GetMana share it.
    /// </summary>
    public static float _chanceFactor = 0;
    /// <summary>
    /// With chance 10000, the factor is 0.0001 and GetPercent(2500) returns 0.25.
    /// </summary>
    public static float GetPercent(int chance)
    {
        if (_chanceFactor == 0)
        {
            _chanceFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).chance;
        }
        return _chanceFactor * chance;
    }

    /// <summary>
    /// Uses the same chance-based factor as GetPercent, so mana is scaled by the same divisor.
    /// </summary>
    public static float GetMana(int mana)
    {
        if (_chanceFactor == 0)
        {
            _chanceFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).chance;
        }
        return _chanceFactor * mana;
    }

    public static float _frameFactor = 0;
    /// <summary>
    /// A frameRate of 30 gives a factor of 1/30, so GetFrameTime(45) returns 1.5.
    /// </summary>
    public static float GetFrameTime(int frame)
    {
        if (_frameFactor == 0)
        {
            _frameFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).frameRate;
        }
        return _frameFactor * frame;
    }

    public static float _timeFactor = 0;
    /// <summary>
    /// Divides by the time field of constant row 1; with time 1000, GetTime(2500) returns 2.5.
    /// </summary>
    public static float GetTime(int time)
    {
        if (_timeFactor == 0)
        {
            _timeFactor = 1f / constantTemplateVODataCenter.GetTemplateVO(1, true).time;
        }
        return _timeFactor * time;
    }
    #endregion

    #region 军团等级的奖励描述 新配置表数据初始化

    /// <summary>
    /// 军团升级的奖励是否已经读入配置表
    /// </summary>
    public static bool clubLevelRewarddataInit = false;

    /// <summary>
    /// 军团升级的奖励list，目前是三项， 第一个list: 天梯排名  第二个list：战争胜利 第三个list： 征战成功
    /// </summary>
    public static Dictionary<int, List<RewardData>[]> clubLevelRewardList = new Dictionary<int, List<RewardData>[]>();

    /// <summary>
    /// 读入军团升级奖励配置表
    /// </summary>
    private static void InitClubLevelRewardDatas()
    {
        // Builds the index once; the flag is set only after every row has been added.
        if (clubLevelRewarddataInit)
            return;

        foreach (ClubLevelTemplateVO clubLevelVo in ClubLevelTemplateVODataCenter.instance.array)
        {
            // Each level maps to three lists of three rewards each. Index 0 comes from the
            // awardPowerNo1 fields, 1 from awardWin and 2 from awardPass, with slots 1 to 3 in
            // order.
            List<RewardData>[] list = new List<RewardData>[3];

            //第一项的三个奖励
            List<RewardData> rewardReachTop = new List<RewardData>();
            RewardData rewardReachTop1 = new RewardData();
            rewardReachTop1.rewardId = clubLevelVo.awardPowerNo1ID1;
            rewardReachTop1.rewardKind = clubLevelVo.awardPowerNo1Type1;
            rewardReachTop1.rewardCount = clubLevelVo.awardPowerNo1Num1;
            RewardData rewardReachTop2 = new RewardData();
            rewardReachTop2.rewardId = clubLevelVo.awardPowerNo1ID2;
            rewardReachTop2.rewardKind = clubLevelVo.awardPowerNo1Type2;
            rewardReachTop2.rewardCount = clubLevelVo.awardPowerNo1Num2;
            RewardData rewardReachTop3 = new RewardData();
            rewardReachTop3.rewardId = clubLevelVo.awardPowerNo1ID3;
            rewardReachTop3.rewardKind = clubLevelVo.awardPowerNo1Type3;
            rewardReachTop3.rewardCount = clubLevelVo.awardPowerNo1Num3;
            rewardReachTop.Add(rewardReachTop1);
            rewardReachTop.Add(rewardReachTop2);
            rewardReachTop.Add(rewardReachTop3);

            //第二项的三个奖励
            List<RewardData> rewardWinBattle = new List<RewardData>();
            RewardData rewardWinBattle1 = new RewardData();
            rewardWinBattle1.rewardId = clubLevelVo.awardWinID1;
            rewardWinBattle1.rewardKind = clubLevelVo.awardWinType1;
            rewardWinBattle1.rewardCount = clubLevelVo.awardWinNum1;
            RewardData rewardWinBattle2 = new RewardData();
            rewardWinBattle2.rewardId = clubLevelVo.awardWinID2;
            rewardWinBattle2.rewardKind = clubLevelVo.awardWinType2;
            rewardWinBattle2.rewardCount = clubLevelVo.awardWinNum2;
            RewardData rewardWinBattle3 = new RewardData();
            rewardWinBattle3.rewardId = clubLevelVo.awardWinID3;
            rewardWinBattle3.rewardKind = clubLevelVo.awardWinType3;
            rewardWinBattle3.rewardCount = clubLevelVo.awardWinNum3;
            rewardWinBattle.Add(rewardWinBattle1);
            rewardWinBattle.Add(rewardWinBattle2);
            rewardWinBattle.Add(rewardWinBattle3);

            //第三项的三个奖励
            List<RewardData> rewardFinishedBattle = new List<RewardData>();
            RewardData rewardFinishedBattle1 = new RewardData();
            rewardFinishedBattle1.rewardId = clubLevelVo.awardPassID1;
            rewardFinishedBattle1.rewardKind = clubLevelVo.awardPassType1;
            rewardFinishedBattle1.rewardCount = clubLevelVo.awardPassNum1;
            RewardData rewardFinishedBattle2 = new RewardData();
            rewardFinishedBattle2.rewardId = clubLevelVo.awardPassID2;
            rewardFinishedBattle2.rewardKind = clubLevelVo.awardPassType2;
            rewardFinishedBattle2.rewardCount = clubLevelVo.awardPassNum2;
            RewardData rewardFinishedBattle3 = new RewardData();
            rewardFinishedBattle3.rewardId = clubLevelVo.awardPassID3;
            rewardFinishedBattle3.rewardKind = clubLevelVo.awardPassType3;
            rewardFinishedBattle3.rewardCount = clubLevelVo.awardPassNum3;
            rewardFinishedBattle.Add(rewardFinishedBattle1);
            rewardFinishedBattle.Add(rewardFinishedBattle2);
            rewardFinishedBattle.Add(rewardFinishedBattle3);

            list[0] = rewardReachTop;
            list[1] = rewardWinBattle;
            list[2] = rewardFinishedBattle;

            // Dictionary.Add throws if two rows share a levelID.
            clubLevelRewardList.Add(clubLevelVo.levelID, list);
        }

        clubLevelRewarddataInit = true;
    }


    /// <summary>
    /// 取得某个军团等级对应的奖励list，
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public static List<RewardData>[] GetOneLevelRewardData(int levelID)
    {
        // Loaded lazily on the first request.
        if (!clubLevelRewarddataInit)
        {
            InitClubLevelRewardDatas();
        }

        // The indexer throws KeyNotFoundException for a level with no row, and the array returned
        // is the cached one.
        return clubLevelRewardList[levelID];
    }
    #endregion 军团等级的奖励描述 新配置表数据初始化

    /// <summary>
    /// 取得所有后宫英雄的配置表
    /// </summary>
    /// <returns></returns>
    public static List<HaremTemplateVO> GetAllHaremListData()
    {
        // Returns a fresh list on each call, so callers may change it without affecting the table.
        List<HaremTemplateVO> list = new List<HaremTemplateVO>();
        foreach (HaremTemplateVO tempVO in HaremTemplateVODataCenter.instance.array)
        {
            list.Add(tempVO);
        }

        return list;
    }
}
