/*
 * Holds, in static fields, the client's copy of campaign progress taken from server messages:
 * normal chapter stars, per-level wave and chest detail keyed by level id, and the elite and
 * nightmare wave, chest and first-kill lists. Set methods replace a whole list from a full
 * message, while Update methods merge single entries by wave or chapter id, replacing a match or
 * appending. Most changes end with DynamicDataCenter.ReceiveData(BATTLE_FIELD_LEVEL_INFO) so
 * listeners refresh, often followed by a RedPointManager check. A wave id carries its level as
 * waveId / 100, so wave 10312 belongs to level 103. Level detail is fetched lazily through
 * IsExistLevelInfo and stored when SetBattleFieldLevelInfo runs.
 */
using System.Collections.Generic;
using UnityEngine;
using FengBao_StaticData;

public class BattleFieldDataCenter
{
    /// <summary>
    /// Highest wave index per level that GetNormalLevelTotalStar probes; level L's waves are
    /// numbered L*100+1 through L*100+20.
    /// </summary>
    public const int NORMAL_WAVE_MAX = 20;

    /// <summary>
    /// GetNormalStarTotalNumberByLevelID counts only waves whose last two digits are below this, so
    /// wave 10350 counts and wave 10351 does not.
    /// </summary>
    public const int ELITE_WAVE_ID = 51;
    public const int NIGHTMARE_WAVE_ID = 61;
    public const int AWARD_WAVE_ID = 71;
    public static int CurPVPCheckWaveID = 0;
    public static GC_War_End_Msg battleJieSuanMsg = null;
    /// <summary>
    /// Per-level detail keyed by level id (waveId / 100); entries come from SetBattleFieldLevelInfo
    /// or are created by UpdateWaveInfo and SetWaveStateInfo.
    /// </summary>
    public static Dictionary<int, GC_War_Info_Msg> battleFieldLevelInfoList = new Dictionary<int, GC_War_Info_Msg>();
    public static List<WaveLevelInfo> normalBattleInfoList = new List<WaveLevelInfo>();
    public static List<WaveInfo> eliteBattleFieldList = new List<WaveInfo>();
    public static List<WaveInfo> nightmareBattleFieldList = new List<WaveInfo>();
    public static List<EliteWaveGiftInfo> eliteWaveGiftList = new List<EliteWaveGiftInfo>();
    public static List<EliteWaveGiftInfo> nightmareWaveGiftList = new List<EliteWaveGiftInfo>();
    public static List<WarFirstKillInfo> eliteFirstKillList = new List<WarFirstKillInfo>();
    public static List<WarFirstKillInfo> nightmareFirstKillList = new List<WarFirstKillInfo>();
    /// <summary>
    /// Each max wave id and fight count pair is written only through UpdateMaxFightCountInfo, one
    /// pair per mode.
    /// </summary>
    public static int maxFightNormalWaveId = 0;
    public static int fightNormalNum = 0;
    public static int maxFightEliteWaveId = 0;
    public static int fightEliteNum = 0;
    public static int maxFightNightmareWaveId = 0;
    public static int fightNightmareNum = 0;
    /// <summary>
    /// Set by UpdateWaveInfo when a replay earns more stars; holds the wave and the star gain for
    /// the star animation.
    /// </summary>
    public static int getMoreStarWaveID = 0;
    public static int getMoreStarNum = 0;

    /// <summary>
    /// Set when StartFirstBattle finds level 101 not yet cached, so SetBattleFieldLevelInfo starts
    /// the battle once that level arrives and then clears it.
    /// </summary>
    private static bool isStartFirstBattle = false;

    /// <summary>
    /// Clears the normal, per-level, elite, chest and first-kill caches, the pending first battle
    /// and the max-fight counters, then drops the BATTLE_FIELD_LEVEL_INFO data and its callbacks.
    /// </summary>
    public static void RemoveAllDatas()
    {
        CurPVPCheckWaveID = 0;
        battleJieSuanMsg = null;
        battleFieldLevelInfoList.Clear();
        normalBattleInfoList.Clear();
        eliteBattleFieldList.Clear();
        isStartFirstBattle = false;

        eliteWaveGiftList.Clear();
        nightmareWaveGiftList.Clear();

        eliteFirstKillList.Clear();
        nightmareFirstKillList.Clear();

        maxFightNormalWaveId = 0;
        fightNormalNum = 0;
        maxFightEliteWaveId = 0;
        fightEliteNum = 0;
        maxFightNightmareWaveId = 0;
        fightNightmareNum = 0;

        //  移除 对应的回调
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }

    /// <summary>
    /// 设置普通战场  信息  章节
    /// </summary>
    public static void SetNormalBattleInfo(GC_War_Level_Msg msg)
    {
        // The message's list object is kept as it is, so UpdateNormalBattleInfo later edits that
        // same list.
        normalBattleInfoList = msg.WaveInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }
    /// <summary>
    /// 普通战场  信息  章节  更新信息
    /// </summary>
    public static void UpdateNormalBattleInfo(WaveLevelInfo newInfo)
    {
        // Only levelStar is copied, onto every entry with a matching levelId; an unknown levelId
        // changes nothing and is not appended.
        foreach (WaveLevelInfo waveLevelInfoTmp in normalBattleInfoList)
        {
            if (waveLevelInfoTmp.levelId == newInfo.levelId)
            {
                waveLevelInfoTmp.levelStar = newInfo.levelStar;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }

    /// <summary>
    /// 设置普通战场  战斗 每关卡 信息   先取普通战场 之后需要调用改协议   覆盖详细数据
    /// </summary>
    public static void SetBattleFieldLevelInfo(GC_War_Info_Msg msg)
    {
        // The level stops being pending, so IsExistLevelInfo no longer treats it as requested; the
        // message replaces any cached entry for the level.
        requiringLevelList.Remove(msg.LevelId);
        battleFieldLevelInfoList[msg.LevelId] = msg;
        // Completes a StartFirstBattle call that had to wait for level 101's data; the flag is
        // cleared so the battle starts only once.
        if (isStartFirstBattle && msg.LevelId == 101)
        {
            FirstBattle();
            isStartFirstBattle = false;
        }
        // Both flags false stores the message's max wave id and fight count as the normal-mode
        // pair.
        UpdateMaxFightCountInfo(false,false ,msg.maxWaveId,msg.fightNum);
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }
    public static void UpdateNormalFirstKillInfo(WarFirstKillInfo msg)
    {
        // Integer division strips the two wave digits, e.g. wave 10312 gives level 103; if that
        // level is not cached the record is dropped.
        int levelID = msg.waveId / 100;
        if (battleFieldLevelInfoList.ContainsKey(levelID))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[levelID];
            for (int i = 0; i < info.warFirstKillInfoList.Count; i++)
            {
                // On a matching wave only the role name is overwritten and the method returns;
                // otherwise the record is appended to the level's list.
                if (msg.waveId == info.warFirstKillInfoList[i].waveId)
                {
                    info.warFirstKillInfoList[i].roleName = msg.roleName;
                    return;
                }
            }
            info.warFirstKillInfoList.Add(msg);
        }
    }
    /// <summary>
    /// 设置精英战场  战斗 每关卡 信息   向服务器 获取全部信息  一个协议包含全部信息
    /// </summary>	
    public static void SetEliteBattleInfo(GC_War_Xtreme_Info_Msg msg)
    {
        // Elite wave, chest and first-kill lists are replaced wholesale by the message's lists,
        // then the elite max-fight pair and listeners are refreshed.
        eliteBattleFieldList = msg.WaveInfoList;
        RedPointManager.GetInstance().BattleWaveSpacialCanFight();
        eliteWaveGiftList = msg.eliteWaveGiftList;
        eliteFirstKillList = msg.warFirstKillInfoList;
        UpdateMaxFightCountInfo(true,false,msg.maxWaveId,msg.fightNum);
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }
    /// <summary>
    /// 更新精英副本。
    /// </summary>
    public static void UpdateEliteBattleInfo(List<WaveInfo> specialInfo)
    {
        // With an empty cache the incoming list itself is adopted; otherwise each wave is merged
        // by id through UpdateSpecialBattleWaveInfoSingle.
        if (eliteBattleFieldList.Count > 0)
        {
            foreach (WaveInfo waveInfoTmp in specialInfo)
            {
                UpdateSpecialBattleWaveInfoSingle(waveInfoTmp);
            }
        }
        else
        {
            eliteBattleFieldList = specialInfo;
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.GetInstance().BattleWaveSpacialCanFight();
    }
    /// <summary>
    /// 更新精英副本上的单个数据
    /// </summary>
    public static void UpdateSpecialBattleWaveInfoSingle(WaveInfo specialInfo)
    {
        // Replaces the first entry with the same waveId by the given object, or appends it if none
        // matches, so waves fed through here keep one entry each.
        bool isHasInList = false;
        for (int i = 0; i < eliteBattleFieldList.Count; i++)
        {
            if (eliteBattleFieldList[i].waveId == specialInfo.waveId)
            {
                eliteBattleFieldList[i] = specialInfo;
                isHasInList = true;
                break;
            }
        }
        if (!isHasInList)
        {
            eliteBattleFieldList.Add(specialInfo);
        }
    }

    /// <summary>
    /// 更新精英副本 通关奖励信息
    /// </summary>
    public static void UpdateEliteWaveGiftInfo(List<EliteWaveGiftInfo> msg)
    {
        // Merges chests by chapterId: a received chest replaces the cached one for its chapter or
        // is appended, so one chapter keeps one entry.
        bool hasSameChapterID;
        foreach (EliteWaveGiftInfo waveGiftInfoTmp in msg)
        {
            //先判断是否已经有此类型的宝箱  如果有则覆盖
            hasSameChapterID = false;
            for (int i = 0; i < eliteWaveGiftList.Count; i++)
            {
                if (eliteWaveGiftList[i].chapterId == waveGiftInfoTmp.chapterId)
                {
                    eliteWaveGiftList[i] = waveGiftInfoTmp;
                    hasSameChapterID = true;
                    break;
                }
            }
            if (!hasSameChapterID)
            {
                eliteWaveGiftList.Add(waveGiftInfoTmp);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }

    public static void UpdateEliteFirstKillInfo(WarFirstKillInfo msg)
    {
        // Replaces the elite first-kill record with the same waveId or appends it; no listener is
        // notified here.
        bool hasSameWaveID = false;
        for (int i = 0; i < eliteFirstKillList.Count; i++)
        {
            if (eliteFirstKillList[i].waveId == msg.waveId)
            {
                eliteFirstKillList[i] = msg;
                hasSameWaveID = true;
                break;
            }
        }
        if (!hasSameWaveID)
            eliteFirstKillList.Add(msg);
    }

    /// <summary>
    /// 设置 噩梦挑战  战斗 每关卡 信息   向服务器 获取全部信息  一个协议包含全部信息
    /// </summary>
    public static void SetNightmareBattleInfo(GC_War_HardWave_Info_Msg msg)
    {
        // Nightmare lists are replaced by the message's lists, then the nightmare max-fight pair,
        // listeners and red point are refreshed.
        nightmareBattleFieldList = msg.WaveInfoList;
        nightmareWaveGiftList = msg.hardWaveGiftList;
        nightmareFirstKillList = msg.warFirstKillInfoList;
        UpdateMaxFightCountInfo(false,true,msg.maxWaveId,msg.fightNum);
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.GetInstance().BattleWaveNightmareCanFight();
    }
    /// <summary>
    /// 更新噩梦挑战副本信息
    /// </summary>
    public static void UpdateNightmareBattleInfo(List<WaveInfo> specialInfo)
    {
        // Same merge rule as the elite version: adopt the list when the cache is empty, otherwise
        // merge wave by wave.
        if (nightmareBattleFieldList.Count > 0)
        {
            foreach (WaveInfo waveInfoTmp in specialInfo)
            {
                UpdateNightmareBattleWaveInfoSingle(waveInfoTmp);
            }
        }
        else
        {
            nightmareBattleFieldList = specialInfo;
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.GetInstance().BattleWaveNightmareCanFight();
    }
    /// <summary>
    /// 更新噩梦副本上的单个数据
    /// </summary>
    public static void UpdateNightmareBattleWaveInfoSingle(WaveInfo specialInfo)
    {
        // Replace-or-append by waveId, as UpdateSpecialBattleWaveInfoSingle does for elite waves.
        bool isHasInList = false;
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            if (nightmareBattleFieldList[i].waveId == specialInfo.waveId)
            {
                nightmareBattleFieldList[i] = specialInfo;
                isHasInList = true;
                break;
            }
        }
        if (!isHasInList)
        {
            nightmareBattleFieldList.Add(specialInfo);
        }
    }

    /// <summary>
    /// 更新噩梦挑战 通关奖励信息
    /// </summary>
    public static void UpdateNightmareWaveGiftInfo(List<EliteWaveGiftInfo> msg)
    {
        // Unlike the elite chest update, an empty cache adopts the received list object instead of
        // copying entries into it.
        if (nightmareWaveGiftList.Count > 0)
        {
            bool hasSameChapterID;
            foreach (EliteWaveGiftInfo waveGiftInfoTmp in msg)
            {
                //先判断是否已经有此类型的宝箱  如果有则覆盖
                hasSameChapterID = false;
                for (int i = 0; i < nightmareWaveGiftList.Count; i++)
                {
                    if (nightmareWaveGiftList[i].chapterId == waveGiftInfoTmp.chapterId)
                    {
                        nightmareWaveGiftList[i] = waveGiftInfoTmp;
                        hasSameChapterID = true;
                        break;
                    }
                }
                if (!hasSameChapterID)
                {
                    nightmareWaveGiftList.Add(waveGiftInfoTmp);
                }
            }
        }
        else
        {
            nightmareWaveGiftList = msg;
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }
    public static void UpdateNightmareFirstKillInfo(WarFirstKillInfo msg)
    {
        // Replace-or-append by waveId on the nightmare first-kill list, without notifying
        // listeners.
        bool hasSameWaveID = false;
        for (int i = 0; i < nightmareFirstKillList.Count; i++)
        {
            if (nightmareFirstKillList[i].waveId == msg.waveId)
            {
                nightmareFirstKillList[i] = msg;
                hasSameWaveID = true;
                break;
            }
        }
        if (!hasSameWaveID)
            nightmareFirstKillList.Add(msg);
    }

    #region max counted fight
    /// <summary>
    /// isElite is tested first, so passing both flags true updates only the elite pair; both false
    /// updates the normal pair.
    /// </summary>
    public static void UpdateMaxFightCountInfo(bool isElite,bool isNightmare,int waveID,int fightcount)
    {
       if(isElite)
       {
          maxFightEliteWaveId = waveID;
          fightEliteNum = fightcount;
       }
       else if(isNightmare)
       {
          maxFightNightmareWaveId = waveID;
          fightNightmareNum = fightcount;
       }
       else
       {
          maxFightNormalWaveId = waveID;
          fightNormalNum = fightcount;
       }
    }
    #endregion
    /// <summary>
    /// 重置副本次数返回消息
    /// </summary>
    /// <param name="msg"></param>
    public static void OnWaveReseted(WaveInfo msg)
    {
        // The tip is shown before the template lookup, so it appears even when the wave has no
        // template.
        UIPopTipsManager.PopText(StormLocalization.Get("FB_ResetOK"));
        BattleNormalSetVO waveTmpl = StaticDataCenter.GetBattleNormalTemplate(msg.waveId);
        if (waveTmpl != null)
        {
            // Elite waves swap the cached object for the message, moving it to the end of the
            // list, and a wave not cached stays absent; other waves keep their cached object and
            // copy num, resetTimes, star and isPvp into it, only when their level detail is
            // cached.
            if (EnumCollection.IsElite(waveTmpl))
            {
                foreach (WaveInfo waveInfoTmp in eliteBattleFieldList)
                {
                    if (waveInfoTmp.waveId == msg.waveId)
                    {
                        // Leaving the loop right after the list changes keeps the foreach from
                        // reading a modified list, which List<T> enumeration rejects.
                        eliteBattleFieldList.Remove(waveInfoTmp);
                        eliteBattleFieldList.Add(msg);
                        break;
                    }
                }
            }
            else
            {
                GC_War_Info_Msg levelInfo;
                if (battleFieldLevelInfoList.TryGetValue(waveTmpl.levelID, out levelInfo))
                {
                    foreach (WaveInfo waveInfoTmp in levelInfo.WaveInfoList)
                    {
                        if (waveInfoTmp.waveId == msg.waveId)
                        {
                            waveInfoTmp.num = msg.num;
                            waveInfoTmp.resetTimes = msg.resetTimes;
                            waveInfoTmp.star = msg.star;
                            waveInfoTmp.isPvp = msg.isPvp;
                            break;
                        }
                    }
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }
    /// <summary>
    /// 接受英雄在战场中死亡返回侯复活消息
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveGCWarHeroIn(GC_War_Hero_In_Msg msg)
    {
        // Only forwards the message to POST_HERO_IN listeners; no cached state changes.
        DynamicDataCenter.ReceiveData(EmDataType.POST_HERO_IN, msg);
    }

    /// <summary>
    /// 更新领取状态信息
    /// </summary>
    public static void UpdateLevelStarAlreadyGetStateInfo(GC_War_getReward_Msg msg)
    {
        // The chest update runs only when the level's detail is cached; either way listeners and
        // the red point are refreshed at the end.
        if (battleFieldLevelInfoList.ContainsKey(msg.LevelId))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[msg.LevelId];
            bool hasSameInfo = false;
            //将已经领取的状态设为2
            foreach (GiftInfo giftTmp in info.GiftInfoList)
            {
                // Every chest with this giftId is marked 2 (claimed); if none matched, a claimed
                // entry is created, and since only state 0 is ever promoted to 1 it stays claimed.
                if (giftTmp.giftId == msg.rewardId)
                {
                    giftTmp.state = 2;
                    hasSameInfo = true;
                }
            }
            if (!hasSameInfo)
            {
                //若奖励数据为空，或该奖励数据不包含该奖励id，则创建一个该id的奖励，并将其状态设为2
                GiftInfo gift = new GiftInfo();
                gift.giftId = msg.rewardId;
                gift.state = 2;
                info.GiftInfoList.Add(gift);
            }

            //获取面板的奖励列表并发送
            BattleLevelInfoVO battleLevelInfoVO = StaticDataCenter.GetBattleLevelInfoTemplate(msg.LevelId);

            // The reward panel is skipped during a battle and when the level has no template; the
            // claimed state is still recorded.
            if (battleLevelInfoVO != null  && !Main.IsInBattle())
            {
                //打开领取物品面板
                string[] rewards = null;
                // The giftId picks which star-gift string to show; it is split on '|' into entries
                // and each entry on ',' into three integers for CommonRewardPanel.NewItem, e.g.
                // "1,2,3|4,5,6" yields items (1,2,3) and (4,5,6).
                switch ((StarAwardLevel)msg.rewardId)
                {
                    case StarAwardLevel.Level1:
                        rewards = battleLevelInfoVO.starGift1.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                        break;
                    case StarAwardLevel.Level2:
                        rewards = battleLevelInfoVO.starGift2.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                        break;
                    case StarAwardLevel.Level3:
                        rewards = battleLevelInfoVO.starGift3.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                        break;
                    default:
                        break;
                }
                // The panel list is cleared first so items from an earlier reward are not shown
                // with these.
                CommonRewardPanel.Clear();
                for (int i = 0; i < rewards.Length; i++)
                {
                    string[] rewardInfo = rewards[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
                    CommonRewardPanel.NewItem( int.Parse(rewardInfo[0]), 
                        int.Parse(rewardInfo[1]), int.Parse(rewardInfo[2]));
                }
                CommonRewardPanel.ShowList(null);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }

    #region 数据获取类

    /// <summary>
    /// 获取普通战场章节的战斗星级
    /// </summary>
    public static int GetNormalLevelStar(int levelID)
    {
        // Returns the first matching chapter's levelStar, or 0 when the chapter is not in the
        // normal list.
        foreach (WaveLevelInfo waveLevelInfoTmp in normalBattleInfoList)
        {
            if (waveLevelInfoTmp.levelId == levelID)
            {
                return waveLevelInfoTmp.levelStar;
            }
        }
        return 0;
    }

    //获取关卡总星数
    public static int GetNormalLevelTotalStar(int leveID)
    {
        // Counts 3 stars per existing wave template, probing waves levelID*100+1 upward and
        // stopping at the first gap or after NORMAL_WAVE_MAX; e.g. level 2 with templates 201 to
        // 212 gives 36.
        int totalStar = 0;
        for (int i = 1; i <= NORMAL_WAVE_MAX; i++)
        {
            BattleNormalSetVO vo = BattleNormalSetVODataCenter.GetTemplateVO(i + leveID * 100, false);
            if (vo != null)
            {
                totalStar += 3;
            }else
            {
                break;
            }
        }
        return totalStar;
    }

    /// <summary>
    /// 获取精英战场章节的战斗星级
    /// </summary>
    public static int GetEliteLevelStar(int waveID)
    {
        // Returns 0 both for an uncleared wave and for one not in the elite list.
        for (int i = 0; i < eliteBattleFieldList.Count; i++)
        {
            if (eliteBattleFieldList[i].waveId == waveID)
            {
                return eliteBattleFieldList[i].star;
            }
        }
        return 0;
    }

    /// <summary>
    /// 根据ID获取精英挑战单关数据
    /// </summary>
    public static WaveInfo GetSpecialBattleWaveInfoByID(int waveid)
    {
        // Returns the cached object itself, so changes made by the caller show in the list; null
        // when the wave is absent.
        for (int i = 0; i < eliteBattleFieldList.Count; i++)
        {
            if (eliteBattleFieldList[i].waveId == waveid)
            {
                return eliteBattleFieldList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 获取噩梦战场章节的战斗星级
    /// </summary>
    public static int GetNightmareLevelStar(int waveID)
    {
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            if (nightmareBattleFieldList[i].waveId == waveID)
            {
                return nightmareBattleFieldList[i].star;
            }
        }
        return 0;
    }

    /// <summary>
    /// 根据章节ID获取当前通关奖励数据
    /// </summary>
    public static EliteWaveGiftInfo GetEliteWaveGiftInfo(int chapterID)
    {
        foreach (EliteWaveGiftInfo waveGiftTmp in eliteWaveGiftList)
        {
            if (waveGiftTmp.chapterId == chapterID)
                return waveGiftTmp;
        }
        return null;
    }

    /// <summary>
    /// 根据章节ID获取当前通关奖励数据
    /// </summary>
    public static EliteWaveGiftInfo GetNightmareWaveGiftInfo(int chapterID)
    {
        foreach (EliteWaveGiftInfo waveGiftTmp in nightmareWaveGiftList)
        {
            if (waveGiftTmp.chapterId == chapterID)
                return waveGiftTmp;
        }
        return null;
    }

    /// <summary>
    /// 根据章节ID获取当前已经获得的星数
    /// </summary>
    public static int GetEliteStarTotalNumberByChapterID(int chapterID)
    {
        // The chapter is the wave id divided by 10000, so wave 30512 counts toward chapter 3.
        int star = 0;
        for (int i = 0; i < eliteBattleFieldList.Count; i++)
        {
            if (eliteBattleFieldList[i].waveId / 10000 == chapterID)
            {
                star += eliteBattleFieldList[i].star;
            }
        }
        return star;
    }

    /// <summary>
    /// 根据ID获取噩梦挑战单关数据
    /// </summary>
    public static WaveInfo GetNightmareBattleWaveInfoByID(int waveid)
    {
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            if (nightmareBattleFieldList[i].waveId == waveid)
            {
                return nightmareBattleFieldList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 根据章节ID获取当前已经获得的星数
    /// </summary>
    public static int GetNightmareStarTotalNumberByChapterID(int chapterID)
    {
        // Same chapter rule as the elite total: waveId / 10000 must equal chapterID.
        int star = 0;
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            if (nightmareBattleFieldList[i].waveId / 10000 == chapterID)
            {
                star += nightmareBattleFieldList[i].star;
            }
        }
        return star;
    }

    /// <summary>
    /// 获取普通战场关卡可获得星数
    /// </summary>
    public static int GetNormalStarTotalNumberByLevelID(int levelID)
    {
        // Sums stars of cached waves in this level whose id ends below ELITE_WAVE_ID; returns 0
        // when the level detail is not cached.
        int star = 0;
        if (battleFieldLevelInfoList.ContainsKey(levelID))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[levelID];
            for (int i = 0; i < info.WaveInfoList.Count; i++)
            {
                if (info.WaveInfoList[i].waveId % 100 < ELITE_WAVE_ID)
                {
                    star += info.WaveInfoList[i].star;
                }
            }
        }
        return star;
    }
    /// <summary>
    /// 根据id获得章节模版数据
    /// </summary>
    public static BattleChapterTemplateVO GetBattleChapterTemplateVO(int chapterID, bool isElite = false)
    {
        // Elite chapters are matched with levelType 1, all others with 2; the first template
        // matching both type and levelID is returned, or null.
        int levelType = isElite ? 1 : 2;
        for (int i = 0; i < BattleChapterTemplateVODataCenter.instance.array.Length; i++)
        {
            if (BattleChapterTemplateVODataCenter.instance.array[i].levelType == levelType && BattleChapterTemplateVODataCenter.instance.array[i].levelID == chapterID)
            {
                return BattleChapterTemplateVODataCenter.instance.array[i];
            }
        }
        return null;
    }

    public static void StartFirstBattle()
    {
        // IsExistLevelInfo requests level 101 when it is missing, so the battle then starts from
        // SetBattleFieldLevelInfo once the reply arrives.
        if (IsExistLevelInfo(101))
        {
            FirstBattle();
        }
        else
        {
            isStartFirstBattle = true;
        }
    }
    private static void FirstBattle()
    {
        // Wave 10101 is wave 1 of level 101 under the waveId / 100 rule, the level this path waits
        // for.
        WarCGMessage.CG_War_Start(0, 10101, 1, true);
    }
    /// <summary>
    /// 轮询消息返回
    /// </summary>
    public static void UpdateLevelStarCanGetStateInfo(GC_War_Info_Msg info)
    {
        //记录玩家获得的星数
        int star = 0;
        // Only waves whose template is normal add to the star sum; null entries and waves without
        // a template are skipped.
        foreach (WaveInfo waveInfoTmp in info.WaveInfoList)
        {
            if (waveInfoTmp != null)
            {
                BattleNormalSetVO waveTmpl = BattleNormalSetVODataCenter.GetTemplateVO(waveInfoTmp.waveId, false);
                if (waveTmpl != null)
                {
                    if (EnumCollection.IsNormal(waveTmpl))
                    {
                        star += waveInfoTmp.star;
                    }
                }
            }
        }

        //获取该关卡的templ,来判断是否能领取该关卡的星星奖励
        BattleLevelInfoVO tmp = StaticDataCenter.GetBattleLevelInfoTemplate(info.LevelId);

        //遍历星星奖励的状态，若玩家达到星星数量且状态为0，则改为可领取状态1
        for (int i = 0; i < info.GiftInfoList.Count; i++)
        {
            // Promotes a chest from 0 to 1 (claimable) once the sum reaches its threshold, e.g. a
            // sum of 9 against a levelGiftSet1 of 6; chests already at 1 or 2 and other gift ids
            // are left alone.
            switch ((StarAwardLevel)info.GiftInfoList[i].giftId)
            {
                case StarAwardLevel.Level1:
                    if (star >= tmp.levelGiftSet1 && info.GiftInfoList[i].state == 0)
                    {
                        info.GiftInfoList[i].state = 1;
                    }
                    break;
                case StarAwardLevel.Level2:
                    if (star >= tmp.levelGiftSet2 && info.GiftInfoList[i].state == 0)
                    {
                        info.GiftInfoList[i].state = 1;
                    }
                    break;
                case StarAwardLevel.Level3:
                    if (star >= tmp.levelGiftSet3 && info.GiftInfoList[i].state == 0)
                    {
                        info.GiftInfoList[i].state = 1;
                    }
                    break;
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }
    /// <summary>
    /// 根据消息刷新单关卡数据
    /// </summary>
    public static void UpdateWaveInfo(GC_War_End_Msg msg)
    {
        // Finds the cleared wave in its level's detail; isRepeat is true only when the wave was
        // already cached, marking a replay rather than a first clear.
        int levelID = msg.waveId / 100;
        GC_War_Info_Msg info = null;
        WaveInfo waveInfo = null;
        //记录玩家是否已经有了该战斗的数据，用于判断玩家是否是第一次打该关卡
        bool isRepeat = false;
        if (battleFieldLevelInfoList.TryGetValue(levelID, out info))
        {
            foreach (WaveInfo waveInfoTmp in info.WaveInfoList)
            {
                if (waveInfoTmp.waveId == msg.waveId)
                {
                    waveInfo = waveInfoTmp;
                    isRepeat = true;
                    break;
                }
            }
        }

        // A level seen for the first time gets a fresh entry with chests 1 to 3 at state 0, so the
        // chest check below has entries to promote.
        if (info == null)
        {
            info = new GC_War_Info_Msg();
            info.LevelId = levelID;

            //生成3个默认的宝石消息Level1,Level2,Level3
            for (int i = 1; i < 4; i++)
            {
                GiftInfo tmpInfo = new GiftInfo();
                tmpInfo.giftId = i;
                tmpInfo.state = 0;
                info.GiftInfoList.Add(tmpInfo);
            }

            battleFieldLevelInfoList.Add(levelID, info);
            UnityEngine.Debug.Log("Create new level info " + levelID);
        }
        // A wave not yet cached is created with only its id and appended to the level's list.
        if (waveInfo == null)
        {
            waveInfo = new WaveInfo();
            waveInfo.waveId = msg.waveId;
            info.WaveInfoList.Add(waveInfo);
            UnityEngine.Debug.Log("Create new wave data " + msg.waveId);
        }

        //如果 获取星级更多，则播放动画
        if (isRepeat && msg.star > waveInfo.star)
        {
            // Only replays record a star gain, e.g. a wave held at 1 star cleared with 3 gives
            // getMoreStarNum 2; a first clear leaves both fields unchanged.
            getMoreStarWaveID = msg.waveId;
            getMoreStarNum = msg.star - waveInfo.star;
            UnityEngine.Debug.LogFormat("Get more star: {0}, {1}", getMoreStarWaveID, getMoreStarNum);
        }

        // num is always taken from the message, but star only ever rises, so a worse replay keeps
        // the best result.
        waveInfo.num = msg.num;

        if (msg.star > waveInfo.star)
        {
            waveInfo.star = msg.star;
        }

        // Chest states are rechecked after every clear, a first one included.
        UpdateLevelStarCanGetStateInfo(info);

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }

    /// <summary>
    /// 获取关卡信息
    /// </summary>
    public static GC_War_Info_Msg GetLevelInfo(int levelId)
    {
        // Returns the cached object or null; unlike IsExistLevelInfo it never requests missing
        // data.
        if (battleFieldLevelInfoList.ContainsKey(levelId))
        {
            return battleFieldLevelInfoList[levelId];
        }
        return null;
    }
    /// <summary>
    /// 设置关卡位置数据
    /// </summary>
    public static void SetLevelInfo(int levelId, List<HeroXYInfo> infoList)
    {
        // Replaces the level's hero position list with the given entries; nothing happens when the
        // level is not cached.
        if (battleFieldLevelInfoList.ContainsKey(levelId))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[levelId];
            info.HeroXYInfoList.Clear();
            foreach (HeroXYInfo infoTmp in infoList)
            {
                info.HeroXYInfoList.Add(infoTmp);
            }
        }
    }
    public static bool IsExistLevelInfo(int levelID)
    {
        // Besides answering, a miss sends one CG_War_Info request per level and marks it pending
        // in requiringLevelList, so repeat calls return false without resending until
        // SetBattleFieldLevelInfo removes it.
        if (battleFieldLevelInfoList.ContainsKey(levelID))
        {
            return true;
        }
        for (int i = 0; i < requiringLevelList.Count; i++)
        {
            if (requiringLevelList[i] == levelID)
            {
                return false;
            }
        }
        WarCGMessage.CG_War_Info(levelID);
        requiringLevelList.Add(levelID);
        return false;
    }
    public static WaveInfo GetWaveStateInfo(int levelid, int waveID)
    {
        GC_War_Info_Msg info = null;
        // When the level is cached but the wave is not, a blank WaveInfo with this id is appended
        // and returned, so this lookup can grow the cache; an uncached level gives null.
        if (battleFieldLevelInfoList.TryGetValue(levelid, out info))
        {
            for (int i = 0; i < info.WaveInfoList.Count; i++)
            {
                if (waveID == info.WaveInfoList[i].waveId)
                {
                    return info.WaveInfoList[i];
                }
            }
            WaveInfo tmp = new WaveInfo();
            tmp.waveId = waveID;
            info.WaveInfoList.Add(tmp);
            return tmp;
        }
        return null;
    }
    /// <summary>
    /// 设置战场数据，没有则创建
    /// </summary>
    public static void SetWaveStateInfo(int levelid, int weveid, WaveInfo info)
    {
        // Creates an empty level entry and wave list when missing, then replaces the wave with the
        // same id by info or appends it.
        if (!battleFieldLevelInfoList.ContainsKey(levelid))
        {
            battleFieldLevelInfoList.Add(levelid, new GC_War_Info_Msg());
        }
        if (battleFieldLevelInfoList[levelid].WaveInfoList == null)
        {
            battleFieldLevelInfoList[levelid].WaveInfoList = new List<WaveInfo>();
        }
        WaveInfo tmpInfo = null;
        if (battleFieldLevelInfoList.ContainsKey(levelid))
        {
            for (int i = 0; i < battleFieldLevelInfoList[levelid].WaveInfoList.Count; i++)
            {
                if (weveid == battleFieldLevelInfoList[levelid].WaveInfoList[i].waveId)
                {
                    tmpInfo = battleFieldLevelInfoList[levelid].WaveInfoList[i];
                    battleFieldLevelInfoList[levelid].WaveInfoList[i] = info;
                    break;
                }
            }
        }
        if (tmpInfo == null)
        {
            battleFieldLevelInfoList[levelid].WaveInfoList.Add(info);
        }
    }
    /// <summary>
    /// 获取首杀信息
    /// </summary>
    public static WarFirstKillInfo GetFirstKillInfoByWaveID(int waveid, bool iselite, bool isnightmare)
    {
        // The flags pick one list, elite first; normal waves are looked up in their level's detail
        // via waveId / 100, and any miss returns null.
        if (iselite)
        {
            foreach (WarFirstKillInfo info in eliteFirstKillList)
            {
                if (info.waveId == waveid)
                    return info;
            }
        }
        else if (isnightmare)
        {
            foreach (WarFirstKillInfo info in nightmareFirstKillList)
            {
                if (info.waveId == waveid)
                    return info;
            }
        }
        else
        {
            int levelID = waveid / 100;
            if (battleFieldLevelInfoList.ContainsKey(levelID))
            {
                GC_War_Info_Msg info = battleFieldLevelInfoList[levelID];
                for (int i = 0; i < info.warFirstKillInfoList.Count; i++)
                {
                    if (waveid == info.warFirstKillInfoList[i].waveId)
                    {
                        return info.warFirstKillInfoList[i];
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取剩余关卡次数
    /// </summary>
    /// <param name="waveTmpl"></param>
    /// <param name="defaultValue">未记录默认值，小于0表示取关卡重置值（总值）</param>
    public static int GetWaveRemainTimes(BattleNormalSetVO waveTmpl, int defaultValue)
    {
        // Normal waves up to roleWarBean.maxWave give rePlayTimes minus times played, e.g. 3 - 1 =
        // 2; such a wave whose level is not cached gives 0.
        int total = waveTmpl.rePlayTimes;
        int remain = 0;
        int waveID = waveTmpl.waveID;
        if (EnumCollection.IsNormal(waveTmpl))
        {
            if (waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWave)
            {
                WaveInfo waveState = BattleFieldDataCenter.GetWaveStateInfo(waveTmpl.levelID, waveID);
                if (waveState != null)
                {
                    remain = total - waveState.num;
                }
            }
            else
            {
                // Waves beyond maxWave use the caller's default, or the full rePlayTimes when the
                // default is negative.
                remain = defaultValue < 0 ? total : defaultValue;
            }
        }
        else if (EnumCollection.IsElite(waveTmpl))
        {
            // Elite and nightmare counts are shared by all their waves: the constant allowance
            // plus bought minus used, e.g. 5 + 2 - 4 = 3; a template of none of the three types
            // returns 0.
            total = StaticDataCenter.GetConstVO().eliteBattle;
            remain = total + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        }

        else if(EnumCollection.IsNightmare(waveTmpl))
        {
            total = StaticDataCenter.GetConstVO().hardBattle;
            remain = total + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        }
        return remain;
    }

    #endregion

    /// <summary>
    /// Level ids requested through IsExistLevelInfo whose SetBattleFieldLevelInfo reply has not
    /// arrived yet.
    /// </summary>
    static List<int> requiringLevelList = new List<int>(8);
}
