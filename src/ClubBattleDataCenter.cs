/*
 * Holds the client-side state of the club castle battle in static fields and keeps it in step with
 * server messages. The Request methods send club battle requests tagged with the current club id.
 * The Receive methods store each reply and then notify listeners through
 * DynamicDataCenter.ReceiveData with a data type. Helper heroes are kept in two views that must
 * agree: heroHelpInfoDict maps a role key to its record, and castleHeroDict holds per-castle lists
 * sorted by fight power, built lazily from that dictionary. Castle records sit in a four-slot
 * array that ReceiveEnterBattle fills, and lookups of the player's own castle go through
 * GetCastleInfo(myCastleId).
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubBattleDataCenter : MonoBehaviour
{
    //Club Battle Status
    public const int CLUB_BATTLE_STATUS_INIT = 0;
    /// <summary>
    /// Preparing and fighting phases; GetCastleHeroList and RequestEnterCastle branch on whether
    /// the status equals the fighting value.
    /// </summary>
    public const int CLUB_BATTLE_STATUS_PREPARE = 1;
    public const int CLUB_BATTLE_STATUS_FIGHTING = 2;
    //HeroXYInfo type
    public const int CLUB_BATTLE_TYPE_PVE = 1;
    public const int CLUB_BATTLE_TYPE_PVP = 2;
    //IsComplete type
    public const int BATTLE_NOTPASSED = 0;
    /// <summary>
    /// Compared with ClubHeroHelpInfo.isComplete and ClubHeroHelpChangeInfo.isComplete to set
    /// isMyBattlePassed and to count passed heroes.
    /// </summary>
    public const int BATTLE_PASSED = 1;

    /// <summary>
    /// Starts at INIT, and ReceiveBattleStatus uses that value to recognise the first status
    /// message, which it stores without notifying.
    /// </summary>
    public static int clubBattleStatus = 0;
    public static int openLevel = 0;   //开放关数
    public static int fightLevel = 0;  //战斗关数
    public static int selectLevel = 0; //选择关数
    /// <summary>
    /// Counts the castles placed into clubCastleInfos by the last ReceiveEnterBattle, so
    /// out-of-range ids are not counted.
    /// </summary>
    public static int castleCount = 0;
    public static GC_Club_Battle_FirstKill_Msg firstKillMsg;

    //myData
    public static int myCastleId = 0;
    /// <summary>
    /// Holds only the player's own count from ReceiveBattleMyInspire; other heroes' counts are
    /// stored on their ClubHeroHelpInfo.
    /// </summary>
    public static int myInspireCount = 0;
    public static bool isMyBattlePassed = false;

    /// <summary>
    /// Slot i holds the castle whose id modulo 10 equals i+1, for example id 13 goes in slot 2, and
    /// empty slots stay null.
    /// </summary>
    public static ClubCastleInfo[] clubCastleInfos = new ClubCastleInfo[4]; //1~4
    public static Dictionary<long, ClubHeroHelpInfo> heroHelpInfoDict = new Dictionary<long, ClubHeroHelpInfo>(); //rolekey-clubheroInfo
    /// <summary>
    /// A castle's list exists only after GetCastleHeroList or AddToCastle creates it, and
    /// ChangeCastle adds a hero only to lists that already exist.
    /// </summary>
    public static Dictionary<int, List<ClubHeroHelpInfo>> castleHeroDict = new Dictionary<int, List<ClubHeroHelpInfo>>(); //castleid-list<clubheroInfo>
    public static List<ClubBattleRankInfo> clubBattleRankInfoList = new List<ClubBattleRankInfo>(); //战盟密室排行数据
    // 选择关卡界面
    public static UIClubBattleSelectedPanel selectedLvPanel = null;
    // 战斗赛程中，且已经战斗过时，存储战斗结算数据
    public static GC_War_End_Msg warEndMsg = null;
    /// <summary>
    /// Clears castle, rank and helper-hero state and returns the status to INIT, so the next status
    /// message is again taken without a notification.
    /// </summary>
    static public void RemoveAllData()
    {
        castleCount = 0;
        for (int i = 0; i < 4; i++)
        {
            clubCastleInfos[i] = null;
        }
        clubBattleRankInfoList.Clear();

        selectedLvPanel = null;
        clubBattleStatus = CLUB_BATTLE_STATUS_INIT;

        ClearHelpHero();
    }
    static private void ClearHelpHero()
    {
        // A negative id means the player has no hero placed, which IsMyHeroHelped and AddToCastle
        // both rely on.
        myCastleId = -1;
        myInspireCount = 0;
        isMyBattlePassed = false;
        heroHelpInfoDict.Clear();
        castleHeroDict.Clear();
    }

    static public bool IsFighting()
    {
        return clubBattleStatus == CLUB_BATTLE_STATUS_FIGHTING;
    }

    static public bool IsMyHeroHelped()
    {
        return myCastleId >= 0;
    }

    /// <summary>
    /// Returns "Error" for an unknown role key or a null entry rather than throwing.
    /// </summary>
    static public string GetHeroRoleName(long roleKey)
    {
        if (!heroHelpInfoDict.ContainsKey(roleKey) || heroHelpInfoDict[roleKey]==null)
        {
            return "Error";
        }
        return heroHelpInfoDict[roleKey].roleName;
    }
    /// <summary>
    /// Indexes the dictionary directly, so an unknown role key throws KeyNotFoundException.
    /// </summary>
    static public ClubHeroHelpInfo GetHeroInfo(long roleKey)
    {
        return heroHelpInfoDict[roleKey];
    }

    /// <summary>
    /// Returns the existing record when the key is known; otherwise adds a placeholder whose castle
    /// id of -1 keeps AddToCastle from listing it until a real castle is set.
    /// </summary>
    static public ClubHeroHelpInfo CreateHeroHelpInfo(long roleKey)
    {
        if (heroHelpInfoDict.ContainsKey(roleKey))
        {
            return heroHelpInfoDict[roleKey];
        }
        ClubHeroHelpInfo heroInfo = new ClubHeroHelpInfo();
        heroInfo.rolekey = roleKey;
        heroInfo.castleId = -1;
        heroHelpInfoDict.Add(heroInfo.rolekey, heroInfo);
        return heroInfo;
    }

    /// <summary>
    /// Replaces the contents of the player's castle PvP list in place, so references already handed
    /// out by GetPvpHerosInList see the new entries; nothing is stored when the castle is not
    /// found.
    /// </summary>
    static public void SavePvpHerosInList(List<HeroXYInfo> newList)
    {
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if (info == null)
        {
            return;
        }
        info.heroXYInfoPvpList.Clear();
        info.heroXYInfoPvpList.AddRange(newList);
    }
    /// <summary>
    /// Returns the castle's own list object, not a copy, or null when myCastleId matches no castle.
    /// </summary>
    static public List<HeroXYInfo> GetPvpHerosInList()
    {
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if (info == null)
        {
            return null;
        }
        return info.heroXYInfoPvpList;
    }
    /// <summary>
    /// Copies the given heroes one by one into the castle's PvE list after clearing it; the call
    /// does nothing when the player's castle is not found.
    /// </summary>
    static public void SetMyCastlePveHero(List<HeroXYInfo> infoList)
    {
        ClubCastleInfo castleInfo = GetCastleInfo(myCastleId);
        if (castleInfo != null)
        {
            castleInfo.heroXYInfoPveList.Clear();
            foreach (HeroXYInfo info in infoList)
            {
                castleInfo.heroXYInfoPveList.Add(info);
            }
        }
    }

    /// <summary>
    /// A castle id of -1 means the player's own castle. The first request for a castle creates an
    /// empty list and then fills it with every known hero in that castle through AddToCastle, which
    /// keeps fight-power order; later requests return the cached list.
    /// </summary>
    static public List<ClubHeroHelpInfo> GetCastleHeroList(int castleId = -1)
    {
        if (castleId == -1)
        {
            castleId = myCastleId;
        }
        if (!castleHeroDict.ContainsKey(castleId))
        {
            castleHeroDict.Add(castleId, new List<ClubHeroHelpInfo>());
            foreach (ClubHeroHelpInfo heroinfo in heroHelpInfoDict.Values)
            {
                if (heroinfo.castleId == castleId)
                {
                    AddToCastle(heroinfo);
                }
            }
        }
        return castleHeroDict[castleId];
    }
    static public int GetHeroHelpNumber(int castleId)
    {
        return GetCastleHeroList(castleId).Count;
    }
    /// <summary>
    /// Counts entries whose isComplete is 1, i.e. BATTLE_PASSED. It indexes castleHeroDict
    /// directly, so the castle's list must already exist, for example through GetCastleHeroList.
    /// </summary>
    static public int GetHeroPassNumber(int castleId)
    {
        int num = 0;
        foreach (ClubHeroHelpInfo heroInfo in castleHeroDict[castleId])
        {
            if (heroInfo.isComplete == 1) 
            { 
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// newInfo must already carry its new castle id. The hero is removed from the old castle's list
    /// by role key and added to the new one only if that list has been built; otherwise
    /// GetCastleHeroList picks the hero up from heroHelpInfoDict when it builds the list.
    /// </summary>
    static public void ChangeCastle(ClubHeroHelpInfo newInfo, int oldCastleId)
    {
        if (newInfo.castleId == oldCastleId)
        {
            return;
        }
        RemoveFromCastle(newInfo.rolekey, oldCastleId);
        if (castleHeroDict.ContainsKey(newInfo.castleId))
        {
            AddToCastle(newInfo);
        }
    }
    /// <summary>
    /// Matches by role key, so it also removes an older object for the same hero. The break after
    /// Remove leaves the foreach before its enumerator sees the changed list, which would otherwise
    /// throw.
    /// </summary>
    static public void RemoveFromCastle(long roleKey,int castleId)
    {
        if (castleHeroDict.ContainsKey(castleId))
        {
            List<ClubHeroHelpInfo> list = castleHeroDict[castleId];
            foreach (ClubHeroHelpInfo heroInfo in list)
            {
                if (heroInfo.rolekey == roleKey)
                {
                    list.Remove(heroInfo);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Heroes with a negative castle id are not placed in any list.
    /// </summary>
    static public void AddToCastle(ClubHeroHelpInfo newInfo)
    {
        if (newInfo.castleId<0)
        {
            return;
        }
        if (!castleHeroDict.ContainsKey(newInfo.castleId))
        {
            List<ClubHeroHelpInfo> tmpList = new List<ClubHeroHelpInfo>();
            castleHeroDict.Add(newInfo.castleId, tmpList);
        }
        List<ClubHeroHelpInfo> heroList = castleHeroDict[newInfo.castleId];
        if (heroList==null)
        {
            heroList = new List<ClubHeroHelpInfo>();
        }
        // Keeps the list in descending fight power: the hero goes before the first entry with
        // lower power, after any equal ones. Example: powers 900, 500, 500 and a new 500 give 900,
        // 500, 500, 500, with the new hero last.
        for(int i=0;i< heroList.Count;i++)
        {
            if (newInfo.heroDetailed.fightPower>heroList[i].heroDetailed.fightPower)
            {
                heroList.Insert(i, newInfo);
                return;
            }
        }
        heroList.Add(newInfo);
    }

    /// <summary>
    /// Turns the castle id into a slot, id modulo 10 minus 1, and steps around the four slots,
    /// backwards when revert is set, adding 3 modulo 4. Example: id 12 is slot 1; forward it tries
    /// slots 2, 3, 0, backward 0, 3, 2. The first filled slot's id is returned, or the given id if
    /// the other three are empty.
    /// </summary>
    static public int GetNextCastle(int castleId, bool revert=false)
    {
        int index = castleId % 10 - 1;
        for (int i = 0; i < 3; i++)
        {
            if (revert)
            {
                index = (index+3) % 4;
            }
            else
            {
                index = (index+1) % 4;
            }
            if (clubCastleInfos[index] != null)
            {
                return clubCastleInfos[index].castleId;
            }
        }
        return castleId;
    }

    static public ClubCastleInfo GetMyCastleInfo()
    {
        return GetCastleInfo(myCastleId);
    }

    /// <summary>
    /// Scans all four slots by full castle id; on a miss it logs an error and returns null, which
    /// happens whenever myCastleId is -1.
    /// </summary>
    static public ClubCastleInfo GetCastleInfo(int castleId)
    {
        for (int i = 0; i < 4; i++)
        {
            if (clubCastleInfos[i] != null && clubCastleInfos[i].castleId == castleId)
            {
                return clubCastleInfos[i];
            }
        }
        Debug.LogError("GetCastleInfo not find CastleID=" + castleId);
        return null;
    }

    #region ClientSend
    /// <summary>
    /// Keeps the panel in selectedLvPanel and shows the level's awards only when the panel
    /// controller is found.
    /// </summary>
    static public void ShowOneLevelReward(int levelID)
    {
        selectedLvPanel = UIPanelManagerLocal.instance.GetPanelCtrl<UIClubBattleSelectedPanel>("Club/ClubFBSelectedLevelPanel");
        if (null != selectedLvPanel)
        {
            selectedLvPanel.ShowLevelAwards(levelID);
        }
    }

    static public void RequestChallenge(int type)
    {
        ClubBattleCGMessage.CG_Club_Battle_Challenge(ClubDataCenter.clubInfo.id, myCastleId, type, true);
    }

    static public void RequestBattleStatus()
    {
        ClubBattleCGMessage.CG_Club_Battle_Status(ClubDataCenter.clubInfo.id, true);
    }
    static public void RequestEnterBattle()
    {
        ClubBattleCGMessage.CG_Club_Enter_Battle(ClubDataCenter.clubInfo.id, true);
    }
    /// <summary>
    /// While fighting, this asks for the inspire data of the chosen castle; in any other status it
    /// asks for the club's helper-hero list and does not send the castle id.
    /// </summary>
    static public void RequestEnterCastle(int castleId)
    {
        if (clubBattleStatus==CLUB_BATTLE_STATUS_FIGHTING)
        {
            ClubBattleCGMessage.CG_Club_Battle_Show_Inspire(ClubDataCenter.clubInfo.id, castleId, true);
        }
        else
        {
            
            ClubBattleCGMessage.CG_Club_Battle_Show_Help_Hero(ClubDataCenter.clubInfo.id, false);
        }
    }
    static public void RequestHeroInfo(long roleKey)
    {
        ClubBattleCGMessage.CG_Club_Get_Help_Hero(ClubDataCenter.clubInfo.id, roleKey, true);
    }

    #endregion

    #region ServerReceive
    /// <summary>
    /// Clears every slot before filling so castles missing from the message do not linger. The slot
    /// comes from the id modulo 10 minus 1, e.g. id 24 goes to slot 3; an id such as 15 or 20 falls
    /// outside 0–3 and is logged and skipped.
    /// </summary>
    static public void ReceiveEnterBattle(GC_Club_Enter_Battle_Msg msg)
    {
        castleCount = 0;
        for (int i = 0; i < 4; i++)
        {
            clubCastleInfos[i] = null;
        }
        foreach (ClubCastleInfo cc in msg.clubCastleInfoList)
        {
            int castleId = cc.castleId % 10;
            castleId--;
            if (castleId < 0 || castleId >= 4)
            {
                Debug.LogError("ReceiveEnterBattle Get Wrong CastleID=" + cc.castleId);
                continue;
            }
            clubCastleInfos[castleId] = cc;
            castleCount++;
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_ENTER);
    }

    static public void ReceivePvpRank(GC_Club_Pvp_Rank_Msg msg)
    {
        // Rankings for another club are dropped with an error and no notification.
        if (msg.clubId != ClubDataCenter.clubInfo.id)
        {
            Debug.LogError("ReceivePvpRank ClubID=" + msg.clubId + " != " + ClubDataCenter.clubInfo.id);
            return;
        }
        ClubCastleInfo castleInfo = GetCastleInfo(msg.castleId);
        if (castleInfo!=null)
        {
            castleInfo.clubBattleRPvpRankInfoList = msg.clubBattleRPvpRankInfoList;
        }
        // Listeners are notified with the castle id even when that castle is not in the local
        // table.
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_PVP_RANK, msg.castleId);
    }

    static public void ReceiveBuyChallenge(GC_Club_BuyChallenge_Info_Msg msg)
    {
        ClubCastleInfo castleInfo = GetCastleInfo(msg.castleId);
        if (castleInfo != null)
        {
            castleInfo.challenge = msg.challenge;
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_BUY_CHALLENGE, msg.challenge);
    }

    static public void ReceiveLevelInfo(GC_Club_Level_Info_Msg msg)
    {
        openLevel = msg.openLevel;
        // The server's activeLevel is stored as fightLevel; only the open and selected levels go
        // with the notification.
        fightLevel = msg.activeLevel;
        selectLevel = msg.selectLevel;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_SEL_LEVEL, openLevel, selectLevel);
    }

    static public void ReceiveBattleMyInspire(GC_Club_Battle_Inspire_Msg msg)
    {
        myInspireCount = msg.clubHeroInspireInfo.inspireCount;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_MY_INSPIRE, msg);
    }

    static public void ReceiveBattleInspire(GC_Club_Battle_InspireList_Msg msg)
    {
        // Known heroes get their inspire count updated in place. Unknown ones get a placeholder
        // record holding the count, and their full details are requested; the reply arrives
        // through ReceiveHeroInfo.
        foreach (ClubHeroInspireInfo inspireInfo in msg.clubHeroInspireInfoList)
        {
            if (heroHelpInfoDict.ContainsKey(inspireInfo.rolekey))
            {
                heroHelpInfoDict[inspireInfo.rolekey].insprieCount = inspireInfo.inspireCount;
                continue;
            }
            ClubHeroHelpInfo newInspireInfo= CreateHeroHelpInfo(inspireInfo.rolekey);
            newInspireInfo.insprieCount = inspireInfo.inspireCount;
            RequestHeroInfo(inspireInfo.rolekey);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_ALL_INSPIRE);
    }
    static public void ReceiveAllHeroInfo(GC_Club_HeroHelpList_Show_Msg msg)
    {
        // Drops all helper-hero state, including the player's castle id, before rebuilding from
        // the full list, so heroes absent from the message disappear.
        ClearHelpHero();
        foreach (ClubHeroHelpInfo info in msg.clubHeroHelpInfoList)
        {
            ReceiveHeroInfo(info);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }
    static public void ReceiveMyHeroInfo(ClubHeroHelpInfo info)
    {
        ReceiveHeroInfo(info);
        // The current player's own record raises the MY_HERO notification; any other hero raises a
        // general hero update.
        if (info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_MY_HERO, true);
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
        }
    }

    static public void ReceiveHeroInfo(ClubHeroHelpInfo info)
    {
        // Tracks the current player's castle and pass state from their own record before the
        // record is stored.
        if (info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            myCastleId = info.castleId;
            isMyBattlePassed = (info.isComplete == BATTLE_PASSED);
        }

        if (heroHelpInfoDict.ContainsKey(info.rolekey))
        {
            // The stored object leaves its castle list and the new one joins as if from no castle,
            // so the list holds the new object even when the castle has not changed.
            RemoveFromCastle(info.rolekey, heroHelpInfoDict[info.rolekey].castleId);
            ChangeCastle(info, -1);
            heroHelpInfoDict[info.rolekey] = info;
        }
        else
        {
            // A new hero is listed under its castle first; with a negative castle id it is only
            // stored in the dictionary.
            AddToCastle(info);
            heroHelpInfoDict.Add(info.rolekey, info);
        }
    }

    static public void ReceiveHeroUpdate(GC_Club_Help_Hero_Update_Msg msg)
    {
        foreach (ClubHeroHelpChangeInfo changeInfo in msg.clubHeroHelpChangeList)
        {
            // The player's own castle and pass state follow the change even if no record for them
            // is stored locally.
            if (changeInfo.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                myCastleId = changeInfo.castleId;
                isMyBattlePassed = (changeInfo.isComplete == BATTLE_PASSED);
            }
            if (heroHelpInfoDict.ContainsKey(changeInfo.rolekey))
            {
                // The old castle id is read before the stored record is changed, because
                // ChangeCastle needs it to find the list to remove the hero from.
                int oldCastleId = heroHelpInfoDict[changeInfo.rolekey].castleId;
                heroHelpInfoDict[changeInfo.rolekey].castleId = changeInfo.castleId;
                heroHelpInfoDict[changeInfo.rolekey].isComplete = changeInfo.isComplete;
                ChangeCastle(heroHelpInfoDict[changeInfo.rolekey], oldCastleId);
            }
            else
            {
                // Heroes first seen in an update get a placeholder with the castle and completion
                // data, which moves from no castle into that castle's list. Their full details are
                // requested from the server.
                ClubHeroHelpInfo newInfo = CreateHeroHelpInfo(changeInfo.rolekey);
                newInfo.castleId = changeInfo.castleId;
                newInfo.isComplete = changeInfo.isComplete;
                ChangeCastle(newInfo, -1);
                RequestHeroInfo(changeInfo.rolekey);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }

    /// <summary>
    /// Removes the hero from its castle list and the dictionary; listeners are notified even when
    /// the key was unknown.
    /// </summary>
    static public void ReceiveHeroDelete(long roleKey)
    {
        if (heroHelpInfoDict.ContainsKey(roleKey))
        {
            RemoveFromCastle(roleKey,heroHelpInfoDict[roleKey].castleId);
            heroHelpInfoDict.Remove(roleKey);
        }
        else
        {
            Debug.LogError("ReceiveHeroDelete cannot find roleKey=" + roleKey);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }

    static public void ReceiveBattleRank(GC_Club_Battle_Rank_Msg msg)
    {
        // Replaces the list reference with the message's list rather than copying into the
        // existing one.
        clubBattleRankInfoList = msg.clubBattleRankInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_CLUB_RANK, msg);
    }

    static public void ReceiveBattleHeroIn(GC_Club_Battle_HeroIn_Msg msg)
    {
        // The arrival is reported only for the player's own castle; any other castle id is logged
        // and ignored.
        if (msg.castleId == myCastleId)
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_IN, msg.clubWaveType);
        }
        else
        {
            Debug.LogError("ReceiveBattleHeroIn: myCastleId=" + myCastleId + " msg.castleId=" + msg.castleId);
        }
    }

    static public void ReceiveBattleChallenge(GC_Club_Battle_Challenge_Msg msg)
    {
        // Changes no state; it only logs when the reply is for a castle other than the player's.
        if (msg.castleId != myCastleId)
        {
            Debug.LogError("ReceiveBattleChallenge: CastldID" + msg.castleId + " != myCastleID" + myCastleId);
        }
    }

    static public void ReceiveBattleStatus(int status)
    {
        // A changed status notifies with true, an unchanged one with false, except the first
        // status after INIT, which is stored silently.
        if (clubBattleStatus != status)
        {
            // 第一次收到status协议
            if (clubBattleStatus == CLUB_BATTLE_STATUS_INIT)
            {
                clubBattleStatus = status;
                return;
            }

            clubBattleStatus = status;
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_STATUS, true);
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_STATUS, false);
        }
    }

    static public void ReceiveWarEnd(GC_War_End_Msg msg)
    {
        // The result is always kept, but the result panel opens only while the client is in a club
        // PvE battle.
        warEndMsg = msg;
        if (Main.IsInClubPveBattle())
        {
            UIPanelManagerLocal.instance.OpenPanel("Battle/ClubFbResultPanel");
        }
    }

    static public void ReceiveFirstKill(GC_Club_Battle_FirstKill_Msg msg)
    {
        firstKillMsg = msg;
        // The entrance panel refreshes only if it can be found as a UIClubFbEntrancePanel;
        // otherwise the message waits in firstKillMsg.
        var panel = UIPanelManagerLocal.instance.TryGetPanel("Club/ClubFbEntrancePanel") as UIClubFbEntrancePanel;
        if (panel != null)
        {
            panel.UpdateFirstKill();
        }
    }
    #endregion
}
