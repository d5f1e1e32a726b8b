/*
 * Keeps the static state for placing heroes on battle towers. It tracks the saved layout of which
 * hero stands on which tower ID, the pool of heroes that may be placed, and which of them are
 * still free. Init picks the saved layout for the current battle type. If a layout was found or
 * forced, InitTowerDataList places the saved heroes, builds the hero pool and splits it into
 * placed and free. HeroIn and HeroOut edit the towers and the layout together and set
 * isXYInfoChanged, which SendHeroXyToServer checks before it reports the layout.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

/// <summary>
/// One hero that can be placed. roleKey is its owner and xyKey is the key written into the saved
/// layout when it is placed.
/// </summary>
public class TowerHeroData
{
    public long roleKey;
    public long xyKey;
    public bool isShouSha;
    public bool isTuiJian;
    public HeroTemplateVO heroTemp;
    public string heroName;
    public HeroAttributeBean heroBean;
}

public class LevelTowerHero : MonoBehaviour
{
    /// <summary>
    /// Saved layout entries. They are the same objects as in the source list they were copied from,
    /// so editing an entry's key also changes that source.
    /// </summary>
    private static List<HeroXYInfo> curHeroXyInfoList = new List<HeroXYInfo>();
    /// <summary>
    /// Every hero offered for the current battle, rebuilt by RefreshHeros.
    /// </summary>
    private static List<TowerHeroData> heroList = new List<TowerHeroData>();
    /// <summary>
    /// The part of heroList not standing on any tower; rebuilt by RefreshFreeHeros.
    /// </summary>
    public static List<TowerHeroData> freeHeroList = new List<TowerHeroData>();
    public static bool isInited = false;
    /// <summary>
    /// Set when the layout differs from what was loaded. SendHeroToTower resets it and
    /// SendHeroXyToServer reads it.
    /// </summary>
    public static bool isXYInfoChanged = false;
    public static BattleType battleType;
    /// <summary>
    /// In nightmare waves saved heroes are not auto-placed and layout changes are neither recorded
    /// nor sent.
    /// </summary>
    public static bool isNightmareBattle = false;
    public static bool hasRemainTower = false;
    public static bool canSendInHero = false;
    public static int heroCountLimit = 0;
    public static int heroCountOnTower = 0;
    public static int heroCountOnTowerShouSha = 0;

    /// <summary>
    /// isInited starts as force. Each per-type init sets it to true only when it finds a layout. So
    /// Init(false) with a layout, or Init(true) with none, both lead to InitTowerDataList. Battle
    /// types other than club and daily, such as WARHIGHEST_BATTLE, read the normal-level layout.
    /// </summary>
    public static bool Init(bool force)
    {
        isInited = force;
        battleType = Main.battleType;
        switch (Main.battleType)
        {
            case BattleType.CLUB_BATTLE:
                InitClubPost();
                break;
            case BattleType.DAILY_BATTLE:
                InitDailyPost();
                break;
            case BattleType.NORMAL_BATTLE:
            default:
                InitNormalPost();
                break;
        }

        if (isInited)
        {
            InitTowerDataList();
        }
        return isInited;
    }

    /// <summary>
    /// Empties all three lists; battleType and the counters are left as they are.
    /// </summary>
    public static void Release()
    {
        isInited = false;
        curHeroXyInfoList.Clear();
        heroList.Clear();
        freeHeroList.Clear();
    }

    /// <summary>
    /// Leaves the previous list and isInited untouched when there is no castle info.
    /// </summary>
    public static void InitClubPost()
    {
        isNightmareBattle = false;
        ClubCastleInfo info = ClubBattleDataCenter.GetMyCastleInfo();
        if (info == null)
        {
            return;
        }

        curHeroXyInfoList.Clear();
        CopyHeroXyList(info.heroXYInfoPveList, curHeroXyInfoList);
        isInited = true;
    }

    /// <summary>
    /// Nightmare mode is decided from the wave template before the level info is checked, so it is
    /// set even when the level has no saved layout.
    /// </summary>
    public static void InitNormalPost()
    {
        BattleNormalSetVO battleNormalVO = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID);
        isNightmareBattle = EnumCollection.IsNightmare(battleNormalVO);

        GC_War_Info_Msg info = BattleFieldDataCenter.GetLevelInfo(Main.levelID);
        if (info == null)
        {
            return;
        }

        curHeroXyInfoList.Clear();
        CopyHeroXyList(info.HeroXYInfoList, curHeroXyInfoList);
        isInited = true;
    }

    public static void InitDailyPost()
    {
        isNightmareBattle = false;
        if (DailyInstanceDataCenter.warDailyShowHeroMsg == null)
        {
            return;
        }

        curHeroXyInfoList.Clear();
        CopyHeroXyList(DailyInstanceDataCenter.warDailyShowHeroMsg.HeroXYInfoList, curHeroXyInfoList);
        isInited = true;
    }

    /// <summary>
    /// The order matters. Heroes must be on towers before RefreshFreeHeros can tell placed from
    /// free, and the hero pool must be built before it is split.
    /// </summary>
    public static void InitTowerDataList()
    {
        SendHeroToTower();
        RefreshHeros();
        RefreshFreeHeros();
        LevelManagerBattle.instance.RefreshTowerShow();
    }

    /// <summary>
    /// For each empty tower outside nightmare mode, places the hero saved for that tower ID. Club
    /// battles take the hero from the club help info. Other battles require an unlocked tower, a
    /// hero still in the arena formation and fewer than heroCountLimit heroes placed in this pass.
    /// A saved entry that fails that test is dropped from the layout and marks it as changed.
    /// </summary>
    public static void SendHeroToTower()
    {
        BattleNormalSetVO vo = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        heroCountLimit = vo.heroCountLimit;

        isXYInfoChanged = false;
        int heroCount = 0;
        foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
        {
            if (tower.myHero == null && !isNightmareBattle)
            {
                HeroXYInfo heroXyInfo = GetHeroXyInfoByTowerID(tower.towerID);
                if (heroXyInfo != null)
                {
                    if (battleType == BattleType.CLUB_BATTLE)
                    {
                        ClubHeroHelpInfo helpInfo = ClubBattleDataCenter.GetHeroInfo(heroXyInfo.key);
                        if (helpInfo != null)
                        {
                            if (LevelManagerBattle.instance.CreateHero(tower, helpInfo.rolekey, (int)helpInfo.heroDetailed.heroId))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            Debug.LogError("Cannot find ClubHeroHelpInfo, roleKey=" + heroXyInfo.key + ", towerID=" + heroXyInfo.coordId);
                        }
                    }
                    else if(!tower.isLockOrHide)
                    {
                        ArenaEmbattleInfo info = ArenaDataCenter.IsHeroInFormation(heroXyInfo.key);
                        if (info != null && heroCount < heroCountLimit)
                        {
                            // The count rises before CreateHero, so a failed create still uses up
                            // one slot of the limit.
                            ++heroCount;
                            if (LevelManagerBattle.instance.CreateHero(tower, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, info.heroId))
                            {
                                continue;
                            }
                        }
                        else
                        {
                            curHeroXyInfoList.Remove(heroXyInfo);
                            isXYInfoChanged = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the pool for the battle type. Entries whose hero template is missing are skipped in
    /// every branch.
    /// </summary>
    public static void RefreshHeros()
    {
        heroList.Clear();
        switch (battleType)
        {
            case BattleType.CLUB_BATTLE:
                List<ClubHeroHelpInfo> clubHeroList = ClubBattleDataCenter.GetCastleHeroList(ClubBattleDataCenter.myCastleId);
                foreach (ClubHeroHelpInfo info in clubHeroList)
                {
                    TowerHeroData towerHeroData = new TowerHeroData();
                    towerHeroData.roleKey = info.rolekey;
                    // Club and weekly entries use the hero's own key as the layout key.
                    towerHeroData.xyKey = info.rolekey;
                    towerHeroData.isShouSha = false;
                    towerHeroData.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)info.heroDetailed.heroId);
                    if (towerHeroData.heroTemp == null)
                    {
                        continue;
                    }
                    towerHeroData.heroName = info.roleName;
                    towerHeroData.heroBean = info.heroDetailed;
                    heroList.Add(towerHeroData);
                }
                break;
            case BattleType.WARHIGHEST_BATTLE:
                List<HeroAttributeBean> herolist = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID);
                foreach (HeroAttributeBean info in herolist)
                {
                    TowerHeroData towerHeroData = new TowerHeroData();
                    towerHeroData.roleKey = info.key;
                    towerHeroData.xyKey = info.key;
                    towerHeroData.isShouSha = false;
                    towerHeroData.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)info.heroId);
                    if (towerHeroData.heroTemp == null)
                    {
                        continue;
                    }
                    towerHeroData.heroName = StormLocalization.Get(towerHeroData.heroTemp.nameType);
                    towerHeroData.heroBean = info;
                    heroList.Add(towerHeroData);
                }
                break;
            // Normal and other battles take helper heroes first, stopping once heroCountLimit of
            // them are added; e.g. with a limit of 3 the loop ends after the third helper kept. It
            // then adds the player's own heroes that appear in the arena formation.
            default:
                int alCount = 0;
                List<HeroHelpInfo> helpList = HeroDataCenter.GetHeroHelpList();
                foreach (HeroHelpInfo info in helpList)
                {
                    TowerHeroData towerHeroData = new TowerHeroData();
                    towerHeroData.roleKey = info.rolekey;
                    // Helper heroes are saved in the layout with key 0.
                    towerHeroData.xyKey = 0;
                    towerHeroData.isShouSha = true;
                    towerHeroData.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)info.heroDetailed.heroId);
                    if (towerHeroData.heroTemp == null)
                    {
                        continue;
                    }
                    towerHeroData.heroName = StormLocalization.Get(towerHeroData.heroTemp.nameType);
                    towerHeroData.heroBean = info.heroDetailed;
                    heroList.Add(towerHeroData);
                    ++alCount;
                    if (alCount >= heroCountLimit)
                    {
                        break;
                    }
                }

                List<HeroData> toList = HeroDataCenter.GetHeroData();
                List<ArenaEmbattleInfo> fmInfo = ArenaDataCenter.GetMyFormation();
                bool isInFormation;
                foreach (HeroData heroData in toList)
                {
                    if (heroData.heroTmpl == null)
                    {
                        continue;
                    }
                    isInFormation = false;
                    foreach (ArenaEmbattleInfo info in fmInfo)
                    {
                        if (heroData.heroTmpl.heroID == info.heroId)
                        {
                            isInFormation = true;
                            break;
                        }
                    }
                    if (isInFormation)
                    {
                        TowerHeroData towerHeroData = new TowerHeroData();
                        towerHeroData.roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
                        towerHeroData.xyKey = heroData.heroServerData.key;
                        towerHeroData.isShouSha = false;
                        towerHeroData.heroTemp = heroData.heroTmpl;
                        towerHeroData.heroName = StormLocalization.Get(heroData.heroTmpl.nameType);
                        towerHeroData.heroBean = heroData.heroServerData;
                        heroList.Add(towerHeroData);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Acts only when the tower is empty or its hero is already initialised. It replaces that hero
    /// and then refreshes the free list and tower display. Returns the tower's hero after the send,
    /// or null when the tower was not ready.
    /// </summary>
    public static HeroAI HeroIn(TowerCtrl towerCtrl, TowerHeroData towerHeroData)
    {
        if (towerCtrl.myHero == null || towerCtrl.myHero.isInited)
        {
            LevelManagerBattle.instance.ClearHero(towerCtrl);
            LevelManagerBattle.instance.SendHero(towerCtrl, towerHeroData.roleKey, (int)towerHeroData.heroBean.heroId);
            RefreshFreeHeros();
            LevelManagerBattle.instance.RefreshTowerShow();

            if (!isNightmareBattle)
            {
                SetHeroXYInfo(towerCtrl, towerHeroData.xyKey);
            }

            return towerCtrl.myHero;
        }

        return null;
    }

    /// <summary>
    /// Rewrites the entry for this tower ID if one exists, otherwise appends one, so each tower
    /// keeps at most one entry from this path.
    /// </summary>
    private static void SetHeroXYInfo(TowerCtrl towerCtrl, long key)
    {
        isXYInfoChanged = true;
        foreach (HeroXYInfo info in curHeroXyInfoList)
        {
            if (info.coordId == towerCtrl.towerID)
            {
                info.key = key;
                return;
            }
        }

        HeroXYInfo tmpInfo = new HeroXYInfo();
        tmpInfo.key = key;
        tmpInfo.coordId = towerCtrl.towerID;
        curHeroXyInfoList.Add(tmpInfo);
    }

    /// <summary>
    /// Always returns true. The hero is removed and the lists refreshed in every case. The saved
    /// layout is edited only outside a fight and outside nightmare mode.
    /// </summary>
    public static bool HeroOut(TowerCtrl towerCtrl)
    {
        LevelManagerBattle.instance.ClearHero(towerCtrl);
        TowerCtrl.ClearSelectTower();
        RefreshFreeHeros();
        LevelManagerBattle.instance.RefreshTowerShow();
        if (LevelManagerBattle.IsFighting())
        {
            return true;
        }
        if (isNightmareBattle)
        {
            return true;
        }

        foreach (HeroXYInfo info in curHeroXyInfoList)
        {
            if (towerCtrl.towerID == info.coordId)
            {
                isXYInfoChanged = true;
                // Removing inside the foreach is followed at once by return, so the loop never
                // advances on the changed list.
                curHeroXyInfoList.Remove(info);
                return true;
            }
        }

        Debug.LogError("HeroOut 塔位上没有英雄。TowerID=" + towerCtrl.towerID);
        return true;
    }

    /// <summary>
    /// Splits heroList into placed and free heroes by matching owner key and hero ID against the
    /// heroes on towers, and counts the placed helper heroes separately.
    /// </summary>
    public static void RefreshFreeHeros()
    {
        heroCountOnTower = heroCountOnTowerShouSha = 0;
        freeHeroList.Clear();
        for (int i = 0; i < heroList.Count; i++)
        {
            if (IsHeroOnTower(heroList[i].roleKey, (int)heroList[i].heroBean.heroId))
            {
                ++heroCountOnTower;
                if (heroList[i].isShouSha)
                {
                    ++heroCountOnTowerShouSha;
                }
            }
            else
            {
                freeHeroList.Add(heroList[i]);
            }
        }
    }

    /// <summary>
    /// True only when some hero is still free, the limit is not reached, and an unlocked tower is
    /// unused. Example: 5 heroes, limit 3, 4 unlocked towers and 3 placed gives false because the
    /// limit is met.
    /// </summary>
    public static void CheckHasRemainedTowerPost()
    {
        int towerCount = 0;
        foreach (TowerCtrl status in LevelManagerBattle.towerCtrlList)
        {
            if (!status.isLockOrHide)
                ++towerCount;
        }
        hasRemainTower = (heroList.Count > heroCountOnTower && heroCountLimit > heroCountOnTower && towerCount > heroCountOnTower);
    }

    /// <summary>
    /// True if any free hero's buildRes is at most the current hero resource.
    /// </summary>
    public static void CheckCanSendInHero()
    {
        int heroRes = LevelManagerBattle.heroRes;
        foreach (TowerHeroData info in freeHeroList)
        {
            if (info.heroTemp.buildRes <= heroRes)
            {
                canSendInHero = true;
                return;
            }
        }
        canSendInHero = false;
    }

    public static bool IsHeroOnTower(long roleKey, int heroId)
    {
        foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
        {
            if (tower.myHero != null && tower.myHero.playerKey == roleKey && tower.myHero.heroTemp.heroID == heroId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares recommendHeroType with the last digit of heroType. After the first match the target
    /// becomes 0, so later heroes are flagged only if their type ends in 0. Example: target 3 flags
    /// the first free hero with type 23 and clears the others unless their type ends in 0.
    /// </summary>
    public static void SetRecommendHero(int recommendHeroType)
    {
        foreach (TowerHeroData heroData in freeHeroList)
        {
            if (recommendHeroType == heroData.heroTemp.heroType % 10)
            {
                recommendHeroType = 0;
                heroData.isTuiJian = true;
            }
            else
            {
                heroData.isTuiJian = false;
            }
        }
    }

    /// <summary>
    /// Returns the first entry for the tower ID, or null.
    /// </summary>
    public static HeroXYInfo GetHeroXyInfoByTowerID(int coordId)
    {
        foreach (HeroXYInfo info in curHeroXyInfoList)
        {
            if (info.coordId == coordId)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Appends references, not copies, and does not clear the target first.
    /// </summary>
    public static void CopyHeroXyList(List<HeroXYInfo> form, List<HeroXYInfo> to)
    {
        foreach (HeroXYInfo info in form)
        {
            to.Add(info);
        }
    }

    /// <summary>
    /// Reports the layout only when it changed outside nightmare mode. Club battles report only
    /// when the castle's isHelp is 1. Normal battles also store the layout in the local level data
    /// before sending. Other types send nothing.
    /// </summary>
    public static void SendHeroXyToServer()
    {
        if (isNightmareBattle)
        {
            return;
        }

        if (!isXYInfoChanged)
        {
            return;
        }
        switch (Main.battleType)
        {
            case BattleType.CLUB_BATTLE:
                if (ClubBattleDataCenter.GetMyCastleInfo() != null && ClubBattleDataCenter.GetMyCastleInfo().isHelp == 1)
                {
                    ClubBattleDataCenter.SetMyCastlePveHero(curHeroXyInfoList);
                    ClubBattleCGMessage.CG_Club_Battle_Pve_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, curHeroXyInfoList);
                }
                break;
            case BattleType.NORMAL_BATTLE:
                BattleFieldDataCenter.SetLevelInfo(Main.levelID, curHeroXyInfoList);
                WarCGMessage.CG_War_Hero_In(Main.levelID, Main.waveID, curHeroXyInfoList);
                break;
            case BattleType.DAILY_BATTLE:
                WarDailyCGMessage.CG_WarDaily_Hero_In(DailyInstanceDataCenter.curInstance.instanceType, curHeroXyInfoList);
                break;
            default:
                break;
        }
    }
}
