using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServerStandIn;
using Xunit;

// Jobs J06, J07, J28, J29 from the main city: the campaign and its battle, the daily instance, the world boss and
// the god-of-war event.
public class JobsFTests : GameSession
{
    RoleState Role => server.FindUser(1).Role;

    // The main city of a new role of a new account.
    void City()
    {
        Assert.True(ReachCity());
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Tester", 500));
        Settle();
    }

    // The role's gift codes, typed into the profile's code panel.
    void Redeem(params string[] codes)
    {
        Do("tap City/MainCityUIPanel/roleImg", "tap City/CharacterDetailsInfoPanel/Cdk");
        foreach (string code in codes)
        {
            int redeemed = Role.RedeemedCodes.Count;
            Do("input City/CDKPanel/inputExchange " + code, "tap City/CDKPanel/Exchange");
            Assert.True(Run(() => Role.RedeemedCodes.Count > redeemed, 500), code);
        }
        Do("tap City/CDKPanel/Close", "tap City/CharacterDetailsInfoPanel/Close");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.lv == Role.Lv && Panel<CDKPanel>("City/CDKPanel") == null, 500));
        Tips();
    }

    // The floating tips the code has shown or queued since the last call.
    static List<string> Tips() => TakeTips();

    // The steps, then frames until the condition holds.
    bool After(Func<bool> until, params string[] steps)
    {
        Do(steps);
        return Run(until, 3000);
    }

    bool Open<T>(string path, params string[] steps) where T : UIPanelCtrlBase => After(() => Panel<T>(path) != null, steps);

    static bool Shown(string path) => Script.Find(path)?.activeInHierarchy == true;

    // The text of the label shown at the path (an award's count or name), or null.
    static string Text(string path) => Shown(path) ? Script.Find(path).GetComponent<UILabel>().text : null;

    // Back to the main city by the program's own way out of a battle or a scene (the session ends with a logout from
    // the city).
    void BackToCity(params string[] steps)
    {
        Assert.True(After(() => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading() && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, steps), "state " + Main.curState);
    }

    static string Notice() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text;

    static string Error(int code) => ErrorTemplateVODataCenter.GetTemplateVO(code, true).display;

    // The finger on a tower of the battle scene (an empty one is named "<id> No Hero").
    void TapTower(int id)
    {
        UnityEngine.Transform tower = LevelManagerBattle.towerCtrlList.Find(t => t.towerID == id).transform;
        Do("touch " + (tower.root == tower ? "" : tower.root.name.Replace("(Clone)", "") + "/") + tower.name);
    }

    // A wave fought from its detail panel's button: a hero of the lineup posted on the second tower (where the level
    // keeps none from its last fight), then the fight.
    void Fight(string button, Action duringFight = null, Func<bool> ended = null)
    {
        Assert.True(After(() => Main.IsInPveBattle() && Panel<UIBattlePostedPanel>("Battle/UIBattlePostedPanel") != null && !LoadingManager.IsLoading(), "tap " + button), "state " + Main.curState);
        Settle();
        if (LevelTowerHero.heroCountOnTower == 0)
        {
            // The post spends the hero's cost (30) of the wave's resources.
            string left = (LevelManagerBattle.heroRes - 30).ToString();
            TapTower(2);
            Assert.True(After(() => LevelTowerHero.heroCountOnTower == 1 && Text("Battle/UIBattlePanel/levelPanel/battleInfo/labelResources") == left, "tap Battle/UIBattlePostedPanel/HeroItem"));
        }
        Do("tap Battle/UIBattlePostedPanel/Fight");
        duringFight?.Invoke();
        Assert.True(Run(ended ?? (() => Panel<FbJieSuanUIpanel>("Battle/FbJieSuanUIpanel") != null || Panel<DailyResultPanel>("Battle/DailyResultPanel") != null), 3000));
    }

    // A hero's skill, its tip telling its cost and cooldown, cast by a touch at the first monster's place (far from the
    // towers): its mana is spent and the monster's hp falls by its damage; tried again in its cooldown, it is refused.
    void CastOnTheFirstMonster()
    {
        Assert.True(Run(() => LevelManagerBattle.GetMonsterList().Count > 0 && Shown("Battle/UIBattlePanel/Skill1"), 1000));
        ActorAIBase monster = LevelManagerBattle.GetMonsterList()[0];
        SkillManager skill = Panel<UIBattlePanel>("Battle/UIBattlePanel").skillTable[0].skillAIHero.skill1;
        Assert.True(After(() => Shown("Battle/UIBattlePanel/skillTip"), "tap Battle/UIBattlePanel/Skill1"));
        Assert.Matches("消耗法力5 .*冷却15秒", Text("Battle/UIBattlePanel/skillTip"));
        string touch = "touch Battle01/enemyRoot/" + monster.name;
        float mana = LevelManagerBattle.CurrentMana();
        Assert.True(After(() => skill.CDTime > 0 && !skill.isPlaying, touch));
        // Its 5 are spent, while the wave refills 1 a second.
        float cast = LevelManagerBattle.CurrentMana();
        Assert.InRange(cast, mana - 5, mana - 3);
        Assert.True(monster.actorInfo.curHp < monster.actorInfo.maxHp && monster.actorInfo.curHp == monster.actorInfo.maxHp - skill.skillEffectAI1.skillTotalDamage);
        Assert.True(Shown("Battle/UIBattlePanel/Skill1/labelDisable"));
        Assert.True(After(() => WaveRecord.instance.warReportUser.dt == 2, "tap Battle/UIBattlePanel/Skill1", touch));
        Assert.True(Run(() => LevelManagerBattle.CurrentMana() > cast, 60));
    }

    // J06: each wave of the first level is won from its detail panel (the second a new monster's, introduced in the
    // battle; the third after its PvP check, its one-star hero not levelled up); at level 25 (a gift code) the last is
    // swept and its fights are bought again, and the elite wave it opened gives the chapter's first star chest.
    [Fact]
    public void J06_TheFirstLevelIsWonWaveByWaveSweptAndItsEliteChestClaimed()
    {
        City();
        Assert.True(Open<UIFbLevelPanel>("City/UIFbLevelPanel", "tap City/MainCityUIPanel/Instance", "wait 5", "tap City/UIFbLevelPanel/Item2", "wait 10"));
        Assert.Null(Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel"));
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "tap City/UIFbLevelPanel/Item1"));
        Assert.True(Run(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel").lblFightTimes.text == "3/3", 300));
        string drop = Text("City/FbWaveDetailPanel/AwardGrid/AwardItem/Name");
        Assert.False(string.IsNullOrEmpty(drop));
        int physical = Role.Physical;
        long gold = Role.Gold;
        Fight("City/FbWaveDetailPanel/Fight", CastOnTheFirstMonster);
        Assert.True(LevelManagerBattle.isBattleWin);
        // The report sent has the cast and the refused try.
        Assert.Equal((1, 2), (WaveRecord.instance.warReportUser.ds, WaveRecord.instance.warReportUser.dt));
        Assert.Equal((3, 1, 10102), (Role.Waves[10101].star, Role.Waves[10101].num, Role.MaxWave));
        Assert.Equal((physical - 6, gold + 100, 1), (Role.Physical, Role.Gold, Role.ItemCount(41)));
        // The won panel shows its awards, then its buttons.
        Assert.True(Run(() => Shown("Battle/FbJieSuanUIpanel/winPanel/Refight") && Shown("Battle/FbJieSuanUIpanel/winPanel/Back"), 600));
        Assert.True(Shown("Battle/FbJieSuanUIpanel/winPanel/awardGrid/AwardItem"));

        // Continuing opens the next wave's detail; its battle introduces the new monster.
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "tap Battle/FbJieSuanUIpanel/winPanel/Refight"));
        Fight("City/FbWaveDetailPanel/Fight", () =>
        {
            Assert.True(Open<BattleTutorialMonster>("Battle/MonsterTutorial", "tap Battle/UIBattlePanel/TutorialMonster"));
            Assert.Equal(StormLocalization.Get("Monster_Special_20002"), Panel<BattleTutorialMonster>("Battle/MonsterTutorial").monsterSpecials.text);
            Assert.True(After(() => Panel<BattleTutorialMonster>("Battle/MonsterTutorial") == null, "tap Battle/MonsterTutorial"));
        });
        Assert.Equal(10103, Role.MaxWave);

        // The third wave opens to its fights once its PvP check is won.
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "tap Battle/FbJieSuanUIpanel/winPanel/Refight"));
        Assert.True(Open<PVPResultPanel>("Battle/PVPResultPanel", "tap City/FbWaveDetailPanel/Fight"));
        Assert.Equal(1, Role.Wave(10103).isPvp);
        Assert.True(Run(() => Text("Battle/PVPResultPanel/PassedPVPCheck") == "守关武将已被击败，关卡已开启", 300));
        Assert.True(Open<UIFbLevelPanel>("City/UIFbLevelPanel", "tap Battle/PVPResultPanel/OK"));
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "wait 5", "tap City/UIFbLevelPanel/Item1"));
        // The one-star hero on the tower has no skill 2 to open: its level-up button is greyed, though the resources
        // would pay for it.
        Fight("City/FbWaveDetailPanel/Fight", () =>
        {
            Assert.True(After(() => Shown("Battle/UIBattlePanel/HeroLevelUp"), "touch Battle01/2"));
            Assert.False(Script.Find("Battle/UIBattlePanel/HeroLevelUp").GetComponent<UIButton3>().isEnabled);
        });
        Assert.Equal((10201, 10151), (Role.MaxWave, Role.MaxWaveEssence));

        // The three-star wave is swept for its fights left, and a reset a day buys them again.
        BackToCity("tap Battle/FbJieSuanUIpanel/winPanel/Back");
        Redeem("STARTER2025", "WELCOME2025");
        // The map opens the level the last win opened, then the person goes back to the first level's last wave.
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "tap City/MainCityUIPanel/Instance"));
        Assert.True(After(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel")?.lblFightTimes.text == "3/3" && !Shown("City/FbWaveDetailPanel/Reset"), "tap City/FbWaveDetailPanel/Close", "wait 15", "tap City/UIFbLevelPanel/Item1"));
        Assert.True(Open<FbSaoDangResultpanel>("City/FbSaoDangResultpanel", "tap City/FbWaveDetailPanel/SaoDangManyTimes"));
        Assert.Equal(3, Role.Waves[10103].num);
        // Each sweep's row shows its awards.
        Assert.True(Run(() => Text("City/FbSaoDangResultpanel/ResultItem/AwardItem/Name") == drop, 300));
        // After the two rounds left, the merged row shows the end label in place of a round's index.
        Assert.True(Run(() => Shown("City/FbSaoDangResultpanel/ResultItem#3/End") && !Shown("City/FbSaoDangResultpanel/ResultItem#3/WaveIndex"), 300));
        Assert.True(After(() => Panel<FbSaoDangResultpanel>("City/FbSaoDangResultpanel") == null && Shown("City/FbWaveDetailPanel/Reset"), "tap City/FbSaoDangResultpanel/SureGo"));
        Assert.Equal("0/3", Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel").lblFightTimes.text);
        Assert.True(Open<FbResetUIPanel>("City/FbResetUIPanel", "tap City/FbWaveDetailPanel/Reset"));
        Assert.True(Run(() => Panel<FbResetUIPanel>("City/FbResetUIPanel").lableCost.text == "20", 100));
        Assert.True(After(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel")?.lblFightTimes.text == "3/3", "tap City/FbResetUIPanel/CanBuy/Ok"));
        Assert.Equal((0, 1, 80), (Role.Waves[10103].num, Role.Waves[10103].resetTimes, Role.Diamond));
        Assert.True(After(() => Role.Waves[10103].num == 3, "tap City/FbWaveDetailPanel/SaoDangManyTimes", "tap City/FbSaoDangResultpanel/SureGo"));
        Assert.True(Open<FbResetUIPanel>("City/FbResetUIPanel", "tap City/FbWaveDetailPanel/Reset"));
        Assert.True(Run(() => Shown("City/FbResetUIPanel/CannotBuy/Recharge") && !Shown("City/FbResetUIPanel/CanBuy/Ok"), 100));

        // The elite wave the level opened gives the elite chapter's stars, and its first chest their gift.
        Assert.True(Open<FbSpecialWaveDetailPanel>("City/FbSpecialWaveDetailUIpanel", "tap City/FbResetUIPanel/Cancel", "tap City/FbWaveDetailPanel/Close", "wait 15", "tap City/UIFbLevelPanel/Elite", "wait 10", "tap City/UIFbLevelPanel/Item1"));
        Assert.Equal(drop, Text("City/FbSpecialWaveDetailUIpanel/AwardGrid/AwardItem/Name"));
        Fight("City/FbSpecialWaveDetailUIpanel/Fight");
        Assert.Equal(3, Role.Waves[10151].star);
        gold = Role.Gold;
        Assert.True(Open<FbStarAwardUIpanel>("City/FbStarAwardUIpanel", "tap Battle/FbJieSuanUIpanel/winPanel/Back", "tap City/MainCityUIPanel/Instance", "wait 5", "tap City/UIFbLevelPanel/Elite", "tap City/UIFbLevelPanel/Award/Box1"));
        Assert.True(Run(() => Text("City/FbStarAwardUIpanel/AwardItem/Number") == "2000", 100));
        Assert.True(After(() => Role.Gold == gold + 2000, "tap City/FbStarAwardUIpanel/GetAward"));
        Assert.Contains(1, Role.ChestsClaimed[11]);
        BackToCity("tap City/UIFbLevelPanel/Back");
    }

    // J07: at level 25 (a gift code) the KunLun mirror's daily instance is fought for its awards until the day's two
    // challenges are spent; its higher instance wants level 30.
    [Fact]
    public void J07_TheDailyInstanceIsFoughtFromTheKunLunMirrorUntilTheDaysChallengesEnd()
    {
        City();
        Redeem("STARTER2025");
        Assert.True(Open<DailyInstance>("City/DailyInstance", "tap City/KunLunMirror"));
        Assert.Equal(StormLocalization.Get("DailyInstance_Level_1"), Panel<DailyInstance>("City/DailyInstance").lblCurInstance.text);
        Do("wait 5", "tap City/DailyInstance/Next", "tap City/DailyInstance/Challenge", "wait 5");
        Assert.True(Run(() => Tips().Contains(string.Format(StormLocalization.Get("DailyInstance_OpenLv"), 30)), 100));
        long gold = Role.Gold;
        Do("tap City/DailyInstance/Prev");
        Fight("City/DailyInstance/Challenge");
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(1, Role.DailyUsed);
        // One kill of score 10: 200 silver for each 10, and the 500 bonus past 5.
        Assert.Equal(gold + 700, Role.Gold);
        Assert.True(Run(() => Text("Battle/DailyResultPanel/AwardItem/Number") == "700", 300));
        // Back in the city (whose new functions' tips, opened by the gift code's levels, come before the instance's
        // panel), the mirror is tapped again.
        BackToCity("tap Battle/DailyResultPanel/OK");
        Assert.True(Open<DailyInstance>("City/DailyInstance", "tap City/KunLunMirror"));
        Fight("City/DailyInstance/Challenge");
        BackToCity("tap Battle/DailyResultPanel/OK");
        Assert.True(After(() => Notice() == Error(WarDailyArea.NoChallenges), "tap City/KunLunMirror", "wait 5", "tap City/DailyInstance/Challenge"));
        Assert.Equal((2, GameState.GS_CITY), (Role.DailyUsed, Main.curState));
    }

    // J28: past level 28 (gift codes) the world boss is fought with the lineup from the guillotine; its damage ranks the
    // role, the damage ranking lists each rank's award beside the boss's kill gift, and once the day's five fights are
    // spent one more is bought with diamonds.
    [Fact]
    public void J28_TheWorldBossIsFoughtItsDamageRanksTheRoleAndSpentFightsAreBought()
    {
        City();
        Redeem("STARTER2025", "GROWUP25", "WELCOME2025");
        Assert.True(Open<WorldBossUIPanel>("City/WorldBossUIPanel", "tap City/GuillotineForMonsters"));
        WorldBossUIPanel panel = Panel<WorldBossUIPanel>("City/WorldBossUIPanel");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "5/5", 300));
        Assert.Equal("100%", panel.lblRemainBlood.text);
        Assert.True(Open<WorldBossResultPanel>("Battle/WorldBossResultPanel", "tap City/WorldBossUIPanel/Fight"));
        long hurt = PvpDataCenter.worldBossBattleResult.hurt;
        Assert.True(hurt > 0);
        // The replay's boss hp falls from the boss's hp to what is left.
        Assert.Equal((100000 - hurt).ToString(), LevelManagerPVP.pvpPanel.rightPvpInfo.hpSlider.hpNumber.text);
        Assert.Equal((1, 20000 + hurt), (Role.WorldBossUsed, Role.Gold));
        Assert.True(Run(() => Text("Battle/WorldBossResultPanel/AwardItem/Number") == hurt.ToString(), 300));
        BackToCity("tap Battle/WorldBossResultPanel/OK");
        Assert.True(Open<WorldBossUIPanel>("City/WorldBossUIPanel", "tap City/GuillotineForMonsters"));
        panel = Panel<WorldBossUIPanel>("City/WorldBossUIPanel");
        Assert.True(Run(() => WorldBossDataCenter.worldBossInfo?.hurt == hurt && panel.lblTodayCanFightTimes.text == "4/5", 300));
        Assert.Equal((1, 100000 - hurt, "1"), (WorldBossDataCenter.worldBossInfo.ranking, WorldBossDataCenter.worldBossInfo.hp, panel.lblMyRank.text));

        // The damage ranking: each rank's award, and the kill gift.
        Assert.True(After(() => Shown("City/WorldBossUIPanel/AwardPanel/KillGift"), "wait 5", "tap City/WorldBossUIPanel/HarmRank"));
        Assert.Equal(StormLocalization.Get("Item_Name_5201"), panel.awardPanel.awardCtrl.IconCtrl.lblName.text);
        Assert.Equal(2, panel.awardPanel.gridAward.itemInfoCount);

        // The day's fights spent, one more is bought with diamonds.
        Do("tap City/WorldBossUIPanel/AwardPanel/Close");
        for (int fight = 2; fight <= 5; fight++)
        {
            Assert.True(Open<WorldBossResultPanel>("Battle/WorldBossResultPanel", "wait 5", "tap City/WorldBossUIPanel/Fight"));
            BackToCity("tap Battle/WorldBossResultPanel/OK");
            Assert.True(Open<WorldBossUIPanel>("City/WorldBossUIPanel", "tap City/GuillotineForMonsters"));
        }
        panel = Panel<WorldBossUIPanel>("City/WorldBossUIPanel");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "0/5" && Shown("City/WorldBossUIPanel/BuyTimes"), 300));
        Assert.Equal("20", panel.lblBuyTimesDiamond.text);
        Assert.True(After(() => panel.lblTodayCanFightTimes.text == "1/5" && Shown("City/WorldBossUIPanel/Fight"), "wait 5", "tap City/WorldBossUIPanel/BuyTimes"));
        Assert.Equal((80, 1), (Role.Diamond, Role.WorldBossBought));
    }

    // J29: at level 35 (gift codes) the god-of-war event is entered from the challenge entrance of the tower building;
    // a wave of the week's first level is fought with the level's heroes (their power shown; the one posted, levelled up
    // in the battle, has its passive fire), and its score ranks the role; a swipe brings the second level to the front.
    [Fact]
    public void J29_AWaveOfTheWeeksFirstLevelIsFoughtWithItsHeroesAndItsScoreRanksTheRole()
    {
        City();
        Redeem("STARTER2025", "GROWUP35");
        EnterWarHighest();
        Assert.Equal(8, WarhighestDataCenter.GetHerolist(1).Count);
        Assert.True(Open<WarhighestChooseUIPanel>("WarHighest/WarHighestChoosePanel", "touch EnhanceBattle/Model1"));
        WarhighestChooseUIPanel choose = Panel<WarhighestChooseUIPanel>("WarHighest/WarHighestChoosePanel");
        Assert.True(Run(() => choose.wavelist.itemInfoList.Count == 2, 300));
        Assert.Equal(StormLocalization.Get("WarHighest_Level_1"), choose.levelNameLabel.text);
        // The level's heroes show their power; the one posted fights on its own bean.
        Assert.True(Run(() => choose.herogrid.itemObjList[0].GetComponent<UIWarhighestheroItemCtrl>().heroiconCtrl.heroPower.text == "480"));
        Fight("WarHighest/WarHighestChoosePanel/WaveItem", () =>
        {
            HeroAI hero = LevelManagerBattle.towerCtrlList.Find(t => t.towerID == 2).myHero;
            Assert.Same(WarhighestDataCenter.GetHerolist(1).Find(h => h.key == hero.playerKey).heroSkillList, hero.heroSkillList);
            // Levelled up in the battle, it has its passive (302: dodge up), which fires once the wave's monster has
            // beaten it below 30% of its hp.
            Assert.True(After(() => hero.isLevelUp, "touch Battle01/2", "tap Battle/UIBattlePanel/HeroLevelUp"));
            Assert.True(Run(() => hero.actorInfo.dodge > 0, 2000));
            Assert.True(hero.actorInfo.curHp * 10 < hero.actorInfo.maxHp * 3);
        }, () => WarhighestDataCenter.totalScore > 0);
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal((10, 0), (Role.WarhighestScore(1), Role.WarhighestStarted));
        // The event has no result panel: the person leaves the battle from its pause panel, and comes back to the ranking.
        BackToCity("tap Battle/UIBattlePanel/Pause", "tap Battle/UIBattlePausePanel/BackMainCity");
        EnterWarHighest();
        // The front level, the first, shows its name and score.
        WarhighestPveUIpanel pve = Panel<WarhighestPveUIpanel>("WarHighest/WarHighestPveUIpanel");
        Assert.True(Run(() => pve.curLevelScore.text == "10", 300));
        Assert.Equal(StormLocalization.Get("WarHighest_Level_1"), pve.levelNameLabel.text);
        Assert.True(Open<UIWarHighestRankingPanel>("City/WarHighestRankingPanel", "wait 5", "tap WarHighest/WarHighestPveUIpanel/Rank"));
        UIWarHighestRankingPanel ranking = Panel<UIWarHighestRankingPanel>("City/WarHighestRankingPanel");
        Assert.True(Run(() => ranking.rankGrid.itemInfoCount == 1, 300));
        WarhighestRankBean row = ranking.rankGrid.itemObjList[0].GetComponent<UIWarHighestRankItemDetail>().rankInfo;
        Assert.Equal(("Tester", 10, 1), (row.roleName, row.score, row.rank));
        Assert.Equal(("1", "10"), (ranking.selftRankLabel.text, ranking.selfScoreLabel.text));
        // The rewards' page lists each range of ranks with its awards.
        Assert.True(After(() => ranking.rankGrid.itemInfoCount == 4, "wait 5", "tap City/WarHighestRankingPanel/Reward"));
        AwardCtrl silver = ranking.rankGrid.itemObjList[3].GetComponent<UIWarHighestRewardItemDetail>().awardGrid.listAwardCtrl[1];
        Assert.Equal(("20000", true), (silver.IconCtrl.lblNumber.text, silver.gameObject.activeInHierarchy));
        // A swipe of the bosses brings the second level to the front, and a tap on it shows its waves.
        Assert.True(Open<WarhighestChooseUIPanel>("WarHighest/WarHighestChoosePanel", "tap City/WarHighestRankingPanel/Close", "wait 15",
            "drag EnhanceBattle/Model2 EnhanceBattle/Model1", "wait 60", "touch EnhanceBattle/Model2"));
        Assert.Equal(StormLocalization.Get("WarHighest_Level_2"), Panel<WarhighestChooseUIPanel>("WarHighest/WarHighestChoosePanel").levelNameLabel.text);
        Assert.Equal((StormLocalization.Get("WarHighest_Level_2"), "0"), (pve.levelNameLabel.text, pve.curLevelScore.text));
        BackToCity("tap WarHighest/WarHighestChoosePanel/Close", "wait 15", "tap WarHighest/WarHighestPveUIpanel/Close");
    }

    // The god-of-war event, from the tower building's challenge entrance.
    void EnterWarHighest()
    {
        Assert.True(Open<CompetitiveEntranceUIpanel>("City/CompetitiveEntranceUIpanel", "tap City/InfiniteTower"));
        Assert.True(After(() => Main.curState == GameState.GS_WARHIGHEST && Panel<WarhighestPveUIpanel>("WarHighest/WarHighestPveUIpanel") != null && !LoadingManager.IsLoading(), "wait 5", "tap City/CompetitiveEntranceUIpanel/Warhighest"));
        Assert.True(Run(() => WarhighestDataCenter.GetWarhighestLevelData(1) != null, 300));
    }

}
