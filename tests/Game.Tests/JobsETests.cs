using System;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// Jobs J35-J41 played by taps from the main city: the rankings, worship and ballot, the club (finding, founding and
// joining, its scene, hall, jobs, applications, contributions and score boxes), and in the club its dice, red packets,
// boss and battle.
public class JobsETests : GameSession
{
    RoleState Role => server.FindUser(1).Role;

    // A new program: the data callbacks of the last test's panels, which its scene's end left registered, go (as a logout
    // clears them).
    public JobsETests() => DynamicDataCenter.RemoveAllData();

    // Taps, each a frame after the last step. (A tap taps an object in the frame it shows, and a panel's tabs take their
    // buttons' handlers in their Start, the frame after the panel opens: a test waits for the panel before its tabs.)
    void Tap(params string[] paths) => Do(paths.SelectMany(p => new[] { "wait 1", "tap " + p }).ToArray());

    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    static T Shown<T>(string path) where T : UIPanelCtrlBase => Panel<T>(path);

    static string Error(int code) => ErrorTemplateVODataCenter.GetTemplateVO(code, true).display;

    static string Notice() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text;

    // The main city with the gift codes redeemed from the profile: level 35 and the welcome goods, then the others; the
    // level-up note and the tips of the functions it opens closed.
    void City(params string[] more)
    {
        Assert.True(ReachCity());
        foreach (string code in new[] { "STARTER2025", "GROWUP35", "WELCOME2025" }.Concat(more))
        {
            Tap("City/MainCityUIPanel/roleImg", "City/CharacterDetailsInfoPanel/Cdk");
            Do("input City/CDKPanel/inputExchange " + code);
            Tap("City/CDKPanel/Exchange", "City/CDKPanel/Close", "City/CharacterDetailsInfoPanel/Close");
            Assert.True(Run(() => Role.RedeemedCodes.Contains(code) && Panel<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel") == null, 500));
        }
        Assert.True(Open<LevelUpNotePanel>("City/LevelUpNotepanel"));
        Tap("City/LevelUpNotepanel/OK");
        while (Run(() => Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel") != null, 100))
        {
            NewFunctionTemplateVO tip = BeginnersGuideLogic.GetCurNewFunctionTip();
            Tap("City/OpenNewFunctionPanel");
            Assert.True(Run(() => Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel") == null || BeginnersGuideLogic.GetCurNewFunctionTip() != tip, 500));
        }
        TakeTips();
    }

    // The club building's list of the server's clubs.
    ClubAddUIPanel ClubList(params string[] codes)
    {
        City(codes);
        Tap("City/Club");
        Assert.True(Run(() => Panel<ClubAddUIPanel>("City/ClubAddUIPanel")?.allClubGrid.itemInfoCount == 3, 500));
        return Shown<ClubAddUIPanel>("City/ClubAddUIPanel");
    }

    // Joins the first club of the list (open to anyone) and enters its scene.
    Club JoinAndEnter()
    {
        ClubList();
        Tap("City/ClubAddUIPanel/ClubItem#1/Join", "Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB && !LoadingManager.IsLoading() && Panel<ClubMainUIPanel>("Club/ClubMainUIPanel") != null, 1500));
        Settle();
        TakeTips();
        return Role.Club;
    }

    // Founds a club of one's own (level 1, open to anyone; FOUNDER2025's diamonds pay for it) and enters its scene.
    Club FoundAndEnter()
    {
        ClubList("FOUNDER2025");
        Tap("City/ClubAddUIPanel/Create");
        Assert.True(Open<ClubCreateUIPanel>("City/ClubCreateUIPanel"));
        Do("input City/ClubCreateUIPanel/NameInput 桃园");
        Tap("City/ClubCreateUIPanel/Ok", "Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB && !LoadingManager.IsLoading() && Panel<ClubMainUIPanel>("Club/ClubMainUIPanel") != null, 1500));
        Settle();
        TakeTips();
        Assert.Equal(1, Role.Club.Lv);
        return Role.Club;
    }

    [Fact]
    public void J35_TheTierBoardsRankThePlayersAndTheClubTabTheClubs()
    {
        City("ARMORY2025", "ORNAMENTS2025");
        Role.Wave(10101).star = 3;
        Tap("City/MainCityUIPanel/Ranking");
        Assert.True(Open<UITotalRankingPanel>("City/TotalRankingPanel"));
        UITotalRankingPanel panel = Shown<UITotalRankingPanel>("City/TotalRankingPanel");
        Assert.True(Run(() => panel.rankGrid.itemInfoCount > 1 && panel.selfValueLabel.text == Role.FightPower().ToString(), 300));
        UIRankItemDetail[] rows = panel.rankGrid.itemObjList.Select(o => o.GetComponent<UIRankItemDetail>()).ToArray();
        Assert.Equal(rows.Select(r => long.Parse(r.fightLabel.text)).OrderByDescending(p => p), rows.Select(r => long.Parse(r.fightLabel.text)));
        Assert.Equal(Role.FightPower().ToString(), rows.Single(r => r.nameLabel.text == "Tester").fightLabel.text);
        // Of the tabs only the first, the tier's boards, shows its page of boards; the club tab, chosen, hides it.
        Assert.Equal(panel.listCtrl.itemList[0], Assert.Single(panel.listCtrl.itemList, t => t.content.activeInHierarchy));
        // The stars, equipment and ornament boards rank by the campaign's stars and the pieces' grades, the arena's by its
        // ranking; the role's own value (or arena rank) below.
        Tap("City/TotalRankingPanel/Stars");
        Assert.True(Run(() => panel.rankGrid.itemObjList.FirstOrDefault()?.GetComponent<UIRankFubenItemDetail>()?.startNum.text == "3" && panel.selfValueLabel.text == "3", 300));
        foreach (string board in new[] { "Equip", "Ornament" })
        {
            Tap("City/TotalRankingPanel/" + board);
            UIRankEquipmentItemDetail row = null;
            Assert.True(Run(() => (row = panel.rankGrid.itemObjList.FirstOrDefault()?.GetComponent<UIRankEquipmentItemDetail>())?.isOrnament == (board == "Ornament"), 300));
            Assert.Equal(("Tester", panel.selfValueLabel.text), (row.nameLabel.text, row.totalScoreLabel.text));
            Assert.NotEqual("0", row.totalScoreLabel.text);
        }
        Tap("City/TotalRankingPanel/Pvp");
        Assert.True(Run(() => panel.selftRankLabel.text == Rivals.Of(server).ArenaRank(Role).ToString() && panel.selftRankLabel.gameObject.activeSelf, 300));
        Assert.Equal(Rivals.Of(server).ArenaRanks.Select(r => r.Name), panel.rankGrid.itemObjList.Select(o => o.GetComponent<UIRankItemDetail>().nameLabel.text));

        Tap("City/TotalRankingPanel/Tab#2");
        Assert.True(Run(() => panel.rankGrid.itemObjList.FirstOrDefault()?.GetComponent<UIRankClubItemDetail>() != null, 300));
        Assert.DoesNotContain(panel.listCtrl.itemList, t => t.content.activeInHierarchy);
        Assert.Equal(ClubWorld.Of(server).Ranked().Select(c => c.Name),
            panel.rankGrid.itemObjList.Select(o => o.GetComponent<UIRankClubItemDetail>().nameLabel.text));
        // The tower's stars tab ranks by the climb's best stars, each row's shown, the role's own below.
        Role.ClimbBestStars = 6;
        Tap("City/TotalRankingPanel/Tab#4");
        Assert.True(Run(() => panel.rankGrid.itemObjList.FirstOrDefault()?.GetComponent<UIRankFubenItemDetail>() is { } row
            && (row.nameLabel.text, row.startNum.text) == ("Tester", "6") && panel.selfValueLabel.text == "6", 300));
    }

    [Fact]
    public void J36_AWorshipPaysSilverOnceADayAndEarnsABallotThatIsRanked()
    {
        JoinAndEnter();
        long silver = Role.Gold, reward = StaticDataCenter.GetConstVO().worshipReward;
        // The money bar over the club's shop: its silver "+" opens the worship.
        Tap("Club/Treasury");
        Assert.True(Open<CombineShopPanel>("City/CombineShopPanel"));
        Tap("UIMoneyPanel/Silver/Add");
        Assert.True(Open<ImpressPanel>("City/ImpressPanel"));
        ImpressPanel impress = Shown<ImpressPanel>("City/ImpressPanel");
        Tap("City/ImpressPanel/WorshipGroup/Worship");
        Assert.True(Run(() => impress.lblWorshipTimes.text == "1" && RoleDataCenter.roleInfoData.roleResBean.gold == silver + reward, 300));
        Assert.Equal(silver + reward, Role.Gold);

        Tap("City/ImpressPanel/WorshipGroup/Worship");
        Assert.True(Run(() => Notice() == Error(ImpressArea.Worshipped), 300));
        Assert.Equal(silver + reward, Role.Gold);

        Tap("Global/UILogPanel/Sure", "City/ImpressPanel/TabCtrl/Ballot");
        Do("wait 20");
        Tap("City/ImpressPanel/BallotGroup/Vote");
        Assert.True(Run(() => Role.Ballots.Count == 1 && impress.lblBallotList.text == Role.Ballots[0].BallotCode + "  1", 300));
        Tap("City/ImpressPanel/TabCtrl/Ranks");
        Assert.True(Run(() => impress.lblRankList.text == "1  Tester  " + Role.Ballots[0].BallotCode, 300));
    }

    [Fact]
    public void J37_AMemberOfAnOpenClubSeesItsHallAndMembersAndQuitsIt()
    {
        Club club = JoinAndEnter();
        Assert.Equal("蜀汉", club.Name);
        Assert.Equal((club.Id, Club.Member), (ClubDataCenter.clubInfo.id, ClubDataCenter.myInfo.title));
        Tap("Club/Hall");
        Assert.True(Open<UIClubInfoPanel>("Club/ClubInfoPanel"));
        UIClubInfoPanel info = Shown<UIClubInfoPanel>("Club/ClubInfoPanel");
        Assert.True(Run(() => info.detailPage.lblLeader.text == "诸葛亮" && info.detailPage.lblName.text == "蜀汉", 100));
        Assert.False(info.detailPage.btnDissolve.activeSelf);
        Tap("Club/ClubInfoPanel/TabCtrl/Member");
        Assert.True(Run(() => info.memberPage.lblMemberCount.text == club.Members.Count.ToString(), 300));
        // Another member's details: a member gives no jobs.
        Tap("Club/ClubInfoPanel/MemberItem#2");
        Assert.True(Open<ClubMemberDetailInfoPanel>("Club/ClubRoleOwnHeroPanel"));
        ClubMemberDetailInfoPanel detail = Shown<ClubMemberDetailInfoPanel>("Club/ClubRoleOwnHeroPanel");
        Assert.Equal("关羽", detail.lblName.text);
        Assert.False(detail.btnRenMing.gameObject.activeSelf || detail.btnRemoveFromClub.gameObject.activeSelf);

        Tap("Club/ClubRoleOwnHeroPanel/Close", "Club/ClubInfoPanel/TabCtrl/Detail", "Club/ClubInfoPanel/DetailPage/Quit", "Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading() && RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0, 1500));
        Assert.DoesNotContain(Role, club.Members);
    }

    // The list's rules: a club open to anyone is joined (above), one that takes applications keeps the application, a
    // closed one offers neither.
    [Fact]
    public void J37_AClubThatTakesApplicationsKeepsTheApplication()
    {
        ClubAddUIPanel list = ClubList();
        ClubAddItemCtrl Item(int i) => list.allClubGrid.GetItemObjectByDataIndex(i).GetComponent<ClubAddItemCtrl>();
        Assert.Equal(new[] { "蜀汉", "江东", "魏武" }, Enumerable.Range(0, 3).Select(i => Item(i).lblName.text));
        Assert.False(Item(2).btnJoin.gameObject.activeSelf || Item(2).btnApply.gameObject.activeSelf);

        Tap("City/ClubAddUIPanel/ClubItem#2/Apply");
        Assert.True(Run(() => Item(1).objAlreadyApply.activeSelf, 300));
        Assert.False(Item(1).btnApply.gameObject.activeSelf);
        Assert.Null(Role.Club);
        Assert.Contains(Role, ClubWorld.Of(server).Clubs.Single(c => c.Name == "江东").Applicants);
    }

    [Fact]
    public void J37_AFoundedClubTakesApplicationsAndItsLeaderGivesJobsEvictsAndDissolvesIt()
    {
        ClubList("FOUNDER2025");
        Assert.Equal(600, Role.Diamond);
        Tap("City/ClubAddUIPanel/Create");
        Assert.True(Open<ClubCreateUIPanel>("City/ClubCreateUIPanel"));
        Assert.Equal("500", Shown<ClubCreateUIPanel>("City/ClubCreateUIPanel").lblCreatConsume.text);
        Do("input City/ClubCreateUIPanel/NameInput 蜀汉");
        Tap("City/ClubCreateUIPanel/Ok");
        Assert.True(Run(() => Notice() == Error(ClubArea.NameTaken), 300));
        Assert.Equal(600, Role.Diamond);

        // Founded to take applications: the server's players in no club apply.
        Tap("Global/UILogPanel/Sure", "City/ClubCreateUIPanel/JoinSetting/NextType");
        Do("input City/ClubCreateUIPanel/NameInput 桃园");
        Tap("City/ClubCreateUIPanel/Ok");
        Assert.True(Run(() => Notice() == StormLocalization.Get("Club_Create_OK_PleaseEnter"), 300));
        Tap("Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB && !LoadingManager.IsLoading() && Panel<ClubMainUIPanel>("Club/ClubMainUIPanel") != null, 1500));
        Club club = Role.Club;
        Assert.Equal(("桃园", Club.Leader, 100L, 100L), (club.Name, Role.ClubTitle, Role.Diamond, RoleDataCenter.roleInfoData.roleResBean.diamond));
        Assert.Equal(ClubWorld.Of(server).Seekers, club.Applicants);

        Tap("Club/Hall");
        Assert.True(Open<UIClubInfoPanel>("Club/ClubInfoPanel"));
        Tap("Club/ClubInfoPanel/TabCtrl/Check");
        Assert.True(Run(() => Shown<UIClubInfoPanel>("Club/ClubInfoPanel")?.checkPage.applyGrid.itemInfoCount == 2, 300));
        RoleState applicant = club.Applicants[0];
        Tap("Club/ClubInfoPanel/ApplyItem#1/Agree");
        Assert.True(Run(() => club.Members.Contains(applicant), 300));
        Tap("Club/ClubInfoPanel/TabCtrl/Member", "Club/ClubInfoPanel/MemberItem#2", "Club/ClubRoleOwnHeroPanel/Appoint", "Global/UILogPanel/Sure");
        Assert.True(Run(() => applicant.ClubTitle == Club.ViceLeader, 500));
        Tap("Club/ClubInfoPanel/MemberItem#2", "Club/ClubRoleOwnHeroPanel/Evict", "Global/UILogPanel/Sure");
        Assert.True(Run(() => !club.Members.Contains(applicant) && Shown<UIClubInfoPanel>("Club/ClubInfoPanel").memberPage.lblMemberCount.text == "1", 500));

        Tap("Club/ClubInfoPanel/TabCtrl/Detail", "Club/ClubInfoPanel/DetailPage/Dissolve", "Global/UILogPanel/Sure");
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading() && RoleDataCenter.roleInfoData.roleInfoBean.clubId == 0, 1500));
        Assert.DoesNotContain(ClubWorld.Of(server).Clubs, c => c.Name == "桃园");
    }

    [Fact]
    public void J37_AContributionIsTakenOnceADayAndFillsTheClubsScoreBox()
    {
        Club club = JoinAndEnter();
        long silver = Role.Gold;
        int exp = club.Exp;
        Tap("Club/Contribution");
        Assert.True(Open<UIClubContributionPanel>("Club/Clubcontribution"));
        UIClubContributionPanel panel = Shown<UIClubContributionPanel>("Club/Clubcontribution");
        Assert.True(Run(() => panel.lblScore.text == "0", 100));
        Tap("Club/Clubcontribution/Contribute1/Button");
        Assert.True(Run(() => panel.lblScore.text == "10", 300));
        Assert.Equal((silver - 10000, exp + 10, 10, 10), (Role.Gold, club.Exp, Role.ClubContribute, ClubDataCenter.myInfo.curContribute));

        Tap("Club/Clubcontribution/Contribute1/Button");
        Settle();
        Assert.Equal((silver - 10000, 10), (Role.Gold, club.Score));

        Tap("Club/Clubcontribution/Boxes/Box1", "Club/ClubBoxRewardPanel/Get");
        Assert.True(Run(() => Role.ClubScoreRewardsTaken.Contains(1) && panel.scoreBoxes[0].openBoxGo.activeSelf, 300));
        Assert.Equal((silver - 5000, 20), (Role.Gold, Role.ClubContribute));
        Assert.False(panel.scoreBoxes[1].openBoxGo.activeSelf);
    }

    // A roll, a free change (it throws again only the dice that show no hero) and the settlement.
    [Fact]
    public void J38_ARollItsFreeChangeAndItsSettlementGiveTheHeadsRewardAndAddThemToTheClub()
    {
        Club club = JoinAndEnter();
        Tap("Club/ShakeDice");
        Assert.True(Open<UIClubShakeCubePanel>("Club/ShakeDicePanel"));
        UIClubShakeCubePanel panel = Shown<UIClubShakeCubePanel>("Club/ShakeDicePanel");
        Assert.True(Run(() => panel.lblLeftFreeShakeTimes.text == "3/3", 100));
        Tap("Club/ShakeDicePanel/ShakeGroup/Shake");
        Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 1 && panel.objResultBtnLblCollection.activeInHierarchy, 300));
        int images = Role.DiceImages;
        Assert.Equal((images, "2/3"), (ClubShakeDiceDataCenter.shakeDiceData.imageCount, panel.lblLeftFreeShakeTimes.text));
        long diamond = Role.Diamond;
        if (images < 6)
        {
            Tap("Club/ShakeDicePanel/ResultGroup/Buttons/ChangeFree");
            Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.changeShakeTimes == 2, 300));
            Assert.True(Role.DiceImages >= images);
            images = Role.DiceImages;
            Assert.Equal((images, diamond), (ClubShakeDiceDataCenter.shakeDiceData.imageCount, Role.Diamond));
        }

        long silver = Role.Gold;
        Tap("Club/ShakeDicePanel/ResultGroup/Buttons/GetAward");
        Assert.True(Run(() => ClubShakeDiceDataCenter.shakeDiceData.gameStatus == 0, 300));
        Assert.Equal(silver + 2000 * (images + 1), Role.Gold);
        Assert.Equal((images, images), (club.DiceImages, ClubShakeDiceDataCenter.shakeDiceBestPlayerData.imageCount));
        // The third of the heads' rewards, which the panel always shows: diamonds, given.
        UIIconCtrl award = panel.shakeResultAwardLst[2].IconCtrl;
        Assert.Equal(StormLocalization.Get("Coin_Name_2"), award.lblName.text);
        Assert.InRange(Role.Diamond - diamond, 1, 60);
        Assert.Equal((Role.Diamond - diamond).ToString(), award.lblNumber.text);
    }

    [Fact]
    public void J39_APacketSentForDiamondsInALevel1ClubIsGrabbedByAMemberOnce()
    {
        Club club = FoundAndEnter();
        long diamond = Role.Diamond;
        Tap("Club/RedEnvelope");
        Assert.True(Open<ClubRedPacketPanel>("Club/ClubRedPacket"));
        Tap("Club/ClubRedPacket/TabCtrl/Send", "Club/ClubRedPacket/SendPage/Diamond");
        Assert.True(Open<ClubRedPacketSendChoosePanel>("Club/ClubRedPacketSendChoosePanel"));
        Tap("Club/ClubRedPacketSendChoosePanel/Item#1/Send");
        Assert.True(Run(() => ClubRedPacketDataCenter.sendTimes == 1 && ClubRedPacketDataCenter.roleGiftInfoList.Count == 1, 300));
        int cost = Goods.Int(Assert.Single(club.SentPackets).Fee, "costNum");
        Assert.Equal((diamond - cost, diamond - cost), (Role.Diamond, RoleDataCenter.roleInfoData.roleResBean.diamond));

        Tap("Club/ClubRedPacket/TabCtrl/Pick", "Club/ClubRedPacket/ClubItem#1/Pick");
        Assert.True(Run(() => ClubRedPacketDataCenter.getTimes == 1 && ClubRedPacketDataCenter.roleGiftInfoList[0].isGet == 1, 300));
        int got = club.SentPackets[0].Taken.Single().count;
        Assert.True(got > 0);
        Assert.Equal((diamond - cost + got, got), (Role.Diamond, ClubRedPacketDataCenter.myGiftInfoList[0].itemCount));
        // Grabbed once: the row offers no second grab.
        Settle();
        ClubRPPickRoleSendLogItem row = Shown<ClubRedPacketPanel>("Club/ClubRedPacket").pickRedPackagePage.clubGiftInfoGrid.itemObjList[0].GetComponent<ClubRPPickRoleSendLogItem>();
        Assert.False(row.btnPick.activeSelf);
        Assert.True(row.btnAlreadyPick.activeSelf);
    }

    // A club of one's own reaches its boss in a day: a second account joins and gives its three contributions, and the
    // leader's contribution tells the club it is level 2. The second account's attempts have left the boss 1,000 hp; the
    // leader buys two attempts (the second at the next price) and kills it, and hands the drop in the club's warehouse to
    // the second account.
    [Fact]
    public void J40_AFoundedClubsBossIsKilledAndItsLeaderHandsOutTheWarehousesDrop()
    {
        Club club = FoundAndEnter();
        RoleState second = ClubWorld.Of(server).Seekers[0];
        club.Add(second, Club.Member);
        club.GainExp(10 + 60 + 250);
        Tap("Club/Contribution");
        Assert.True(Open<UIClubContributionPanel>("Club/Clubcontribution"));
        Tap("Club/Clubcontribution/Contribute1/Button", "Club/Clubcontribution/Close");
        Assert.True(Run(() => ClubDataCenter.clubInfo.lv == 2, 300));
        club.BossHp = 1000;

        Tap("Club/Instance");
        Assert.True(Open<ClubBossUIPanel>("Club/ClubWorldBossUIPanel"));
        ClubBossUIPanel panel = Shown<ClubBossUIPanel>("Club/ClubWorldBossUIPanel");
        Assert.True(Run(() => ClubBossDataCenter.clubBossInfo != null && panel.lblTodayCanFightTimes.text == "3/3", 300));
        Assert.Equal(1000, ClubBossDataCenter.clubBossInfo.hp);
        long diamond = Role.Diamond;
        Tap("Club/ClubWorldBossUIPanel/AddFightCount");
        Assert.True(Open<UIDailyBuyChallege>("City/UIDailyBuyChallege"));
        Assert.Equal("20", Shown<UIDailyBuyChallege>("City/UIDailyBuyChallege").lblPrice.text);
        Tap("City/UIDailyBuyChallege/Ok");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "4/3" && RoleDataCenter.roleInfoData.roleResBean.diamond == diamond - 20, 300));
        // The second attempt bought at the next row's price.
        Tap("Club/ClubWorldBossUIPanel/AddFightCount");
        Assert.True(Run(() => Panel<UIDailyBuyChallege>("City/UIDailyBuyChallege")?.lblPrice.text == "40", 300));
        Tap("City/UIDailyBuyChallege/Ok");
        Assert.True(Run(() => panel.lblTodayCanFightTimes.text == "5/3", 300));
        Assert.Equal((5, 2, diamond - 60), (Role.BossTimes, Role.BossBought, Role.Diamond));

        Tap("Club/ClubWorldBossUIPanel/DragBoss");
        Assert.True(Run(() => Main.curState == GameState.GS_CLUB_PVP, 300));
        Assert.Equal(Role.Heroes.Count(h => Role.Lineup.ContainsValue(h.key)), PvpDataCenter.leftInfo.heroBeanList.Count);
        Assert.Equal(StormLocalization.Get("ArmyBoss_Name_1"), PvpDataCenter.rightInfo.name);
        // The boss falls: the army boss's won result; the club's next boss stands and the level's drop is in the warehouse.
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 4000));
        Assert.Equal("0", LevelManagerPVP.pvpPanel.rightPvpInfo.hpSlider.hpNumber.text);
        Assert.Equal((37, 4, 2), (PvpDataCenter.pvpBattleResult.status, Role.BossTimes, club.BossLv));
        ClubBossItem drop = Assert.Single(club.Warehouse);
        Assert.Equal((41, 10), (drop.itemId, drop.count));

        Tap("Battle/PVPResultPanel/OK");
        Assert.True(Open<ClubBossUIPanel>("Club/ClubWorldBossUIPanel"));
        // The rewards: the killed level's first kill claimable, shown with neither mark; the next level's marked not yet.
        Tap("Club/ClubWorldBossUIPanel/Rewards");
        UISuperGrid firsts = Shown<ClubBossUIPanel>("Club/ClubWorldBossUIPanel").bossRewardPanel.firstRewardGrid;
        Assert.True(Run(() => firsts.itemInfoCount == 2, 300));
        Assert.Equal(new[] { (false, false), (true, false) }, firsts.itemObjList.Select(o => o.GetComponent<ClubWorldBossKillItemUI>()).Select(i => (i.sprNot.gameObject.activeSelf, i.lblHadGet.gameObject.activeSelf)));
        Tap("Club/ClubWorldBossUIPanel/Reward", "Club/ClubWorldBossUIPanel/Close", "Club/Hall");
        Assert.True(Open<UIClubInfoPanel>("Club/ClubInfoPanel"));
        Tap("Club/ClubInfoPanel/TabCtrl/Warehouse");
        ClubBossWarehousePage warehouse = Shown<UIClubInfoPanel>("Club/ClubInfoPanel").warehousePage;
        Assert.True(Run(() => warehouse.logGrid.itemObjList.FirstOrDefault()?.GetComponent<ClubBossWarehouseItemUI>().iconCtrl.lblName.text == "精炼石", 300));
        Tap("Club/ClubInfoPanel/WarehousePage/Item#1", "Club/ClubBossPropsPanel/SendBtn", "Club/ClubBossSendItemPanel/AddTen", "Club/ClubBossSendItemPanel/Ok", "Club/ClubAssignTheTreasurePanel/MemberItem#2");
        Assert.True(Run(() => club.Warehouse.Count == 0, 500));
        Assert.Equal(10, second.Bag[Goods.Items].Single(s => s.itemId == 41).count);
    }

    // The club battle at a time of day of the server's clock: its hour of fighting (battleTime) or another.
    static void Clock(bool fighting) =>
        StandIn.Shift = DateTime.Today.AddHours(Goods.Int(ClubWorld.Constants, fighting ? "battleTime" : "closeTime")) - DateTime.Now;

    // Before the fight a hero sent to help counts on its castle (the castle hears of one's own help); in the fight the
    // castle's guards are beaten with the castle's helpers on the towers, and back in the club battle (a scene of no
    // level) the castle's lord is challenged: the castle shows the challenge spent, and the lord beaten is taken, the
    // level's first kill.
    [Fact]
    public void J41_AHeroSentToHelpCountsOnItsCastleWhoseGuardsItsHelpersBeatBeforeItsLordIsChallenged()
    {
        try
        {
            Club club = JoinAndEnter();
            Clock(false);
            Tap("Club/ClubMainUIPanel/ClubBattle");
            Assert.True(Open<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel"));
            UIClubFbEntrancePanel entrance = Shown<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel");
            Assert.Equal(new[] { "汜水关·守城", "虎牢关·守城", "长坂坡·守城", "赤壁·守城" }, entrance.castles.Select(c => c.labelPve.text));
            Assert.Equal(StormLocalization.Get("clubfb_status_1"), entrance.lblStatus.text);
            int helpers = club.Helpers.Count(h => h.CastleId == 11);
            Tap("Club/ClubFbEntrancePanel/Castle1", "Club/ClubFbHelpHeroPanel/MyHeroes/Hero#1");
            Assert.True(Run(() => ClubBattleDataCenter.myCastleId == 11, 300));
            // A second hero sent to the same castle takes the first one's place in the castle's list.
            Tap("Club/ClubFbHelpHeroPanel/MyHeroes/Hero#2");
            long second = Shown<ClubFbHelpHeroPanel>("Club/ClubFbHelpHeroPanel").myHeroGrid.itemObjList[1].GetComponent<ClubFbHeroItem>().myHeroData.heroServerData.key;
            Assert.True(Run(() => ClubBattleDataCenter.GetCastleHeroList(11).Single(h => h.rolekey == Role.Key).heroDetailed.key == second, 300));
            CastleHelp sent = club.Helpers.Single(h => h.Role == Role);
            string count = string.Format(StormLocalization.Get("club_help_num"), helpers + 1, 5);
            Assert.True(Run(() => Shown<ClubFbHelpHeroPanel>("Club/ClubFbHelpHeroPanel").lblHelpNum.text == count, 100));
            Assert.False(Shown<ClubFbHelpHeroPanel>("Club/ClubFbHelpHeroPanel").btnChallenge.activeSelf);
            Assert.Equal(count, entrance.castles[0].labelHelp.text);
            // The level picker lists the club battle's levels.
            Tap("Club/ClubFbHelpHeroPanel/Close", "Club/ClubFbEntrancePanel/SelectLevel");
            Assert.True(Run(() => Panel<UIClubBattleSelectedPanel>("Club/ClubFBSelectedLevelPanel")?.battlesSuperGrid.itemInfoCount == 2, 300));

            Clock(true);
            Tap("Club/ClubFBSelectedLevelPanel/Close", "Club/ClubFbEntrancePanel/Castle1", "Club/ClubFbHelpHeroPanel/BtnChallenge");
            Assert.True(Run(() => Main.curState == GameState.GS_CLUB_PVE && !LoadingManager.IsLoading() && LevelManagerBattle.IsFormation(), 2000));
            Assert.Equal(club.Helpers.Where(h => h.CastleId == 11).Select(h => h.Hero.key).OrderBy(k => k), LevelTowerHero.freeHeroList.Select(h => h.heroBean.key).OrderBy(k => k));
            // The castle's helpers on two towers, then the guards' fight, won; the castle's lord is next.
            Settle();
            Do("wait 1", "touch Battle01/2 No Hero", "wait 1", "tap Battle/UIBattlePostedPanel/HeroItem", "wait 1", "touch Battle01/3 No Hero", "wait 1", "tap Battle/UIBattlePostedPanel/HeroItem");
            Assert.True(Run(() => LevelTowerHero.heroCountOnTower == 2, 300));
            Tap("Battle/UIBattlePostedPanel/Fight");
            Assert.True(Run(() => Panel<ClubFbResultPanel>("Battle/ClubFbResultPanel") != null, 4000));
            Assert.Equal((1, 1), (ClubBattleDataCenter.warEndMsg.win, club.Castles[11].isCompletePve));
            Tap("Battle/ClubFbResultPanel/Ok");
            Assert.True(Run(() => Main.curState == GameState.GS_CLUB_BATTLE && !LoadingManager.IsLoading() && Shown<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel")?.castles[0].labelPve.text == "汜水关·攻城", 2000));
            Tap("Club/ClubFbEntrancePanel/Castle1");
            Assert.True(Open<ClubFbPVPPanel>("Club/ClubFbPVPPanel"));
            Assert.Equal("3", Shown<ClubFbPVPPanel>("Club/ClubFbPVPPanel").lblChallenge.text);
            Tap("Club/ClubFbPVPPanel/Fight");
            // The lord stands: the club battle's result, and its OK back in the club battle.
            Assert.True(Run(() => Panel<WorldBossResultPanel>("Battle/WorldBossResultPanel") != null, 4000));
            Assert.Equal(2, club.Castles[11].challenge);
            Assert.InRange(club.LordHp[11], 1, 4999);
            Assert.Equal(0, ClubBattleDataCenter.warEndMsg.win);
            Tap("Battle/WorldBossResultPanel/OK");
            Assert.True(Run(() => Main.curState == GameState.GS_CLUB_BATTLE && !LoadingManager.IsLoading() && Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel") != null, 2000));
            // The castle as the challenge left it; the lord, left 1 hp, falls: the castle is taken, the level's first kill.
            Tap("Club/ClubFbEntrancePanel/Castle1");
            Assert.True(Run(() => Panel<ClubFbPVPPanel>("Club/ClubFbPVPPanel")?.lblChallenge.text == "2", 300));
            club.LordHp[11] = 1;
            Tap("Club/ClubFbPVPPanel/Fight");
            Assert.True(Run(() => Panel<WorldBossResultPanel>("Battle/WorldBossResultPanel") != null, 4000));
            Tap("Battle/WorldBossResultPanel/OK");
            Assert.True(Run(() => Main.curState == GameState.GS_CLUB_BATTLE && !LoadingManager.IsLoading() && Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel") != null, 2000));
            entrance = Shown<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel");
            Assert.Equal((true, club.Name + " " + club.Lead.Name), (entrance.castles[0].sprPass.gameObject.activeSelf, entrance.lblFirstKill.text));
        }
        finally
        {
            StandIn.Shift = TimeSpan.Zero;
        }
    }

    // A castle's lord challenged with none of the castle's challenges left: the server's refusal, shown by the code as
    // its error's text, and no fight. (As an operator would: the role helps in the first castle, whose guards are beaten
    // and whose challenges are spent.)
    [Fact]
    public void J41_ALordChallengedWithNoChallengesLeftIsRefusedAndNotFought()
    {
        try
        {
            Club club = JoinAndEnter();
            Clock(true);
            Tap("Club/ClubMainUIPanel/ClubBattle");
            Assert.True(Open<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel"));
            club.Helpers.RemoveAll(h => h.Role == Role);
            club.Helpers.Add(new CastleHelp { Role = Role, CastleId = 11, Hero = Role.Heroes[0] });
            (club.Castles[11].isCompletePve, club.Castles[11].challenge) = (1, 0);
            Tap("Club/ClubFbEntrancePanel/Back");
            Assert.True(Run(() => Panel<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel") == null, 100));
            Tap("Club/ClubMainUIPanel/ClubBattle");
            Assert.True(Run(() => Shown<UIClubFbEntrancePanel>("Club/ClubFbEntrancePanel")?.castles[0].labelPve.text == "汜水关·攻城", 300));
            // The ranking's row: the club, its level and the lords it has taken of its castles.
            club.Castles[12].isFinishPvp = 1;
            Tap("Club/ClubFbEntrancePanel/Rank");
            Assert.True(Run(() => Panel<ClubFBRankPanel>("Club/ClubFBRankPanel")?.rankGrid.itemInfoCount == 1, 300));
            ClubFBRankItem row = Shown<ClubFBRankPanel>("Club/ClubFBRankPanel").rankGrid.itemObjList[0].GetComponent<ClubFBRankItem>();
            Assert.Equal(("1", club.Name, StormLocalization.Get("Club_Level_1"), string.Format(StormLocalization.Get("clubfb_passnum"), 1, 4)),
                (row.lblRank.text, row.lblClubName.text, row.lblLevel.text, row.lblPass.text));
            Tap("Club/ClubFBRankPanel/Close", "Club/ClubFbEntrancePanel/Castle1");
            Assert.True(Open<ClubFbPVPPanel>("Club/ClubFbPVPPanel"));
            Assert.Equal("0", Shown<ClubFbPVPPanel>("Club/ClubFbPVPPanel").lblChallenge.text);
            Tap("Club/ClubFbPVPPanel/Fight");
            Assert.True(Run(() => Notice() == Error(ClubbossArea.NoTimes), 300));
            Assert.Equal(GameState.GS_CLUB, Main.curState);
            Assert.False(club.LordHp.ContainsKey(11));
        }
        finally
        {
            StandIn.Shift = TimeSpan.Zero;
        }
    }
}
