/*
 * Keeps the client's arena state in static fields. This covers rank and arena level, the failure
 * cooldown, worshipped ranks, the cached defensive formation, and a list of arena entries kept in
 * ascending rank order. Server replies arrive through OnArenaDataReceived and
 * OnMyFormationDataReceived; they merge entries into the sorted list, build or refresh the
 * player's own entry from role data, and then refresh the arena panel if one exists. Challenge
 * requests are checked locally for cooldown, energy and a non-empty formation before any message
 * is sent. RemoveAllDatas clears the formation, the entry list and most counters, so the next
 * request rebuilds them.
 */
using System;
using System.Collections.Generic;
using FengBao_StaticData;

public class ArenaDataCenter
{
	public const int RefreshCDTime = 5000;

	public static int pvpEnemyImage;

    private static GC_Show_RoleHero_Msg othersInfo;
    /// <summary>
    /// Entries in ascending rank order, maintained by AddArenaInfo; null until the first arena
    /// reply and again after RemoveAllDatas.
    /// </summary>
    public static List<ArenaInfo> arenaInfoList;
    public static int arenaLv = 0;
    public static int arenaRank = 0;
    public static int isNewEnter = 0;
    /// <summary>
    /// Remaining failure cooldown in milliseconds, counted from loseCdTimeRecevieTime;
    /// IsFailureCDing reads both.
    /// </summary>
    public static long loseCdTime = 0;
    /// <summary>
    /// Local file time, in 100-nanosecond ticks, stamped when loseCdTime arrived.
    /// </summary>
    public static long loseCdTimeRecevieTime = 0;
    public static long refreshCdTime = 0;
    public static long lastRefreshPlayerTime = 0;
    /// <summary>
    /// Holds ranks, which HasWarshiped and IsAllWarship read.
    /// </summary>
    public static List<int> warshipList = new List<int>();//膜拜的人

    public static GC_Arena_History_Msg breakRecordAward = null;
    /// <summary>
    /// Places climbed in the last arena reply; only written when the rank improves, and not cleared
    /// by later replies.
    /// </summary>
    public static int rankUp = 0;

    /// <summary>
    /// Null means the formation has not been fetched, and RequestArenaEmbattle only asks the server
    /// while it is null.
    /// </summary>
    private static List<ArenaEmbattleInfo> myFormation = null;
    private static ArenaInfo myArenaInfo = null;

    /// <summary>
    /// Set by OnMyFormationUpdated once a formation and an own entry exist, even when no hero could
    /// be picked.
    /// </summary>
    public static bool hasInitMyArenaHeroList = false;

    public static void RemoveAllDatas()
    {
        hasInitMyArenaHeroList = false;

        arenaLv = 0;
        arenaRank = 0;
        isNewEnter = 0;
        loseCdTime = 0;
        loseCdTimeRecevieTime = 0;
        refreshCdTime = 0;
        lastRefreshPlayerTime = 0;
        breakRecordAward = null;
        rankUp = 0;

        if (myFormation != null)
        {
            myFormation.Clear();
            myFormation = null;
        }
        othersInfo = null;
        if (arenaInfoList != null)
        {
            arenaInfoList.Clear();
            arenaInfoList = null;
        }
        myArenaInfo = null;
    }

    public static bool HasArenaInfo()
    {
        return myArenaInfo != null;
    }

    /// <summary>
    /// Skips the request whenever a formation is cached, including an empty list created by
    /// GetMyFormation.
    /// </summary>
    public static void RequestArenaEmbattle(bool wait = true)
    {
        if (myFormation == null)
        {
            ArenaCGMessage.CG_Show_Arena_Embattle(wait);
        }
    }

    public static void OnMyFormationDataReceived(GC_Arena_Embattle_Hero_Msg msg)
    {
        myFormation = msg.arenaEmbattleList;
        // With no hero data loaded, formation hero keys cannot be resolved, so only the formation
        // is stored and the update is left for a later OnMyFormationUpdated call.
        if (HeroDataCenter.GetHeroData().Count == 0) {
            return;	
		}
		OnMyFormationUpdated();
        
    }

    /// <summary>
    /// Ensures the own entry exists, then writes the strongest formation hero into slot 0 of its
    /// hero list. maxPower starts at 0 and the comparison is strict, so zero-power heroes are
    /// ignored and ties keep the earlier hero; for example powers 800, 1200, 1200 pick the second.
    /// </summary>
    public static void OnMyFormationUpdated()
    {
        if (myFormation == null)
        {
            return;
        }

        if (myArenaInfo == null)
        {
            CreateMyArenaInfo();
        }
        else
        {
            UpdateMyArenaInfo(false);
        }
        hasInitMyArenaHeroList = true;
        HeroData maxPowerHeroData = null;
        long maxPower = 0;
        for (int i = 0; i < myFormation.Count; i++)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(myFormation[i].heroKey);
            if (heroData != null && heroData.heroServerData.fightPower > maxPower)
            {
                maxPower = heroData.heroServerData.fightPower;
                maxPowerHeroData = heroData;
            }
        }
        if (maxPowerHeroData == null)
        {
            UnityEngine.Debug.LogError("No hero in formation");
            return;
        }
        // Reuses slot 0 when present, so repeated updates overwrite it instead of appending.
        ArenaHeroInfo arenaHeroInfo = null;
        if (myArenaInfo.arenaHeroList.Count == 0)
        {
            arenaHeroInfo = new ArenaHeroInfo();
            myArenaInfo.arenaHeroList.Add(arenaHeroInfo);
        }
        else
        {
            arenaHeroInfo = myArenaInfo.arenaHeroList[0];
        }
        arenaHeroInfo.key = maxPowerHeroData.heroServerData.key;
        arenaHeroInfo.heroId = (int)maxPowerHeroData.heroServerData.heroId;
        arenaHeroInfo.lv = (int)maxPowerHeroData.heroServerData.lv;
        arenaHeroInfo.traitLv = (int)maxPowerHeroData.heroServerData.traitLv;
        arenaHeroInfo.fightPower = maxPowerHeroData.heroServerData.fightPower;
        if (ArenaPanel.instance != null)
        {
            ArenaPanel.instance.SetPlayerList();
        }

		RedPointManager.GetInstance ().FormationHeroCouldUpGrade();
		RedPointManager.GetInstance ().FormationHeroCouldAdvance ();
		RedPointManager.GetInstance ().FormationCouldSendHero ();
    }

    /// <summary>
    /// Returns early if the entry exists; rank and fightPower stay at their defaults here and are
    /// filled in by OnArenaDataReceived.
    /// </summary>
    public static void CreateMyArenaInfo()
    {
        if (myArenaInfo != null)
        {
            return;
        }
        myArenaInfo = new ArenaInfo();
        RoleInfoBean roleInfo = RoleDataCenter.roleInfoData.roleInfoBean;
        myArenaInfo.roleKey = roleInfo.roleKey;
        myArenaInfo.name = roleInfo.name;
        myArenaInfo.image = roleInfo.image;
        myArenaInfo.lv = roleInfo.lv;
        myArenaInfo.vipLevel = roleInfo.vipLv;
        myArenaInfo.godBeast = GodBeastDataCenter.beastData;
        myArenaInfo.arenaHeroList = new List<ArenaHeroInfo>();
    }

    /// <summary>
    /// Copies profile fields from role data but leaves rank alone, which only OnArenaDataReceived
    /// changes; the panel list is redrawn only when updatePlayerList is true.
    /// </summary>
    public static void UpdateMyArenaInfo(bool updatePlayerList = false)
    {
        if (myArenaInfo == null)
        {
            return;
        }
        RoleInfoBean roleInfo = RoleDataCenter.roleInfoData.roleInfoBean;
        myArenaInfo.name = roleInfo.name;
        myArenaInfo.image = roleInfo.image;
        myArenaInfo.lv = roleInfo.lv;
        myArenaInfo.vipLevel = roleInfo.vipLv;
        myArenaInfo.godBeast = GodBeastDataCenter.beastData;
        myArenaInfo.fightPower = roleInfo.fightpower;
        if (ArenaPanel.instance != null && updatePlayerList)
        {
            ArenaPanel.instance.SetPlayerList();
        }
    }

    public static int GetMyRank()
    {
        if (myArenaInfo == null)
        {
            return 0;
        }
        return myArenaInfo.rank;
    }

    /// <summary>
    /// Sends the formation request first, if one is still needed, then the arena list request.
    /// </summary>
    public static void RequestArenaList(bool wait = true)
    {
        RequestArenaEmbattle(wait);
        ArenaCGMessage.CG_Show_Arena(0, wait);
    }

    public static void OnArenaDataReceived(GC_Show_Arena_Msg msg)
    {
        arenaLv = msg.arenaLv;
        arenaRank = msg.rank;
        isNewEnter = msg.isNewEnter;
        loseCdTime = msg.loseCdTime;
        // Stamps receipt time so IsFailureCDing can count loseCdTime down locally.
        loseCdTimeRecevieTime = DateTime.Now.ToFileTime();
        warshipList = msg.isWorship;

        // Other players are merged first; the own entry is built or refreshed afterwards and then
        // placed by rank.
        UpdatePlayerList(msg.arenaInfoList);
        
        // 更新自己的信息
        if (myArenaInfo == null)
        {
            CreateMyArenaInfo();
        }
        else
        {
            UpdateMyArenaInfo(false);
        }
        myArenaInfo.fightPower = RoleDataCenter.roleInfoData.roleInfoBean.fightpower;
        // A previous rank of 0 means there was no earlier rank, so no climb is recorded; for
        // example rank 10 becoming 7 gives rankUp 3. The own entry is removed and reinserted so
        // the list stays sorted.
        if (myArenaInfo.rank != msg.rank)
        {
            if (myArenaInfo.rank > msg.rank && myArenaInfo.rank != 0)
            {
                rankUp = myArenaInfo.rank - msg.rank;
            }
            myArenaInfo.rank = msg.rank;
            arenaInfoList.Remove(myArenaInfo);
            AddArenaInfo(myArenaInfo);
        }

        // A pending open request opens the panel first; otherwise an already open panel refreshes
        // its data, list and rank-up display.
        if (ArenaPanel.isOpenningPanel)
        {
            ArenaPanel.isOpenningPanel = false;
            UIPanelManagerLocal.instance.OpenPanel("City/ArenaPanel");
            ArenaPanel.instance.SetPlayerList();
        }
        else if (ArenaPanel.instance != null)
        {
            ArenaPanel.instance.SetData();
            ArenaPanel.instance.SetPlayerList();
            ArenaPanel.instance.ShowRankUp();
        }
    }

    /// <summary>
    /// With no list yet, every received entry is inserted in rank order. Otherwise each entry is
    /// updated or added, then any entry absent from the new list is dropped, except the player's
    /// own.
    /// </summary>
    public static void UpdatePlayerList(List<ArenaInfo> newInfoList)
    {
        if (arenaInfoList == null)
        {
            arenaInfoList = new List<ArenaInfo>();
            foreach (ArenaInfo newInfo in newInfoList)
            {
                AddArenaInfo(newInfo);
            }
        }
        else
        {
            foreach (ArenaInfo newInfo in newInfoList)
            {
                if (!UpdateArenaInfo(newInfo))
                {
                    AddArenaInfo(newInfo);
                }
            }

            bool found = false;
            // i only advances when an entry is kept, because RemoveAt shifts the next entry into
            // index i.
            for (int i = 0; i < arenaInfoList.Count; )
            {
                found = false;
                ArenaInfo info = arenaInfoList[i];
                // The own entry is always kept, even when the server list leaves it out.
                if (info.roleKey == myArenaInfo.roleKey)
                {
                    found = true;
                }
                else
                {
                    foreach (ArenaInfo newInfo in newInfoList)
                    {
                        if (info.roleKey == newInfo.roleKey)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    i++;
                }
                else
                {
                    arenaInfoList.RemoveAt(i);
                }
            }
        }
    }

    /// <summary>
    /// Matches by roleKey and copies profile fields; an empty hero list in the update keeps the
    /// existing one. A rank change removes and reinserts the entry to keep the order, and the
    /// method returns at once, so the enumeration never continues over the changed list. False
    /// tells the caller to add the entry.
    /// </summary>
    public static bool UpdateArenaInfo(ArenaInfo newInfo)
    {
        foreach (ArenaInfo info in arenaInfoList)
        {
            if (info.roleKey == newInfo.roleKey)
            {
                info.name = newInfo.name;
                info.image = newInfo.image;
                info.lv = newInfo.lv;
                info.fightPower = newInfo.fightPower;
                if (newInfo.arenaHeroList.Count > 0)
                {
                    info.arenaHeroList = newInfo.arenaHeroList;
                }
                if (info.rank != newInfo.rank)
                {
                    info.rank = newInfo.rank;
                    arenaInfoList.Remove(info);
                    AddArenaInfo(info);
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Inserts before the first entry with a strictly greater rank, keeping ascending order with
    /// equal ranks after existing ones; for example ranks 1, 3, 5 plus a new 3 become 1, 3, 3, 5.
    /// The entry is appended when no rank is greater.
    /// </summary>
    public static void AddArenaInfo(ArenaInfo newInfo)
    {
        for (int index = 0; index < arenaInfoList.Count; index++)
        {
            ArenaInfo infoToInsertBefore = arenaInfoList[index];
            if (newInfo.rank < infoToInsertBefore.rank)
            {
                arenaInfoList.Insert(index, newInfo);
                return;
            }
        }
        arenaInfoList.Add(newInfo);
    }

    public static void OnRecordBroken(GC_Arena_History_Msg msg)
    {
        breakRecordAward = msg;
    }

    /// <summary>
    /// Checks run in order: cooldown, self-target, energy against the configured cost, then
    /// formation. The first failure shows feedback and nothing is sent.
    /// </summary>
    public static void Challenge(long roleKey)
    {
        if (IsFailureCDing())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_ChallengeCding"), true, "ffffff");
            return;
        }
        if (roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            UIPopTipsManager.PopText("Cannot challenge yourself!", true, "ffffff");
            return;
        }

        if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 6);
            return;
        }
        if (!HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
            return;
        }
        ArenaCGMessage.CG_Challenge_Arena(roleKey, true);
    }

    /// <summary>
    /// Gated by the cooldown, energy and formation checks before the sweep request is sent.
    /// </summary>
    public static void ChallengeFiveTimes(long roleKey)
    {
        if (IsFailureCDing())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Arena_ChallengeCding"), true, "ffffff");
            return;
        }
        if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/StrengthEnergyBuyPanel", 6);
            return;
        }
        if (!HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
            return;
        }
        ArenaCGMessage.CG_Challenge_Arena_Sweep(roleKey, true);
    }

    public static ArenaInfo GetOthersArenaInfo()
    {
        UnityEngine.Debug.Log("GetOthersArenaInfo should not use anymore");
        if (othersInfo == null)
        {
            return null;
        }
        return othersInfo.arenaInfo;
    }

    /// <summary>
    /// Returns the first template whose band contains the rank (rankedCap ≤ rank ≤ rankedBottom)
    /// for the current arenaLv; for example rank 15 matches a band from 11 to 20.
    /// </summary>
    public static ArenaRewardTemplateVO GetArenaAwardTemplateByRank(int rank)
    {
        // 2014-10-15 ArenaRewardTemplateVO信息都是数组的形式，然后循环并判断rank，不符合都是null
        foreach (ArenaRewardTemplateVO templateVO in ArenaRewardTemplateVODataCenter.instance.array)
        {
            if (templateVO.rankedCap <= rank && rank <= templateVO.rankedBottom && arenaLv == templateVO.arenaLv)
            {
                return templateVO;
            }
        }
        return null;
    }

    /// <summary>
    /// Creates an empty list lazily, which also stops RequestArenaEmbattle from asking the server
    /// afterwards.
    /// </summary>
    public static List<ArenaEmbattleInfo> GetMyFormation()
    {
        if (myFormation == null)
        {
            myFormation = new List<ArenaEmbattleInfo>();
        }
        return myFormation;
    }

    public static bool HasHeroInFormation()
    {
        if (myFormation == null)
        {
            return false;
        }
        return myFormation.Count > 0;
    }

    /// <summary>
    /// Returns the matching formation entry rather than a bool; null when the hero is absent or no
    /// formation is cached.
    /// </summary>
    public static ArenaEmbattleInfo IsHeroInFormation(long heroKey)
    {
        if (myFormation == null)
        {
            return null;
        }
        foreach (ArenaEmbattleInfo info in myFormation)
        {
            if (info.heroKey == heroKey)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// True if any owned hero in heroID's reincarnation list sits in the formation, matched by
    /// server hero key.
    /// </summary>
    public static bool IsHeroInPvp_Reincarnation(int heroID)
    {
        if (myFormation == null)
        {
            return false;
        }
        List<int> heroIDList = HeroDataCenter.GetReincarnationList(heroID);
        if (heroIDList == null)
        {
            return false;
        }
        for (int i = 0; i < heroIDList.Count; ++i)
        {
            HeroData tempHeroData = HeroDataCenter.GetHeroDataByHeroId(heroIDList[i]);
            if (tempHeroData != null)
            {
                foreach (ArenaEmbattleInfo info in myFormation)
                {
                    if (info.heroKey == tempHeroData.heroServerData.key)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Checks the role's PvP hero list, not the cached arena formation.
    /// </summary>
    public static bool IsOnPvPFormation(HeroData heroData)
    {
        foreach (RoleHeroBean bean in RoleDataCenter.pvpRoleHeroList)
        {
            if (heroData.heroServerData.key == bean.heroKey)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// File-time ticks are 100 ns, so dividing by 10000 gives elapsed milliseconds; for example
    /// loseCdTime 5000 with 2000 ms elapsed leaves 3000, so the cooldown is still running.
    /// </summary>
    public static bool IsFailureCDing()
    {
        long currtime = (DateTime.Now.ToFileTime() - loseCdTimeRecevieTime)/10000;
        return (loseCdTime-currtime) > 0;
    }

    /// <summary>
    /// Counts entries only, so this is true at exactly 10 worshipped ranks.
    /// </summary>
    public static bool IsAllWarship() {
        return warshipList.Count == 10;
    }

    public static bool HasWarshiped(int rank) {
        for (int i = 0; i < warshipList.Count; i++) {
            if (rank == warshipList[i])
                return true;
        }
        return false;
    }
}
