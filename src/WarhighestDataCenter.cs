/*
 * Holds this week's level data for the mode, the rank list, the player's rank and score, and wave
 * data per level. Setting the level list also builds an eight-hero lineup for each level from its
 * hero pool template. Every setter notifies DynamicDataCenter with its own data type, and
 * RemoveAllDatas drops those same five types. Wave updates replace entries in place by waveId
 * across all stored levels.
 */
using System;
using System.Collections.Generic;

public class WarhighestDataCenter
{
    private static List<WarhighestBean> warhighestList = new List<WarhighestBean>(); //本周的伏击战数据
    public static List<WarhighestRankBean> warhighestRankList = new List<WarhighestRankBean>();
    /// <summary>
    /// Level ID mapped to the wave list last received for that level.
    /// </summary>
    private static Dictionary<int, List<WarhighestWaveBean>> warWaveinfoMap = new Dictionary<int, List<WarhighestWaveBean>>();
    public static int rank = 0;//我的排名
    public static int totalScore = 0;//我的总分数
    public static bool isInwarhighestBattle = false;

    /// <summary>
    /// Level ID mapped to the hero lineup built by SetHerolist; a level whose pool template is
    /// missing maps to an empty list.
    /// </summary>
    public static Dictionary<int, List<HeroAttributeBean>> levelHeroDict = new Dictionary<int, List<HeroAttributeBean>>();


    public static int curEnterLevelID = 0;

    public static void SetCurWeekonlist(List<WarhighestBean> warList)
    {
        // The caller's list object itself is kept, and each of its entries rebuilds the hero
        // lineup for its level.
        warhighestList = warList;
        foreach (var war in warList)
        {
            SetHerolist(war.levelId, war.heroId);
        }
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestLevelDataList);
    }

    /// <summary>
    /// Indexes by position in the week's list, not by level ID; an index at or past Count returns
    /// null.
    /// </summary>
    public static WarhighestBean GetWarhighestLevelData(int levelIndex)
    {
        if (levelIndex < warhighestList.Count)
        {
            return warhighestList[levelIndex];
        }
        return null;
    }

    public static void UpdateWarhighestWaveList(GC_WarHighest_Wave_Msg msg)
    {
        if (warWaveinfoMap.ContainsKey(msg.levelId))
        {
            // The whole wave list for a level is replaced, not merged.
            warWaveinfoMap[msg.levelId] = msg.warhighestWaveList;
        }
        else
        {
            warWaveinfoMap.Add(msg.levelId, msg.warhighestWaveList);
        }
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestWaveDataList);
    }

    public static void UpdateWarhighestWaveData(GC_WarHighest_Wave_Update_Msg msg)
    {
        // Each updated wave replaces every entry with the same waveId in every level's list;
        // updates with no matching waveId are dropped.
        for (int i = 0; i < msg.warhighestWave.Count; i++)
        {
            foreach (var waveList in warWaveinfoMap.Values)
            {
                if (waveList.Count > 0)
                {
                    for (int j = 0; j < waveList.Count; j++)
                    {
                        if (waveList[j].waveId == msg.warhighestWave[i].waveId)
                        {
                            waveList[j] = msg.warhighestWave[i];
                        }
                    }
                }

            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestWaveDataList);
    }

    public static void SetWarhighestRankList(List<WarhighestRankBean> warhighestRank)
    {
        warhighestRankList = warhighestRank;
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestRankInfo);
    }

    public static void SetMyRank(int myRank)
    {
        rank = myRank;
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestMyRank);
    }

    public static void SetMyTotalScore(int myScore)
    {
        totalScore = myScore;
        DynamicDataCenter.ReceiveData(EmDataType.WarHighestMyScore);
    }

    public static List<WarhighestBean> GetCurweekend()
    {
        // When the list is empty, it fills seven entries with bossId 1 to 7 and isOpen alternating
        // 0,1 (i & 1), and these stay in the list until RemoveAllDatas or SetCurWeekonlist
        // replaces them.
        if (warhighestList.Count == 0)
        {
            UnityEngine.Debug.Log("Create debug data");
            for (int i = 0; i < 7; i++)
            {
                WarhighestBean wh = new WarhighestBean();
                wh.bossId = i + 1;
                wh.isOpen = i & 1;
                warhighestList.Add(wh);
            }
        }

        return warhighestList;
    }

    /// <summary>
    /// 根据关卡ID获取关卡的波次信息
    /// </summary>
    /// <returns></returns>
    public static List<WarhighestWaveBean> GetCurLevelWaveInfo(int levelID)
    {
        if (warWaveinfoMap.ContainsKey(levelID))
        {
            return warWaveinfoMap[levelID];
        }
        return null;
    }

    private static void SetHerolist(int levelID, int heropoolID)
    {
        List<HeroAttributeBean> heroList = new List<HeroAttributeBean>();
		// The lineup always has eight entries, taken from heroID1 to heroID8 of the pool template,
		// or none when the template lookup returns null.
		WarhighestHeroIDTemplateVO templateIds = WarhighestHeroIDTemplateVODataCenter.GetTemplateVO(heropoolID,true);
        if (templateIds != null)
        {
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID1));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID2));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID3));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID4));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID5));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID6));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID7));
            heroList.Add(GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(templateIds.heroID8));
        }

        // The level's existing lineup is replaced, so calling this again for the same level does
        // not add duplicates.
        if (levelHeroDict.ContainsKey(levelID))
        {
            levelHeroDict[levelID] = heroList;
        }
        else
        {
            levelHeroDict.Add(levelID, heroList);
        }
    }
    
    public static List<HeroAttributeBean> GetHerolist(int levelID)
    {
        if (levelHeroDict.ContainsKey(levelID))
        {
            return levelHeroDict[levelID];
        }
        return null;
    }

    public static void RemoveAllDatas()
    {
        warhighestList.Clear();
        warhighestRankList.Clear();
        rank = 0;
        totalScore = 0;
        isInwarhighestBattle = false;
        warWaveinfoMap.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestRankInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestMyRank);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestMyScore);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestLevelDataList);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestWaveDataList);
    }

}
