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

    void City()
    {
        Assert.True(ReachCity());
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Tester", 500));
        Settle();
    }

    // The main city at a level, with the role's state as given while it loads (as an operator would set it).
    void CityAt(int lv, Action<RoleState> given)
    {
        server.Loading.Insert(0, call =>
        {
            List<int> before = call.Role.OpenFunctions();
            call.Role.Lv = lv;
            given(call.Role);
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
            call.Role.SendOpened(call, before);
            Goods.SendRes(call);
        });
        City();
        // The person looks through the tips of the functions the level opened.
        Settle(100);
        Assert.True(Run(() =>
        {
            OpenNewFunctionPanel tip = Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel");
            if (tip != null && tip.ctrlRoot.activeSelf) tip.OnClick();
            return tip == null && !BeginnersGuideLogic.HasNewFunctionTipToShow();
        }, 3000));
        Tips();
    }

    // The floating tips the code has shown or queued since the last call.
    static List<string> Tips()
    {
        return TakeTips();
    }

    // The person taps a building of the city scene.
    static void Tap(string building)
    {
        IrregularObject target = UnityEngine.GameObject.Find(building).GetComponent<IrregularObject>();
        target.OnPressEvent(true);
        target.OnClick();
    }

    // Back to the main city by the program's own way out of a battle or a scene (the session ends with a logout from
    // the city).
    void BackToCity(params string[] steps)
    {
        Do(steps);
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading() && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 2000), "state " + Main.curState);
    }

    static string Notice() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text;

    static string Error(int code) => ErrorTemplateVODataCenter.GetTemplateVO(code, true).display;

    // The wave detail of the level map's first level.
    void FirstLevel(string fightTimes)
    {
        Assert.True(Open<UIFbLevelPanel>("City/UIFbLevelPanel", "click City/MainCityUIPanel/OnInstanceBtnClicked"));
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "wait 5", "click City/UIFbLevelPanel/FbLevelNormalItem.OnClick"));
        Assert.True(Run(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel").lblFightTimes.text == fightTimes, 300));
    }

    bool Open<T>(string path, params string[] steps) where T : UIPanelCtrlBase
    {
        Do(steps);
        return Run(() => Panel<T>(path) != null, 500);
    }

    [Fact]
    public void J06_TheFirstWaveIsWonFromTheLevelMapAndTheServerKeepsItsStars()
    {
        City();
        Assert.Equal(10101, RoleDataCenter.roleInfoData.roleWarBean.maxWave);
        FirstLevel("3/3");
        int physical = Role.Physical;
        long gold = Role.Gold;

        Do("click City/FbWaveDetailPanel/OnBtnFightClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVE && LevelManagerBattle.IsFormation() && !LoadingManager.IsLoading(), 2000), "state " + Main.curState);
        Do("click Battle/UIBattlePostedPanel/Fight");
        Assert.True(Run(() => Panel<FbJieSuanUIpanel>("Battle/FbJieSuanUIpanel") != null, 3000));
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.True(Panel<FbJieSuanUIpanel>("Battle/FbJieSuanUIpanel").winPanel.gameObject.activeSelf);

        Assert.Equal(3, Role.Waves[10101].star);
        Assert.Equal(1, Role.Waves[10101].num);
        Assert.Equal(10102, Role.MaxWave);
        Assert.Equal(physical - 6, Role.Physical);
        Assert.Equal(gold + 100, Role.Gold);
        Assert.Equal(1, Role.ItemCount(41));
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleWarBean.maxWave == 10102, 100));
        Assert.Equal(3, BattleFieldDataCenter.GetWaveStateInfo(101, 10101).star);
        BackToCity("click Battle/FbJieSuanUIpanel/FbJieSuanWinUIPanel.OnBtnReturnToCityClicked");
    }

    [Fact]
    public void J06_AThreeStarWaveIsSweptForItsFightsLeftAndOneResetADayBuysThemAgain()
    {
        CityAt(8, role =>
        {
            role.Wave(10101).star = 3;
            role.Diamond = 100;
        });
        FirstLevel("3/3");
        int physical = Role.Physical;
        Do("click City/FbWaveDetailPanel/OnBtnSaoDangManyTimesClicked");
        Assert.True(Open<FbSaoDangResultpanel>("City/FbSaoDangResultpanel"));
        Assert.Equal(string.Format(StormLocalization.Get("Fb_Complete_SD_Times"), 3), Panel<FbSaoDangResultpanel>("City/FbSaoDangResultpanel").lblSaoDangTimes.text);
        Assert.Equal(3, Role.Waves[10101].num);
        Assert.Equal(physical - 18, Role.Physical);
        Assert.Equal(300, Role.Gold);
        Assert.Equal(3, Role.ItemCount(41));
        Do("click City/FbSaoDangResultpanel/OnClick");
        Assert.True(Run(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel")?.lblFightTimes.text == "0/3", 300));
        Assert.True(Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel").resetBtn.activeSelf);

        Assert.True(Open<FbResetUIPanel>("City/FbResetUIPanel", "click City/FbWaveDetailPanel/OnResetBtnClicked"));
        Assert.True(Run(() => Panel<FbResetUIPanel>("City/FbResetUIPanel").lableCost.text == "20", 100));
        Do("click City/FbResetUIPanel/OnOkBtnClicked");
        Assert.True(Run(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel")?.lblFightTimes.text == "3/3", 300));
        Assert.Equal(0, Role.Waves[10101].num);
        Assert.Equal(1, Role.Waves[10101].resetTimes);
        Assert.Equal(80, Role.Diamond);

        // VIP 0 resets a wave once a day.
        Do("click City/FbWaveDetailPanel/OnBtnSaoDangManyTimesClicked");
        Assert.True(Run(() => Role.Waves[10101].num == 3, 300));
        Assert.True(Open<FbSaoDangResultpanel>("City/FbSaoDangResultpanel", "click City/FbSaoDangResultpanel/OnClick"));
        Assert.True(Open<FbResetUIPanel>("City/FbResetUIPanel", "wait 10", "click City/FbWaveDetailPanel/OnResetBtnClicked"));
        Assert.True(Run(() => Panel<FbResetUIPanel>("City/FbResetUIPanel").cannotBuyGroup.activeSelf, 100));
        Tips();
        Do("click City/FbResetUIPanel/OnOkBtnClicked", "wait 10");
        Settle();
        Assert.Contains(StormLocalization.Get("FB_0ResetTimes"), Tips());
        Assert.Equal(3, Role.Waves[10101].num);
        Assert.Equal(80, Role.Diamond);
    }

    [Fact]
    public void J06_ALevelsStarChestIsGivenOnceItsStarsAreReached()
    {
        CityAt(1, role => role.Wave(10101).star = 3);
        FirstLevel("3/3");
        UIPanelManagerLocal.instance.OpenPanel("City/FbStarAwardUIpanel", 3, 101, EmAwardLevel.ONE, EmAwardState.CAN_GET, 1, true);
        Assert.True(Open<FbStarAwardUIpanel>("City/FbStarAwardUIpanel"));
        Assert.True(Panel<FbStarAwardUIpanel>("City/FbStarAwardUIpanel").button.isEnabled);
        Do("click City/FbStarAwardUIpanel/OnBtnGetStarAwardClicked");
        Assert.True(Run(() => Role.Gold == 1000, 300));
        Assert.Contains(1, Role.ChestsClaimed[101]);
        Assert.True(Run(() => BattleFieldDataCenter.GetLevelInfo(101).GiftInfoList.Exists(g => g.giftId == 1 && g.state == 2), 100));

        // The second chest wants 6 stars: its panel offers nothing, and the server refuses a claim.
        UIPanelManagerLocal.instance.OpenPanel("City/FbStarAwardUIpanel", 6, 101, EmAwardLevel.TWO, EmAwardState.CAN_GET, 2, true);
        Assert.True(Open<FbStarAwardUIpanel>("City/FbStarAwardUIpanel"));
        Assert.False(Panel<FbStarAwardUIpanel>("City/FbStarAwardUIpanel").button.isEnabled);
        WarCGMessage.CG_War_getReward(101, 2);
        Assert.True(Run(() => Notice() == Error(WarArea.NotEnoughStars), 300));
        Assert.Equal(1000, Role.Gold);
        Assert.DoesNotContain(2, Role.ChestsClaimed[101]);
    }

    [Fact]
    public void J06_AWaveBeyondTheRolesProgressIsRefusedAndNoBattleStarts()
    {
        City();
        FirstLevel("3/3");
        UIPanelManagerLocal.instance.ClosePanel("City/FbWaveDetailPanel");
        UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailPanel", 102, 10201);
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel", "wait 5", "click City/FbWaveDetailPanel/OnBtnFightClicked"));
        Assert.True(Run(() => Notice() == Error(WarArea.WaveClosed), 300));
        Assert.Equal(GameState.GS_CITY, Main.curState);
        Assert.Equal(0, Role.StartedWave);
        Assert.False(Role.Waves.ContainsKey(10201));
    }

    [Fact]
    public void J06_ALostWaveKeepsNoStarsAndTakesNoStamina()
    {
        CityAt(1, role => role.MaxWave = 10401);
        UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailPanel", 104, 10401);
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel"));
        Assert.True(Run(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel").lblFightTimes.text == "3/3", 300));
        int physical = Role.Physical;
        Do("click City/FbWaveDetailPanel/OnBtnFightClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVE && LevelManagerBattle.IsFormation() && !LoadingManager.IsLoading(), 2000), "state " + Main.curState);
        Do("click Battle/UIBattlePostedPanel/Fight");
        Assert.True(Run(() => Panel<FbJieSuanUIpanel>("Battle/FbJieSuanUIpanel") != null, 3000));
        Assert.False(LevelManagerBattle.isBattleWin);
        Assert.True(Panel<FbJieSuanUIpanel>("Battle/FbJieSuanUIpanel").losePanel.gameObject.activeSelf);
        Assert.Equal(0, Role.Wave(10401).star);
        Assert.Equal(0, Role.Wave(10401).num);
        Assert.Equal(physical, Role.Physical);
        Assert.Equal(0, Role.Gold);
        Assert.Equal(10401, Role.MaxWave);
        Assert.Equal(0, Role.StartedWave);
        BackToCity("click Battle/FbJieSuanUIpanel/FbJieSuanLoseUIPanel.OnBtnReturnToCityClicked");
    }

    [Fact]
    public void J06_AWaveWithAPvpCheckIsOpenedByWinningTheCheck()
    {
        CityAt(1, role => role.MaxWave = 10103);
        UIPanelManagerLocal.instance.OpenPanel("City/FbWaveDetailPanel", 101, 10103);
        Assert.True(Open<FbWaveDetailPanel>("City/FbWaveDetailPanel"));
        Assert.True(Run(() => Panel<FbWaveDetailPanel>("City/FbWaveDetailPanel").lblFightTimes.text == "3/3", 300));
        Do("click City/FbWaveDetailPanel/OnBtnFightClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVP, 1000), "state " + Main.curState);
        Assert.Equal(1, Role.Wave(10103).isPvp);
        Assert.Equal(1, BattleFieldDataCenter.GetWaveStateInfo(101, 10103).isPvp);
        Assert.Equal(0, Role.Wave(10103).num);
        Assert.Equal(10103, BattleFieldDataCenter.CurPVPCheckWaveID);
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 5000));
        Assert.True(Open<UIFbLevelPanel>("City/UIFbLevelPanel", "click Battle/PVPResultPanel/OnBtnOKClicked"));
        Assert.Equal(GameState.GS_LEVELMAP, Main.curState);
        BackToCity("click City/UIFbLevelPanel/OnClickBack");
    }

    [Fact]
    public void J07_TheDailyInstanceIsFoughtFromTheKunLunMirrorAndGivesItsAwards()
    {
        CityAt(14, role => { });
        Tap("KunLunMirror");
        Assert.True(Open<DailyInstance>("City/DailyInstance"));
        Assert.Equal(StormLocalization.Get("DailyInstance_Level_1"), Panel<DailyInstance>("City/DailyInstance").lblCurInstance.text);
        Do("click City/DailyInstance/OnChallengeBtnClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVE && LevelManagerBattle.IsFormation() && !LoadingManager.IsLoading(), 2000), "state " + Main.curState);
        Do("click Battle/UIBattlePostedPanel/Fight");
        Assert.True(Run(() => Panel<DailyResultPanel>("Battle/DailyResultPanel") != null, 3000));
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(1, Role.DailyUsed);
        // One kill of score 10: 200 silver for each 10, and the 500 bonus past 5.
        Assert.Equal(700, Role.Gold);
        Do("click Battle/DailyResultPanel/OnBtnReturnToCityClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 2000));
    }

    [Fact]
    public void J07_AHigherInstanceWantsItsLevelAndTheDaysChallengesEnd()
    {
        CityAt(14, role =>
        {
            role.DailyDay = DateTime.Today;
            role.DailyUsed = 2;
        });
        Tap("KunLunMirror");
        Assert.True(Open<DailyInstance>("City/DailyInstance"));
        Do("click City/DailyInstance/OnNextBtnClicked", "click City/DailyInstance/OnChallengeBtnClicked", "wait 5");
        Settle();
        Assert.Contains(string.Format(StormLocalization.Get("DailyInstance_OpenLv"), 30), Tips());

        Do("click City/DailyInstance/OnPrevBtnClicked", "click City/DailyInstance/OnChallengeBtnClicked");
        Assert.True(Run(() => Notice() == Error(WarDailyArea.NoChallenges), 300));
        Settle();
        Assert.Equal(GameState.GS_CITY, Main.curState);
        Assert.Equal(0, Role.DailyStartedType);
        Assert.Equal(0, Role.Gold);
    }

    [Fact]
    public void J28_TheWorldBossIsFoughtWithTheLineupAndItsDamageRanksTheRole()
    {
        CityAt(28, role => { });
        Tap("GuillotineForMonsters");
        Assert.True(Open<WorldBossUIPanel>("City/WorldBossUIPanel"));
        Assert.True(Run(() => Panel<WorldBossUIPanel>("City/WorldBossUIPanel").lblTodayCanFightTimes.text == "5/5", 300));
        Assert.Equal("100%", Panel<WorldBossUIPanel>("City/WorldBossUIPanel").lblRemainBlood.text);
        Do("click City/WorldBossUIPanel/OnFightBtnClicked");
        Assert.True(Run(() => Role.WorldBossUsed == 1, 300));
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVP, 1000), "state " + Main.curState);
        Assert.True(Run(() => Panel<WorldBossResultPanel>("Battle/WorldBossResultPanel") != null, 5000));
        long hurt = PvpDataCenter.worldBossBattleResult.hurt;
        Assert.True(hurt > 0);
        Assert.Equal(hurt, Role.Gold);
        Do("click Battle/WorldBossResultPanel/OnBtnOKClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && Panel<WorldBossUIPanel>("City/WorldBossUIPanel") != null, 2000));
        Assert.True(Run(() => WorldBossDataCenter.worldBossInfo?.hurt == hurt, 300));
        Assert.Equal("4/5", Panel<WorldBossUIPanel>("City/WorldBossUIPanel").lblTodayCanFightTimes.text);
        Assert.Equal(1, WorldBossDataCenter.worldBossInfo.ranking);
        Assert.Equal(100000 - hurt, WorldBossDataCenter.worldBossInfo.hp);
        Assert.Equal("1", Panel<WorldBossUIPanel>("City/WorldBossUIPanel").lblMyRank.text);
    }

    [Fact]
    public void J28_FightsSpentElsewhereAreRefusedAndMoreAreBoughtWithDiamonds()
    {
        CityAt(28, role => role.Diamond = 30);
        Tap("GuillotineForMonsters");
        Assert.True(Open<WorldBossUIPanel>("City/WorldBossUIPanel"));
        WorldBossUIPanel panel = Panel<WorldBossUIPanel>("City/WorldBossUIPanel");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "5/5", 300));

        // The day's fights were spent on another device: the server refuses and the panel shows the buy.
        Role.WorldBossDay = DateTime.Today;
        Role.WorldBossUsed = 5;
        Do("click City/WorldBossUIPanel/OnFightBtnClicked");
        Assert.True(Run(() => Notice() == Error(BossArea.NoFights), 300));
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "0/5" && panel.btnBuyTimes.gameObject.activeSelf, 300));
        Assert.Equal(GameState.GS_CITY, Main.curState);
        Assert.Equal("20", panel.lblBuyTimesDiamond.text);

        Do("click City/WorldBossUIPanel/OnBuyFightTimesClicked");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "1/5", 300));
        Assert.Equal(10, Role.Diamond);
        Assert.Equal(1, Role.WorldBossBought);
        Assert.True(panel.btnFight.gameObject.activeSelf);
    }

    // The god-of-war event: the city has no entry to it (its entrance panel is not in the project), so the person's way
    // in is the program's own Main.StartEnhanceBattleScene, and the started wave's battle has no starter in the project
    // either (Main.StartWarHighestPVEScene has no caller): the job runs up to the wave the server has started.
    void EnterWarHighest(Action<RoleState> given = null)
    {
        CityAt(32, given ?? (role => { }));
        Main.StartEnhanceBattleScene();
        Assert.True(Run(() => Main.curState == GameState.GS_WARHIGHEST && Panel<WarhighestPveUIpanel>("WarHighest/WarHighestPveUIpanel") != null && !LoadingManager.IsLoading(), 2000), "state " + Main.curState);
        Assert.True(Run(() => WarhighestDataCenter.GetWarhighestLevelData(1) != null, 300));
    }

    [Fact]
    public void J29_AWaveOfTheWeeksFirstLevelIsStartedWithItsHeroes()
    {
        EnterWarHighest();
        Assert.Equal(8, WarhighestDataCenter.GetHerolist(1).Count);
        Assert.Equal("0", Panel<WarhighestPveUIpanel>("WarHighest/WarHighestPveUIpanel").totalScore.text);
        LevelManagerWarhighest.instance.ClickOneLevel(0);
        Assert.True(Open<WarhighestChooseUIPanel>("WarHighest/WarHighestChoosePanel"));
        WarhighestChooseUIPanel choose = Panel<WarhighestChooseUIPanel>("WarHighest/WarHighestChoosePanel");
        Assert.True(Run(() => choose.wavelist.itemInfoList.Count == 2, 300));
        Assert.Equal(StormLocalization.Get("WarHighest_Level_1"), choose.levelNameLabel.text);
        Do("click WarHighest/WarHighestChoosePanel/UIWarhighestChooseItemCtrl.OnClick");
        Assert.True(Run(() => WarhighestDataCenter.isInwarhighestBattle, 300));
        Assert.Equal(95101, Role.WarhighestStarted);
        BackToCity("click WarHighest/WarHighestPveUIpanel/CloseClick");
    }

    // J29: the ranking lists the roles by their total score, the role's own rank and score beside it.
    [Fact]
    public void J29_TheRankingListsTheRoleWithItsScore()
    {
        EnterWarHighest(role => role.WarhighestScores[1] = 120);
        Assert.True(Open<UIWarHighestRankingPanel>("City/WarHighestRankingPanel", "click WarHighest/WarHighestPveUIpanel/OnBtnViewRankPanelClicked"));
        UIWarHighestRankingPanel panel = Panel<UIWarHighestRankingPanel>("City/WarHighestRankingPanel");
        Assert.True(Run(() => panel.rankGrid.itemInfoCount == 1, 300));
        WarhighestRankBean row = panel.rankGrid.itemObjList[0].GetComponent<UIWarHighestRankItemDetail>().rankInfo;
        Assert.Equal(("Tester", 120, 1), (row.roleName, row.score, row.rank));
        Assert.Equal(("1", "120"), (panel.selftRankLabel.text, panel.selfScoreLabel.text));
        BackToCity("click City/WarHighestRankingPanel/CloseClick", "click WarHighest/WarHighestPveUIpanel/CloseClick");
    }

    [Fact]
    public void J29_ALevelOpensOnlyOnceTheOneBeforeHasAScore()
    {
        EnterWarHighest();
        Assert.Equal(0, WarhighestDataCenter.GetWarhighestLevelData(1).isOpen);
        WarhighestCGMessage.CG_WarHighest_Start(95201);
        Assert.True(Run(() => Notice() == Error(WarhighestArea.LevelClosed), 300));
        Assert.False(WarhighestDataCenter.isInwarhighestBattle);
        Assert.Equal(0, Role.WarhighestStarted);
        BackToCity("click WarHighest/WarHighestPveUIpanel/CloseClick");
    }
}

