using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServerStandIn;
using UnityEngine;
using Xunit;

// Jobs J35-J41 from the main city: the rankings, worship and ballot, the club (finding, joining, entering its scene, its
// info, contributions and score boxes), and in the club its dice, red packets, boss and battle.
public class JobsETests : GameSession
{
    RoleState Role => server.FindUser(1).Role;

    static List<string> Tips()
    {
        return TakeTips();
    }

    static string Error(int code) => ErrorTemplateVODataCenter.GetTemplateVO(code, true).display;

    static string Notice() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text;

    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    // The main city reached by a role at a level and with goods: the role's state set on the server as it first loads (as
    // an operator would), and sent again as its load.
    void CityAt(int lv, int diamond = 0, int silver = 0)
    {
        server.Loading.Insert(0, call =>
        {
            RoleState role = call.Role;
            role.Lv = lv;
            role.Diamond = diamond;
            role.Gold = silver;
            call.Reply(NetMessageType.GC_Loading_Role, new GC_Loading_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean(), roleResBean = role.ResBean(), roleWarBean = role.WarBean() }.Write);
            GC_Load_OpenFunction_Msg open = new GC_Load_OpenFunction_Msg { feedback = 1000 };
            foreach (int id in role.OpenFunctions()) open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = id });
            call.Reply(NetMessageType.GC_Load_OpenFunction, open.Write);
        });
        Assert.True(ReachCity());
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Tester", 500));
        Settle();
        Assert.Equal(lv, RoleDataCenter.roleInfoData.roleInfoBean.lv);
        Tips();
    }

    // The club list, from the main city's club button.
    void ClubList()
    {
        Do("click City/MainCityUIPanel/OnArmyBtnClicked");
        Assert.True(Open<ClubAddUIPanel>("City/ClubAddUIPanel"));
        Assert.True(Run(() => Panel<ClubAddUIPanel>("City/ClubAddUIPanel").allClubGrid.itemInfoCount > 0, 500));
    }

    // Joins the first club of the list (open to anyone) and enters its scene.
    Club JoinAndEnter()
    {
        ClubList();
        Do("click City/ClubAddUIPanel/ClubAddItemCtrl.OnApplyOrJoinBtnClicked", "wait-panel Global/UILogPanel", "click Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB && Panel<ClubMainUIPanel>("Club/ClubMainUIPanel") != null, 1500));
        Settle();
        Tips();
        return Role.Club;
    }

    // The person taps a building of the scene.
    void Tap(EmBuildingName building)
    {
        IrregularObject target = UnityEngine.Object.FindObjectsOfType<IrregularObject>().First(b => b.buldingName == building);
        target.OnPressEvent(true);
        target.OnClick();
        Settle();
    }

    [Fact]
    public void J35_ThePowerBoardListsTheRoleWithItsLineupPowerAndItsOwnRank()
    {
        CityAt(10);
        Do("click City/MainCityUIPanel/OnRankingBtnClicked");
        Assert.True(Open<UITotalRankingPanel>("City/TotalRankingPanel"));
        UITotalRankingPanel panel = Panel<UITotalRankingPanel>("City/TotalRankingPanel");
        Assert.True(Run(() => panel.rankGrid.itemInfoCount > 0 && panel.selftRankLabel.text == "1", 300));
        UIRankItemDetail first = panel.rankGrid.GetItemObjectByDataIndex(0).GetComponent<UIRankItemDetail>();
        Assert.Equal("Tester", first.nameLabel.text);
        Assert.True(Role.FightPower() > 0);
        Assert.Equal(Role.FightPower().ToString(), first.fightLabel.text);
        Assert.Equal(Role.FightPower().ToString(), panel.selfValueLabel.text);
        Assert.Equal((int)ERankingType.FightPowerLowRanking, RankingDataCenter.rankingList.rankType);
    }

    [Fact]
    public void J35_TheClubTabShowsTheClubsOfTheServerByRank()
    {
        CityAt(10);
        Do("click City/MainCityUIPanel/OnRankingBtnClicked");
        Assert.True(Open<UITotalRankingPanel>("City/TotalRankingPanel"));
        UITotalRankingPanel panel = Panel<UITotalRankingPanel>("City/TotalRankingPanel");
        Assert.True(Run(() => panel.rankGrid.itemInfoCount > 0, 300));
        panel.listCtrl.itemList[1].SendMessage("OnClick");
        Assert.True(Run(() => panel.rankGrid.GetItemObjectByDataIndex(0).GetComponent<UIRankClubItemDetail>() != null, 300));
        Settle();
        Assert.Equal(ClubWorld.Of(server).Clubs.Count, panel.rankGrid.itemInfoCount);
        Assert.Equal(ClubWorld.Of(server).Ranked()[0].Name, panel.rankGrid.GetItemObjectByDataIndex(0).GetComponent<UIRankClubItemDetail>().nameLabel.text);
    }

    [Fact]
    public void J36_AWorshipPaysSilverOnceADayAndEarnsABallotThatIsRanked()
    {
        CityAt(30);
        JoinAndEnter();
        long silver = Role.Gold, reward = StaticDataCenter.GetConstVO().worshipReward;
        // The money bar over the club's shop: its silver "+" opens the worship.
        Tap(EmBuildingName.ClubTreasury);
        Assert.True(Open<CombineShopPanel>("City/CombineShopPanel"));
        UIMoneyCtrl bar = UIMoneyPanel.instance.silverCtrl;
        Assert.True(bar.moneyAddButton.gameObject.activeSelf);
        Assert.Equal(MUtils.FormatNumber(silver), bar.moneyNum.text);
        bar.OnAddBtnClicked();
        Assert.True(Open<ImpressPanel>("City/ImpressPanel"));
        Do("click City/ImpressPanel/OnWorshipBtnClicked", "wait 20");
        Assert.True(Run(() => Panel<ImpressPanel>("City/ImpressPanel").lblWorshipTimes.text == "1", 300));
        Assert.Equal(silver + reward, Role.Gold);
        Assert.Equal(Role.Gold, RoleDataCenter.roleInfoData.roleResBean.gold);

        Do("click City/ImpressPanel/OnWorshipBtnClicked", "wait 20");
        Assert.True(Run(() => Notice() == Error(ImpressArea.Worshipped), 300));
        Assert.Equal(silver + reward, Role.Gold);

        Do("click Global/UILogPanel/Sure", "wait 5");
        Panel<ImpressPanel>("City/ImpressPanel").tabCtrl.SelectTab(ImpressPanel.TAB_INDEX_BALLOT);
        Do("click City/ImpressPanel/OnBallotBtnClicked", "wait 20");
        Assert.True(Run(() => Role.Ballots.Count == 1 && Panel<ImpressPanel>("City/ImpressPanel").lblBallotList.text == Role.Ballots[0].BallotCode + "  1", 300));
        Panel<ImpressPanel>("City/ImpressPanel").tabCtrl.SelectTab(ImpressPanel.TAB_INDEX_RANKS);
        Assert.True(Run(() => Panel<ImpressPanel>("City/ImpressPanel").lblRankList.text == "1  Tester  " + Role.Ballots[0].BallotCode, 300));
    }

    [Fact]
    public void J37_JoiningAnOpenClubEntersItsSceneAndTheHallShowsItsInfo()
    {
        CityAt(30);
        Club club = JoinAndEnter();
        Assert.Equal("蜀汉", club.Name);
        Assert.Contains(Role, club.Members);
        Assert.Equal(club.Id, RoleDataCenter.roleInfoData.roleInfoBean.clubId);
        Assert.Equal(club.Id, ClubDataCenter.clubInfo.id);
        Assert.Equal(Club.Member, ClubDataCenter.myInfo.title);
        Assert.True(LevelManagerClub.instance != null && Panel<SceneUIPanel>("Club/SceneUIPanelClub") != null);

        Tap(EmBuildingName.ClubHall);
        Assert.True(Open<UIClubInfoPanel>("Club/ClubInfoPanel"));
        UIClubInfoPanel info = Panel<UIClubInfoPanel>("Club/ClubInfoPanel");
        Assert.Equal("蜀汉", info.detailPage.lblName.text);
        Assert.Equal("诸葛亮", info.detailPage.lblLeader.text);
        Assert.False(info.detailPage.btnDissolve.activeSelf);
        Assert.True(info.detailPage.btnQuit.activeSelf);
        info.tabCtrl.SelectTab(UIClubInfoPanel.TAB_INDEX_MEMBER_PAGE);
        Assert.True(Run(() => info.memberPage.lblMemberCount.text == club.Members.Count.ToString(), 300));
    }

    [Fact]
    public void J38_ARollAndItsSettlementGiveTheCountsRewardAndAddItToTheClub()
    {
        CityAt(30);
        Club club = JoinAndEnter();
        Tap(EmBuildingName.ClubShakeDice);
        Assert.True(Open<UIClubShakeCubePanel>("Club/ShakeDicePanel"));
        Assert.Equal("3/3", Panel<UIClubShakeCubePanel>("Club/ShakeDicePanel").lblLeftFreeShakeTimes.text);
        Do("click Club/ShakeDicePanel/OnBtnShakeClicked");
        Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 1, 300));
        int images = Role.DiceImages;
        Assert.Equal(images, ClubShakeDiceDataCenter.shakeDiceData.imageCount);
        Assert.Equal("2/3", Panel<UIClubShakeCubePanel>("Club/ShakeDicePanel").lblLeftFreeShakeTimes.text);

        long silver = Role.Gold;
        Do("click Club/ShakeDicePanel/OnBtnGetAwardClicked");
        Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 0, 300));
        Assert.Equal(silver + 2000 * (images + 1), Role.Gold);
        Assert.Equal(images, club.DiceImages);
        Assert.Equal(images, ClubShakeDiceDataCenter.shakeDiceBestPlayerData.imageCount);
    }

    [Fact]
    public void J39_APacketSentForDiamondsIsGrabbedByAMemberOnce()
    {
        CityAt(30, 500);
        Club club = JoinAndEnter();
        Tap(EmBuildingName.ClubRedEnvelope);
        Assert.True(Open<ClubRedPacketPanel>("Club/ClubRedPacket"));
        ClubRedPacketPanel panel = Panel<ClubRedPacketPanel>("Club/ClubRedPacket");
        panel.tabCtrl.SelectTab(ClubRedPacketPanel.TAB_INDEX_SEND_REDPACKET_PAGE);
        Do("click Club/ClubRedPacket/ClubRedPacketSendCtrl.OnSendRedPackageClicked", "wait-panel Club/ClubRedPacketSendChoosePanel", "wait 5",
            "click Club/ClubRedPacketSendChoosePanel/ClubRedPacketSendChooseItem.OnSendRedPackageBtnClicked");
        Assert.True(Run(() => ClubRedPacketDataCenter.sendTimes == 1 && ClubRedPacketDataCenter.roleGiftInfoList.Count == 1, 300));
        Assert.Equal(450, Role.Diamond);
        Assert.Equal(450, RoleDataCenter.roleInfoData.roleResBean.diamond);
        Assert.Single(club.SentPackets);

        long silver = Role.Gold;
        panel.tabCtrl.SelectTab(ClubRedPacketPanel.TAB_INDEX_PICK_REDPACKET_PAGE);
        Do("wait 5", "click Club/ClubRedPacket/ClubRPPickRoleSendLogItem.OnBtnPickClicked");
        Assert.True(Run(() => ClubRedPacketDataCenter.getTimes == 1 && ClubRedPacketDataCenter.roleGiftInfoList[0].isGet == 1, 300));
        int got = club.SentPackets[0].Taken.Single().count;
        Assert.True(got > 0);
        Assert.Equal(silver + got, Role.Gold);
        Assert.Equal(got, ClubRedPacketDataCenter.myGiftInfoList[0].itemCount);

        Do("click Club/ClubRedPacket/ClubRPPickRoleSendLogItem.OnBtnPickClicked");
        Assert.True(Run(() => Notice() == Error(ClubGiftArea.AlreadyGot), 300));
        Assert.Equal(silver + got, Role.Gold);
    }

    [Fact]
    public void J40_AFightWithTheClubBossStartsItsReplayAndLeavesTheDamageOnTheBoss()
    {
        CityAt(30);
        Club club = JoinAndEnter();
        Tap(EmBuildingName.ClubInstance);
        Assert.True(Open<ClubBossUIPanel>("Club/ClubWorldBossUIPanel"));
        ClubBossUIPanel panel = Panel<ClubBossUIPanel>("Club/ClubWorldBossUIPanel");
        Assert.True(Run(() => ClubBossDataCenter.clubBossInfo != null && panel.lblTodayCanFightTimes.text == "3/3", 300));
        Assert.Equal(5000, ClubBossDataCenter.clubBossInfo.hp);

        panel.dragClubBoss1.mClickCallBack();
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB_PVP, 300));
        Assert.Equal(2, Role.BossTimes);
        long hurt = club.BossHurt[Role];
        Assert.True(hurt > 0);
        Assert.Equal(5000 - hurt, club.BossHp);
        Assert.Equal(Role.Heroes.Count(h => Role.Lineup.ContainsValue(h.key)), PvpDataCenter.leftInfo.heroBeanList.Count);
        Assert.Equal(StormLocalization.Get("ArmyBoss_Name_1"), PvpDataCenter.rightInfo.name);
    }

    [Fact]
    public void J40_BuyingAClubBossAttemptTakesItsPriceInDiamondsAndAddsAFight()
    {
        CityAt(30, 500);
        JoinAndEnter();
        Tap(EmBuildingName.ClubInstance);
        Assert.True(Open<ClubBossUIPanel>("Club/ClubWorldBossUIPanel"));
        ClubBossUIPanel panel = Panel<ClubBossUIPanel>("Club/ClubWorldBossUIPanel");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "3/3", 300));

        Do("click Club/ClubWorldBossUIPanel/ClickAddFightCount");
        Assert.True(Open<UIDailyBuyChallege>("City/UIDailyBuyChallege"));
        Assert.Equal("20", Panel<UIDailyBuyChallege>("City/UIDailyBuyChallege").lblPrice.text);
        Do("click City/UIDailyBuyChallege/OnOkBtnClicked");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "4/3", 300));
        Assert.Null(Panel<UIDailyBuyChallege>("City/UIDailyBuyChallege"));
        Assert.Equal(4, ClubBossDataCenter.clubBossInfo.surplustimes);
        Assert.Equal((4, 1, 480), (Role.BossTimes, Role.BossBought, Role.Diamond));
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 480, 100));
    }

    [Fact]
    public void J41_TheClubBattleShowsTheCastlesOfTheClubsLevelAndItsStatus()
    {
        CityAt(30);
        JoinAndEnter();
        Do("click Club/ClubMainUIPanel/EnterClubBattle");
        Assert.True(Open<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel"));
        UIClubFbEntrancePanel panel = Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel");
        Assert.Equal(4, ClubBattleDataCenter.castleCount);
        Assert.Equal(new[] { "汜水关·守城", "虎牢关·守城", "长坂坡·守城", "赤壁·守城" }, panel.castles.Select(c => c.labelPve.text));
        Assert.Equal(StormLocalization.Get("clubfb_status_" + ClubBattleArea.Status()), panel.lblStatus.text);
        Assert.Equal(1, ClubBattleDataCenter.selectLevel);

        Do("click Club/ClubFbEntrancePanel/OnRankBtnClicked");
        Assert.True(Run(() => Panel<ClubFBRankPanel>("Club/ClubFBRankPanel")?.rankGrid.itemInfoCount == 1, 300));
    }

    // The club world's clock in the fight's hours (battleTime) or after them (closeTime).
    void Clock(bool fighting)
    {
        int hour = Goods.Int(ClubWorld.Constants, fighting ? "battleTime" : "closeTime");
        StandIn.Shift = DateTime.Today.AddHours(hour) - DateTime.Now;
    }

    // The club battle's castles, entered from the club's main panel; then a click on the first castle.
    UIClubFbEntrancePanel FirstCastle()
    {
        Do("click Club/ClubMainUIPanel/EnterClubBattle");
        Assert.True(Open<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel"));
        UIClubFbEntrancePanel entrance = Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel");
        entrance.castles[0].OnCastlePVE();
        return entrance;
    }

    [Fact]
    public void J41_AHeroSentToHelpInACastleIsOnItsTowersInTheGuardsBattleThatWonBeatsTheGuards()
    {
        CityAt(30);
        Club club = JoinAndEnter();
        Clock(false);
        UIClubFbEntrancePanel entrance = FirstCastle();
        Assert.True(Open<ClubFbHelpHeroPanel>("Club/ClubFbHelpHeroPanel"));
        ClubFbHelpHeroPanel help = Panel<ClubFbHelpHeroPanel>("Club/ClubFbHelpHeroPanel");
        Assert.Equal("汜水关·守城", help.lblCastleName.text);
        Assert.False(help.btnChallenge.activeSelf);
        Do("click Club/ClubFbHelpHeroPanel/ClubFbHeroItem.OnClick");
        Assert.True(Run(() => ClubBattleDataCenter.myCastleId == 11 && help.helperGrid.itemInfoCount == 1, 300));
        CastleHelp sent = Assert.Single(club.Helpers);
        Assert.Equal(Role, sent.Role);
        Assert.Equal(11, sent.CastleId);
        Assert.Equal(sent.Hero.key, help.helperGrid.GetItemObjectByDataIndex(0).GetComponent<ClubFbHeroItem>().clubHeroHelpInfo.heroDetailed.key);
        Assert.Equal(string.Format(StormLocalization.Get("club_help_num"), 1, 5), help.lblHelpNum.text);

        Clock(true);
        entrance.castles[0].OnCastlePVE();
        Assert.True(Run(() => help.btnChallenge.activeSelf, 300));
        Do("click Club/ClubFbHelpHeroPanel/OnChallengeBtnClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB_PVE && !LoadingManager.IsLoading() && LevelManagerBattle.IsFormation(), 2000));
        Assert.Equal(10101, Main.waveID);
        Assert.Contains(LevelTowerHero.freeHeroList, h => h.roleKey == Role.Key && h.heroBean.key == sent.Hero.key);

        Do("click Battle/UIBattlePostedPanel/Fight");
        Assert.True(Run(() => Panel<ClubFbResultPanel>("Battle/ClubFbResultPanel") != null, 3000));
        Assert.True(LevelManagerBattle.isBattleWin);
        Assert.Equal(1, club.Castles[11].isCompletePve);
        Do("click Battle/ClubFbResultPanel/OnBtnOK");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB_BATTLE && !LoadingManager.IsLoading() && Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel") != null, 2000));
    }

    // As an operator would: the role helps in the first castle, whose guards are beaten, with the castle's challenges left.
    CastleHelp HelperOfABeatenCastle(Club club, int challenges)
    {
        Clock(true);
        Do("click Club/ClubMainUIPanel/EnterClubBattle");
        Assert.True(Open<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel"));
        CastleHelp help = new CastleHelp { Role = Role, CastleId = 11, Hero = Role.Heroes[0] };
        club.Helpers.Add(help);
        club.Castles[11].isCompletePve = 1;
        club.Castles[11].challenge = (byte)challenges;
        UIClubFbEntrancePanel entrance = Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel");
        Do("click Club/ClubMainUIPanel/EnterClubBattle");
        Assert.True(Run(() => entrance.castles[0].labelPve.text == "汜水关·攻城", 300));
        entrance.castles[0].OnCastlePVE();
        Assert.True(Open<ClubFbPVPPanel>("Club/ClubFbPVPPanel"));
        Assert.Equal("汜水关·攻城", Panel<ClubFbPVPPanel>("Club/ClubFbPVPPanel").lblCastleName.text);
        Assert.Equal(challenges.ToString(), Panel<ClubFbPVPPanel>("Club/ClubFbPVPPanel").lblChallenge.text);
        return help;
    }

    [Fact]
    public void J41_TheLordOfABeatenCastleIsChallengedWithTheLineupSavedThere()
    {
        CityAt(30);
        Club club = JoinAndEnter();
        CastleHelp help = HelperOfABeatenCastle(club, 3);
        Do("click Club/ClubFbPVPPanel/OnLineUpBtnClicked");
        Assert.True(Open<ClubFbPvpLineUpPanel>("Club/ClubFbPvpLineUpPanel"));
        ClubFbHeroItem second = Panel<ClubFbPvpLineUpPanel>("Club/ClubFbPvpLineUpPanel").heroGrid.GetItemObjectByDataIndex(1).GetComponent<ClubFbHeroItem>();
        second.OnClick();
        Do("click Club/ClubFbPvpLineUpPanel/OnSaveBtnClicked");
        Assert.True(Run(() => help.PvpLineup.Count == 1, 300));
        Assert.Equal(second.myHeroData.heroServerData.key, help.PvpLineup[0].key);

        Do("click Club/ClubFbPVPPanel/OnChallengeBtnClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB_PVP, 300));
        Assert.Equal(2, club.Castles[11].challenge);
        Assert.Equal(second.myHeroData.heroServerData.heroId, Assert.Single(PvpDataCenter.leftInfo.heroBeanList).heroId);
        Assert.Equal(StormLocalization.Get("ArmyBoss_Name_1"), PvpDataCenter.rightInfo.name);
        Assert.InRange(club.LordHp[11], 0, 4999);
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 4000));
    }

    [Fact]
    public void J41_ALordChallengedWithNoChallengesLeftIsRefusedAndNotFought()
    {
        CityAt(30);
        Club club = JoinAndEnter();
        HelperOfABeatenCastle(club, 0);
        Do("click Club/ClubFbPVPPanel/OnChallengeBtnClicked");
        Assert.True(Run(() => Notice() == Error(ClubbossArea.NoTimes), 300));
        Assert.Equal(GameState.GS_CLUB, Main.curState);
        Assert.False(club.LordHp.ContainsKey(11));
    }

    // The rules the club rests on: who may join, what a founding costs, the daily contributions and the score boxes.

    [Fact]
    public void J37_AClosedClubRefusesAndAnApplyOnlyClubTakesTheApplication()
    {
        CityAt(30);
        ClubList();
        UISuperGrid grid = Panel<ClubAddUIPanel>("City/ClubAddUIPanel").allClubGrid;
        ClubAddItemCtrl Item(int i) => grid.GetItemObjectByDataIndex(i).GetComponent<ClubAddItemCtrl>();
        Assert.Equal(new[] { "蜀汉", "江东", "魏武" }, Enumerable.Range(0, 3).Select(i => Item(i).lblName.text));

        Item(2).OnApplyOrJoinBtnClicked();
        Assert.True(Run(() => Notice() == Error(ClubArea.Closed), 300));
        Assert.Null(Role.Club);

        Do("click Global/UILogPanel/Sure");
        Item(1).OnApplyOrJoinBtnClicked();
        Assert.True(Run(() => Item(1).objAlreadyApply.activeSelf, 300));
        Assert.Null(Role.Club);
        Assert.Contains(Role, ClubWorld.Of(server).Clubs.Single(c => c.Name == "江东").Applicants);
        Assert.False(Item(1).btnApply.gameObject.activeSelf);
    }

    [Fact]
    public void J37_FoundingAClubCostsItsPriceAndItsLeaderMayDissolveIt()
    {
        CityAt(30, 800);
        ClubList();
        Do("click City/ClubAddUIPanel/OnBtnCreatClubClicked");
        Assert.True(Open<ClubCreateUIPanel>("City/ClubCreateUIPanel"));
        Assert.Equal("500", Panel<ClubCreateUIPanel>("City/ClubCreateUIPanel").lblCreatConsume.text);
        Do("input City/ClubCreateUIPanel/inputClubNameTxt 蜀汉", "click City/ClubCreateUIPanel/OnBtnCreatClubOKClicked");
        Assert.True(Run(() => Notice() == Error(ClubArea.NameTaken), 300));
        Assert.Equal(800, Role.Diamond);

        Do("click Global/UILogPanel/Sure");
        Assert.True(Run(() => Notice() == null, 100));
        Do("input City/ClubCreateUIPanel/inputClubNameTxt 桃园", "click City/ClubCreateUIPanel/OnBtnCreatClubOKClicked");
        Assert.True(Run(() => Notice() == StormLocalization.Get("Club_Create_OK_PleaseEnter"), 300));
        Do("click Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB && Panel<ClubMainUIPanel>("Club/ClubMainUIPanel") != null, 1500));
        Assert.Equal("桃园", Role.Club.Name);
        Assert.Equal(Club.Leader, Role.ClubTitle);
        Assert.Equal(300, Role.Diamond);
        Assert.Equal(300, RoleDataCenter.roleInfoData.roleResBean.diamond);

        Settle();
        Tap(EmBuildingName.ClubHall);
        Assert.True(Open<UIClubInfoPanel>("Club/ClubInfoPanel"));
        Assert.True(Panel<UIClubInfoPanel>("Club/ClubInfoPanel").detailPage.btnDissolve.activeSelf);
        Do("click Club/ClubInfoPanel/UIClubInfoDetailPage.OnDissolveBtnClicked", "wait-panel Global/UILogPanel", "click Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0, 1500));
        Assert.Null(Role.Club);
        Assert.DoesNotContain(ClubWorld.Of(server).Clubs, c => c.Name == "桃园");
    }

    [Fact]
    public void J37_AContributionIsTakenOnceADayAndFillsTheClubsScoreBox()
    {
        CityAt(30, 0, 20000);
        Club club = JoinAndEnter();
        int exp = club.Exp;
        Tap(EmBuildingName.ClubContribution);
        Assert.True(Open<UIClubContributionPanel>("Club/Clubcontribution"));
        UIClubContributionPanel panel = Panel<UIClubContributionPanel>("Club/Clubcontribution");
        Assert.Equal("0", panel.lblScore.text);
        Do("click Club/Clubcontribution/OnContribute1Clicked");
        Assert.True(Run(() => panel.lblScore.text == "10", 300));
        Assert.Equal(10000, Role.Gold);
        Assert.Equal(exp + 10, club.Exp);
        Assert.Equal(10, Role.ClubContribute);
        Assert.Equal(10, ClubDataCenter.myInfo.curContribute);

        Do("click Club/Clubcontribution/OnContribute1Clicked", "wait 20");
        Assert.Equal(10000, Role.Gold);
        Assert.Equal(10, club.Score);

        panel.scoreBoxes[0].OnBoxClick();
        Assert.True(Open<UIClubBoxRewardPanel>("Club/ClubBoxRewardPanel"));
        Do("click Club/ClubBoxRewardPanel/OnGetBtnClicked");
        Assert.True(Run(() => Role.ClubScoreRewardsTaken.Contains(1) && panel.scoreBoxes[0].openBoxGo.activeSelf, 300));
        Assert.Equal(15000, Role.Gold);
        Assert.Equal(20, Role.ClubContribute);
        Assert.False(panel.scoreBoxes[1].openBoxGo.activeSelf);
    }

    // The dice rule: a change throws again only the dice that show no hero, free changes first.
    [Fact]
    public void J38_AFreeChangeKeepsTheHeroesAndThrowsTheRestAgain()
    {
        CityAt(30);
        JoinAndEnter();
        Tap(EmBuildingName.ClubShakeDice);
        Assert.True(Open<UIClubShakeCubePanel>("Club/ShakeDicePanel"));
        Do("click Club/ShakeDicePanel/OnBtnShakeClicked");
        Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 1, 300));
        int before = Role.DiceImages;
        if (before == 6) return;
        Do("click Club/ShakeDicePanel/OnBtnFreeChangeAwardClicked");
        Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes == 2, 300));
        Assert.True(Role.DiceImages >= before);
        Assert.Equal(Role.DiceImages, ClubShakeDiceDataCenter.shakeDiceData.imageCount);
        Assert.Equal(1, Role.DiceStatus);
        Assert.Equal(0, Role.Diamond);
    }
}

