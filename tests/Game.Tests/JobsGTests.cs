using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The arena, inspecting other players, grabbing ornament fragments, the infinite tower and the competition (J08, J09,
// J19, J27, J30), each from the program's start by the person's taps, then the rules, branches and errors they rest on.
public abstract class JobsGSession : GameSession
{
    protected RoleState Role => server.FindUser(1).Role;
    protected Rivals World => Rivals.Of(server);
    // The errors and exceptions the program logged.
    protected readonly List<string> errors = new List<string>();

    protected JobsGSession() =>
        Application.logMessageReceived += (message, stack, type) => { if (type == LogType.Error || type == LogType.Exception) errors.Add(message); };

    // The new role enters the city at level lv (its functions open as NewFunctionTemplateVO says), after give.
    protected bool Enter(int lv, Action<Call> give = null)
    {
        server.Loading.Insert(0, call =>
        {
            call.Role.Lv = lv;
            PhysicalArea.Info(call.Role);
            give?.Invoke(call);
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
            call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = call.Role.ResBean() }.Write);
            GC_Load_OpenFunction_Msg open = new GC_Load_OpenFunction_Msg { feedback = 1000 };
            foreach (int id in call.Role.OpenFunctions()) open.openFunctionList.Add(new OpenFunctionBean { openFunctionId = id });
            call.Reply(NetMessageType.GC_Load_OpenFunction, open.Write);
        });
        return ReachCity();
    }

    // Taps the steps and runs until the panel at the path is open.
    protected bool Open<T>(string path, params string[] steps) where T : UIPanelCtrlBase
    {
        Do(steps);
        return Run(() => Panel<T>(path) != null, 1000);
    }

    // The arena, from its building in the city.
    protected ArenaPanel OpenArena(int lv = 14, Action<Call> give = null)
    {
        Assert.True(Enter(lv, give));
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "tap City/Arena", "tap City/CompetitiveEntranceUIpanel/Arena"));
        Assert.True(Run(() => ArenaDataCenter.arenaRank > 0));
        Settle();
        return Panel<ArenaPanel>("City/ArenaPanel");
    }

    // A PvP fight from the tap, played back at once (the fight's skip button): its result.
    protected GC_Grab_Result_Msg Fight(params string[] taps)
    {
        Do(taps);
        Do("tap Battle/PvpPanel/Skip");
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 3000));
        return PvpDataCenter.pvpBattleResult;
    }

    // The fight's result left by its back button (a won one's cards shown first, by its continue), back on the panel at the path.
    protected bool Leave<T>(string path, bool won) where T : UIPanelCtrlBase =>
        Open<T>(path, won ? new[] { "tap Battle/PVPResultPanel/Continue", "tap Battle/PVPResultPanel/OK" } : new[] { "tap Battle/PVPResultPanel/OK" });

    // Runs until the client shows the error of the code (ErrorTemplateVO) in its notice, and closes it.
    protected void Refused(int code)
    {
        string error = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        Assert.True(Run(() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text == error, 500), "no notice of " + code);
        Do("tap Global/UILogPanel/Sure");
        Settle();
    }

    protected bool Tip(string key) => Run(() => TakeTips().Contains(StormLocalization.Get(key)), 300);

    // The servers' clock at a time of today.
    protected static void At(int hour, int minute) => StandIn.Shift = DateTime.Today.AddHours(hour).AddMinutes(minute) - DateTime.Now;

    protected bool OpenCompetition(int lv = 35, Action<Call> give = null) =>
        Enter(lv, give) && Open<CompetitionPanel>("Competition/CompetitionPanel", "tap City/MainCityUIPanel/Competition");
}

public class ArenaTests : JobsGSession
{
    // J08: from the arena building, the list holds the role once; a won challenge of the rival above takes its place, pays
    // silver and exp for energy, and the first new best rank pays its diamonds; the result leads back to the arena, the
    // rank-up shown with its record's diamonds, and the arena's close leads to the city.
    [Fact]
    public void J08_AWonChallengeTakesTheRivalsPlace()
    {
        OpenArena();
        Assert.Equal(ArenaArea.Rivals0 + 1, ArenaDataCenter.arenaRank);
        Assert.Single(ArenaDataCenter.arenaInfoList, i => i.roleKey == Role.Key);
        int energy = Role.Energy;
        long gold = Role.Gold;
        GC_Grab_Result_Msg result = Fight("tap City/ArenaPanel/ChallengeBig#5");
        Assert.Equal(1, result.status);
        Assert.Equal(ArenaArea.Rivals0, World.ArenaRank(Role));
        Assert.Equal(energy - 2, Role.Energy);
        Assert.True(Role.Gold >= gold + 100 * 14);
        Assert.Equal(2 * 14, result.rewardsList[0].rewardDataList.Single(r => r.rewardKind == (int)EItemType.PlayerExp).rewardCount);
        Assert.Equal(1, ArenaDataCenter.breakRecordAward.upRank);
        Assert.True(Leave<ArenaRankUpPanel>("City/ArenaRankUpPanel", true));
        string record = string.Format(StormLocalization.Get("ArenabreakRecordAwardTips"), ArenaDataCenter.breakRecordAward.diamond);
        Assert.True(Run(() => Panel<ArenaRankUpPanel>("City/ArenaRankUpPanel").labeltitle.text == record, 300));
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "tap City/ArenaRankUpPanel/Ok"));
        Assert.True(Run(() => ArenaDataCenter.arenaRank == ArenaArea.Rivals0));
        Assert.Single(ArenaDataCenter.arenaInfoList, i => i.roleKey == Role.Key);
        Assert.True(Open<MainCityUIPanel>("City/MainCityUIPanel", "tap City/ArenaPanel/Close"));
        Assert.Equal(GameState.GS_CITY, Main.curState);
    }
}

public class ArenaShopTests : JobsGSession
{
    // J21: the arena's shop, below the arena levels of its senior and top goods, tells when each opens; a good bought
    // without the honour it costs shows where that honour is got.
    [Fact]
    public void J21_TheArenaShopsHigherGoodsTellWhenTheyOpenAndWhereTheirHonourIsGot()
    {
        OpenArena();
        Assert.True(Open<CombineShopPanel>("City/CombineShopPanel", "tap City/ArenaPanel/Shop"));
        UIArenaShopPanel shop = Panel<CombineShopPanel>("City/CombineShopPanel").arenaShopPanel;
        Do("wait 1", "tap City/CombineShopPanel/ArenaShop/Tabs/Senior");
        Assert.True(Run(() => shop.shopUnlockTipLabel.text == "晋级中级竞技场后开启", 300));
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel", "tap City/CombineShopPanel/ArenaShop/ShopItem/Buy", "tap City/ShopMulBuy/Confirm"));
        Do("tap City/MaterialOriginPanel/Close", "tap City/CombineShopPanel/ArenaShop/Tabs/Top");
        Assert.True(Run(() => shop.shopUnlockTipLabel.text == "晋级高级竞技场后开启", 300));
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel", "tap City/CombineShopPanel/ArenaShop/ShopItem/Buy"));
    }
}

public class InspectTests : JobsGSession
{
    // J09: the top player of the arena list is inspected: its lineup opens with its god beast, its first hero's full
    // attributes and worn equipment arrive as the server keeps them, and the empty places ask for no hero; a tap on the
    // second shows it.
    [Fact]
    public void J09_TheTopPlayersLineupAndHeroAreShown()
    {
        OpenArena();
        RoleState top = World.ArenaRanks[0];
        Assert.True(Open<FormationOthersPanel>("City/FormationOthersPanel", "tap City/ArenaPanel/View#1"));
        Assert.Equal(top.Key, OtherPlayerDataCenter.othersInfo.roleKey);
        Assert.Equal(top.Lineup.Count, OtherPlayerDataCenter.othersFomation.Count(f => f.heroKey != 0));
        HeroAttributeBean first = top.Hero(top.Lineup[1]), second = top.Hero(top.Lineup[2]);
        // The god beast its role owns shows first; the first place's hero at a tap.
        Assert.Equal(top.PetId, OtherPlayerDataCenter.othersInfo.godBeast.petId);
        Assert.True(Panel<FormationOthersPanel>("City/FormationOthersPanel").petAttributeCtrl.gameObject.activeSelf);
        Do("tap City/FormationOthersPanel/Pos1");
        Assert.True(Run(() => OtherPlayerDataCenter.GetOthersHeroData(first.key).heroServerData.attack == first.attack));
        Assert.True(Run(() => OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(first.key) != null));
        FormationOthersPanel panel = Panel<FormationOthersPanel>("City/FormationOthersPanel");
        Assert.Equal(first.fightPower, (long)panel.heroAttributeCtrl.powerValue.numValue);
        Do("tap City/FormationOthersPanel/Pos2");
        Assert.True(Run(() => panel.heroAttributeCtrl.bigPortraitCtrl.heroName.text.Contains(StormLocalization.Get(HeroTemplateVODataCenter.GetTemplateVO(second.heroId).nameType))));
        Assert.DoesNotContain(errors, e => e.StartsWith("hero data is not found"));
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "tap City/FormationOthersPanel/Close"));
        // Its god beast's icon in the list shows the beast and its two attributes (SacredTemplateVO, hundredths of a percent).
        Assert.True(Open<RoleGodBeastDetailPanel>("City/RoleGodBeastDetailPanel", "tap City/ArenaPanel/Beast#1"));
        RoleGodBeastDetailPanel beast = Panel<RoleGodBeastDetailPanel>("City/RoleGodBeastDetailPanel");
        Assert.Equal((101, "青鸾", "3%", "3%"), (top.PetId, beast.beastIcon.beastName.text, beast.attribute1Label.text, beast.attribute2Label.text));
    }
}

public class GrabTests : JobsGSession
{
    // J19: from the grab field, the first chip of the first ornament is grabbed from the weakest rival offered: the won
    // fight brings the chip (a sure chance) into the bag, on the server and in the client, and its card is drawn.
    [Fact]
    public void J19_AChipIsGrabbedFromARival()
    {
        Assert.True(Enter(15));
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel", "tap City/GrabField"));
        UIOrnamentPickPanel pick = Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel");
        Assert.Equal(1101, OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.ornamentsID);
        Do("tap City/OrnamentPickPanel/Chip1");
        Assert.True(Run(() => pick.pickChoosePlayerPanel.grid.itemObjList.Count == 4));
        Assert.Equal(Role.GrabRivals.Min(r => r.FightPower()), pick.pickChoosePlayerPanel.grid.itemObjList[0].GetComponent<UIOrnamentPlayerItemCtrl>().playerData.data.battlevalue);
        int energy = Role.Energy;
        GC_Grab_Result_Msg result = Fight("tap City/OrnamentPickPanel/QiangDuo#1");
        Assert.Equal(12, result.status);
        Assert.True(result.rewardsList[0].cardId > 0);
        Assert.Equal(1, Role.OrnamentChips.Single(c => c.code == 110101).count);
        Assert.Equal(1, OrnamentDataCenter.GetOrnamentChipsInBag(110101).OrnamentChipsInfo.count);
        Assert.Equal(energy - 2, Role.Energy);
        Assert.True(Leave<UIOrnamentPickPanel>("City/OrnamentPickPanel", true));
        Assert.True(Open<MainCityUIPanel>("City/MainCityUIPanel", "tap City/OrnamentPickPanel/Close"));
    }
}

public class TowerTests : JobsGSession
{
    // J27: from the tower building, the first floor's stages are won at two stars each (a sweep of it refused first):
    // the floor's end shows its star rewards for all six stars (the 3- and 6-star tiers), the climb moves to the second
    // floor, and the awards preview shows the floor's tiers. The role of the starting heroes climbs on at the easy
    // difficulty: the third floor's end offers the attributes, one taken with stars, and the fifth floor's end the treasure.
    [Fact]
    public void J27_AFloorsStagesPayItsStarRewards()
    {
        Assert.True(Enter(22));
        Assert.True(Open<InfiniteTowerPanel>("City/InfiniteTowerPanel", "tap City/InfiniteTower", "tap City/CompetitiveEntranceUIpanel/InfiniteTower"));
        Assert.True(Open<InfiniteTowerAwardsPreviewPanel>("City/InfiniteTowerAwardsPreviewPanel", "tap City/InfiniteTowerPanel/CurFloorAward"));
        Assert.Equal("0", Panel<InfiniteTowerAwardsPreviewPanel>("City/InfiniteTowerAwardsPreviewPanel").page.starCount.text);
        Do("tap City/InfiniteTowerAwardsPreviewPanel/Close");
        Do("tap City/InfiniteTowerPanel/SweepOut");
        Refused(ClimbArea.NotNow);
        long gold = Role.Gold;
        for (int stage = 1; stage <= 3; stage++)
        {
            Assert.Equal(21, Fight("tap City/InfiniteTowerPanel/Level" + stage, "tap City/InfiniteTowerChooseDifficultyPanel/Normal").status);
            Assert.True(Leave<InfiniteTowerPanel>("City/InfiniteTowerPanel", false));
        }
        Assert.True(Run(() => Panel<CommonRewardPanel>("Global/CommonRewardPanel") != null));
        Assert.Equal(string.Format(StormLocalization.Get("InfiniteTower_rank_StarAwardTip"), 1, 6), Panel<CommonRewardPanel>("Global/CommonRewardPanel").labelTipText.text);
        Assert.Equal(1000, CommonRewardPanel.rewardList.Single(r => r.rewardKind == (int)EItemType.Silver).rewardCount);
        Assert.Equal((2, 6), (Role.ClimbFloor, Role.ClimbStars));
        Assert.Equal(gold + 3 * 200 + 2 * 500, Role.Gold);
        Assert.True(Run(() => InfiniteTowerDataCenter.floorInfo.steps == 2 && Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").availableStars.text == "6"));
        Do("tap Global/CommonRewardPanel");
        for (int floor = 2; floor <= 5; floor++)
        {
            for (int stage = 1; stage <= 3; stage++)
            {
                Assert.Equal(21, Fight("tap City/InfiniteTowerPanel/Level" + stage, "tap City/InfiniteTowerChooseDifficultyPanel/Easy").status);
                Assert.True(Leave<InfiniteTowerPanel>("City/InfiniteTowerPanel", false));
            }
            Assert.True(Run(() => Panel<CommonRewardPanel>("Global/CommonRewardPanel") != null));
            Do("tap Global/CommonRewardPanel");
            if (floor != 3) continue;
            Assert.True(Run(() => Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").chooseAttributePage.gameObject.activeSelf));
            Do("tap City/InfiniteTowerPanel/Att1");
            Assert.True(Run(() => Role.ClimbTaken.Count == 1 && InfiniteTowerDataCenter.climbInfo.addAttList.Count == 1));
        }
        Assert.True(Run(() => Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").infiniteTreasurePage.gameObject.activeSelf && Role.ClimbTreasureStatus == 1));
        Assert.True(Open<MainCityUIPanel>("City/MainCityUIPanel", "tap City/InfiniteTowerPanel/Close"));
    }
}

public class CompetitionTests : JobsGSession
{
    // J30: in the sign-up phase the role signs up from the competition panel with its lineup, into the least-filled
    // team, and its schedule shows the round to come; the main field's tab hides it again. The client keeps the servers'
    // clock. After the auditions its schedule holds its rounds (all lost: its heroes hit for one), it is marked out, and
    // the last one's replay plays back to its result.
    [Fact]
    public void J30_ASignedUpRoleFightsTheFirstRoundAndWatchesItsReplay()
    {
        At(6, 0);
        Assert.True(OpenCompetition(35, call => { call.Role.GiveStartingHeroes(); call.Role.Heroes.ForEach(h => h.attack = 1); }));
        Assert.InRange(SystemDataCenter.GetServerTime() - StandIn.Now.ToUnixTimeMilliseconds(), -5000, 5000);
        Assert.True(Open<CompetitionSignupPanel>("Competition/CompetitionSignUpPanel", "tap Competition/CompetitionPanel/SignUpBtn"));
        Do("tap Competition/CompetitionSignUpPanel/SignUp", "wait-panel Global/UILogPanel", "tap Global/UILogPanel/Sure");
        Assert.True(Run(() => CompetitionDataCenter.HasSignUp));
        Assert.Equal(DateTime.Today, Role.ContestDay);
        Assert.Equal(1, Role.ContestTeam);
        CompetitionPanel panel = Panel<CompetitionPanel>("Competition/CompetitionPanel");
        Assert.True(Open<CompetitionPanel>("Competition/CompetitionPanel", "tap Competition/CompetitionPanel/MyFightTab"));
        Assert.True(Run(() => panel.myFightPage.gameObject.activeSelf && panel.myFightPage.mybattleItem.battleTips.text == StormLocalization.Get("Competition_battleIsReadyTOBegin")));
        Do("tap Competition/CompetitionPanel/MainFieldTab");
        Assert.True(Run(() => !panel.myFightPage.gameObject.activeSelf));
        At(14, 55);
        Do("tap Competition/CompetitionPanel/Close", "wait 20", "tap City/MainCityUIPanel/Competition", "tap Competition/CompetitionPanel/MyFightTab");
        Assert.True(Run(() => CompetitionDataCenter.myCurBattleInfo?.battleInfoList.Count == ContestArea.Rounds));
        ContestBattleInfo battle = CompetitionDataCenter.myCurBattleInfo.battleInfoList.Last();
        Assert.Equal(Role.ContestBattles.Last().winuid, battle.winuid);
        Assert.True(Run(() => Panel<CompetitionPanel>("Competition/CompetitionPanel")?.myFightPage.mybattleItem.recordbtn.activeSelf == true));
        Assert.True(panel.myFightPage.mybattleItem.outMark.activeSelf);
        Assert.Equal(StormLocalization.Get("Competition_Audition_Lose"), panel.myFightPage.mybattleItem.battleTips.text);
        // A drag down the page shows the round before, once the page's close animation has ended.
        string shown = panel.myFightPage.mybattleItem.roundNumLabel.text;
        Do("drag Competition/CompetitionPanel/MyFight Competition/CompetitionPanel/MyFight/Battle");
        Assert.True(Run(() => panel.myFightPage.mybattleItem.roundNumLabel.text != shown, 200));
        Assert.Equal(ContestArea.Rounds - 2, CompetitionDataCenter.CurShowbattleInfoIndex);
        battle = CompetitionDataCenter.myCurBattleInfo.battleInfoList[ContestArea.Rounds - 2];
        Assert.Equal(battle.winuid == Role.Key ? 35 : 36, Fight("tap Competition/CompetitionPanel/Record").status);
        Assert.True(Open<CompetitionPanel>("Competition/CompetitionPanel", "tap Battle/PVPResultPanel/ReportBack"));
    }

    // J30: in the betting phase the bet button opens the bet panel on the signed-up roles; an ordinary bet on one is kept
    // by the server, for its silver, and the counts shown rise; closing it shows the main field again. After the final
    // the bet on its winner pays.
    [Fact]
    public void J30_ABetOnASignedUpRoleIsKeptAndCounted()
    {
        At(16, 0);
        Assert.True(OpenCompetition(35, call => call.Role.Gold = 5000));
        Assert.True(Open<CompetitionBetPanel>("Competition/CompetitionBetPanel", "tap Competition/CompetitionPanel/Bet"));
        CompetitionBetPanel panel = Panel<CompetitionBetPanel>("Competition/CompetitionBetPanel");
        List<RoleState> entrants = ContestWorld.Of(server).Entrants;
        Assert.True(Run(() => panel.roleGrid.itemInfoCount == entrants.Count));
        Assert.Equal(entrants.Select(e => e.Name), panel.roleGrid.itemObjList.Select(o => o.GetComponent<CompetitionRoleCtrl>().roleNameLabel.text));
        Do("tap Competition/CompetitionBetPanel/Role#8", "tap Competition/CompetitionBetPanel/OrdinaryBet");
        Assert.True(Run(() => panel.type1CountLabel.text == "1"));
        Assert.Equal(("1", "0"), (panel.bettingCountLabel.text, panel.type2CountLabel.text));
        Assert.Equal((entrants[7].Key, 1, 1), (Role.ContestBets.Single().bettingUid, Role.ContestBets.Single().bettype, Role.ContestBets.Single().bettingCount));
        Assert.Equal(4000, Role.Gold);
        Do("tap Competition/CompetitionBetPanel/Close");
        Assert.True(Run(() => Panel<CompetitionBetPanel>("Competition/CompetitionBetPanel") == null && Panel<CompetitionPanel>("Competition/CompetitionPanel").mainFieldPage.gameObject.activeSelf));
        // The exchange button opens the competition's own shop, its goods shown.
        Do("tap Competition/CompetitionPanel/Exchange");
        Assert.True(Run(() => Panel<CombineShopPanel>("City/CombineShopPanel")?.competitionShopPanel.shopItemGrid.itemInfoCount > 0));
        // The strongest entrant wins the final: the bet on it pays its row's silver.
        At(21, 0);
        Do("tap City/CombineShopPanel/Close", "tap Competition/CompetitionPanel/Close", "wait 20", "tap City/MainCityUIPanel/Competition");
        Assert.True(Run(() => Role.Gold == 4000 + 3000));
    }
}

public class CompetitionKnockoutTests : JobsGSession
{
    // J30: in the final the main field shows the knockout of the auditions' best eight (none won a round here: the stronger
    // first), the first against the eighth, their quarter-finals fought; the ranking lists the day's field.
    [Fact]
    public void J30_TheAuditionsBestEightMeetInTheKnockoutAndTheRankingListsTheField()
    {
        At(20, 5);
        Assert.True(OpenCompetition());
        CompetionTop8Ctrl top8 = Panel<CompetitionPanel>("Competition/CompetitionPanel").mainFieldPage.top8Ctrl;
        List<RoleState> field = ContestWorld.Of(server).Entrants.OrderByDescending(e => e.FightPower()).ToList();
        Assert.True(Run(() => top8.gameObject.activeSelf && top8.top8CoupleArray[0].roleCtrls[1].roleNameLabel.text == field[7].Name));
        Assert.Equal(field[0].Name, top8.top8CoupleArray[0].roleCtrls[0].roleNameLabel.text);
        Assert.Equal(StormLocalization.Get("Competition_knockoutBattle_four"), top8.lblTitle.text);
        Assert.Equal(4, CompetitionDataCenter.CurKnockoutResoult.Count(b => b.winuid != 0));
        Assert.True(Open<CompetitionRankingPanel>("Competition/CompetitionRankingPanel", "tap Competition/CompetitionPanel/Rank"));
        UISuperGrid ranking = Panel<CompetitionRankingPanel>("Competition/CompetitionRankingPanel").rankCompetitionGrid;
        Assert.True(Run(() => ranking.itemInfoCount == field.Count));
        Assert.Equal(field[0].Name, ranking.itemObjList[0].GetComponent<UIRankItemDetail>().nameLabel.text);
        // The rewards' tab lists each range with its awards, in place of the ranking.
        Do("tap Competition/CompetitionRankingPanel/RewardTab");
        UISuperGrid rewards = Panel<CompetitionRankingPanel>("Competition/CompetitionRankingPanel").rewardCompetitionGrid;
        Assert.True(Run(() => rewards.itemObjList.Count == CompetitionRankRewardTemplateVODataCenter.instance.array.Length));
        Assert.False(ranking.gameObject.activeInHierarchy);
        Assert.Equal(new[] { "1~3", "2000", "银币" }, rewards.itemObjList[0].GetComponentsInChildren<UILabel>().Select(l => l.text));
    }
}

public class ArenaRuleTests : JobsGSession
{
    // A lost challenge leaves the ranks, pays the lesser silver, shows the result's ways to grow stronger and its back
    // button, and starts the cooldown: the next challenge is held back and costs nothing.
    [Fact]
    public void ALostChallengeStartsTheCooldown()
    {
        OpenArena();
        GC_Grab_Result_Msg result = Fight("tap City/ArenaPanel/ChallengeBig#1");
        Assert.Equal(2, result.status);
        Assert.Equal(ArenaArea.Rivals0 + 1, World.ArenaRank(Role));
        Assert.Equal(30 * 14, result.rewardsList[0].rewardDataList[0].rewardCount);
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel").enhanceWaysAnimation.gameObject.activeSelf, 500));
        Assert.True(Leave<ArenaPanel>("City/ArenaPanel", false));
        Assert.DoesNotContain(errors, e => e.Contains("Exception"));
        int energy = Role.Energy;
        Do("tap City/ArenaPanel/ChallengeBig#1");
        Assert.True(Tip("Arena_ChallengeCding"));
        Assert.Equal(energy, Role.Energy);
    }

    // Five fights with a rival ranked below: five results, five times the energy, no change of rank; the top ten are
    // worshipped once a day for worshipReward silver each, the rest with one key.
    [Fact]
    public void TheSweepFightsALowerRivalFiveTimesAndWorshipPaysOnce()
    {
        OpenArena(20);
        Fight("tap City/ArenaPanel/ChallengeBig#5");
        Assert.True(Leave<ArenaRankUpPanel>("City/ArenaRankUpPanel", true));
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "tap City/ArenaRankUpPanel/Ok"));
        Assert.True(Run(() => World.ArenaRank(Role) == ArenaArea.Rivals0 && ArenaDataCenter.arenaRank == ArenaArea.Rivals0));
        Settle();
        int energy = Role.Energy;
        Assert.True(Open<ArenaChallenge5TimesResultpanel>("City/ArenaChallenge5TimesResultpanel", "tap City/ArenaPanel/Challenge5Times#1"));
        Assert.Equal(5, Panel<ArenaChallenge5TimesResultpanel>("City/ArenaChallenge5TimesResultpanel").fightLabels.Count(l => l.gameObject.activeSelf));
        Assert.Equal(energy - 10, Role.Energy);
        Assert.Equal(ArenaArea.Rivals0, World.ArenaRank(Role));
        long gold = Role.Gold;
        Do("tap City/ArenaChallenge5TimesResultpanel/Ok", "tap City/ArenaPanel/Warship#1");
        Assert.True(Run(() => Role.Gold == gold + 500));
        Assert.Equal(1, World.ArenaRanks[0].ArenaWorshipNum);
        Do("tap City/ArenaPanel/OneKeyWarship");
        Assert.True(Run(() => Role.Gold == gold + 500 * 10));
        Assert.True(ArenaDataCenter.IsAllWarship());
        Assert.False(Panel<ArenaPanel>("City/ArenaPanel").warshipBtn.isEnabled);
    }
}

public class GrabRuleTests : JobsGSession
{
    // Five grabs from a rival stop at the first chip taken (a sure chance): one fight's energy, its card, the five-grab
    // result with the fight's exp; with the rest of the set in the bag (kept from an earlier session) the ornament is
    // composed, one of each chip taken.
    [Fact]
    public void FiveGrabsStopAtTheFirstChipAndAFullSetComposes()
    {
        Assert.True(Enter(20, call =>
        {
            foreach (int code in new[] { 110102, 110103 }) call.Role.OrnamentChips.Add(new OrnamentsChipInfo { key = call.Role.NewKey(), code = code, count = 1 });
        }));
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel", "tap City/GrabField"));
        int energy = Role.Energy;
        Assert.True(Open<OrnamentQiangDuoResultpanel>("City/OrnamentQiangDuoResultpanel", "tap City/OrnamentPickPanel/Chip1", "tap City/OrnamentPickPanel/QiangWuCi#1"));
        Assert.Equal(energy - 2, Role.Energy);
        Assert.Equal(1, Role.OrnamentChips.Single(c => c.code == 110101).count);
        Assert.Equal(string.Format(StormLocalization.Get("Ornament_PickResult_Times"), 1), Panel<OrnamentQiangDuoResultpanel>("City/OrnamentQiangDuoResultpanel").labelPickTimes.text);
        Assert.Equal((2 * 20).ToString(), Panel<OrnamentQiangDuoResultpanel>("City/OrnamentQiangDuoResultpanel").labelExp.text);
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel", "tap City/OrnamentQiangDuoResultpanel/Ok"));
        Assert.True(Run(() => UIOrnamentPickSuiPianPanel.canCompose && Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel").ornamentSuiPianPanel.btnHeCheng.gameObject.activeInHierarchy));
        Do("tap City/OrnamentPickPanel/HeCheng");
        Assert.True(Run(() => Role.Ornaments.Any(o => o.itemId == 1101), 500));
        Assert.Empty(Role.OrnamentChips);
        Assert.True(Run(() => OrnamentDataCenter.GetOrnamentChipsInBag(110101) == null));
    }

    // Five grabs lost to a stronger rival: each fight flips a card, as the result panel reads every fight's.
    [Fact]
    public void FiveLostGrabsFlipFiveCards()
    {
        Assert.True(Enter(20, call => call.Role.GrabRivals.Add(World.Make(60, 5))));
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel", "tap City/GrabField"));
        Assert.True(Open<OrnamentQiangDuoResultpanel>("City/OrnamentQiangDuoResultpanel", "tap City/OrnamentPickPanel/Chip1", "tap City/OrnamentPickPanel/QiangWuCi#1"));
        Assert.Equal(string.Format(StormLocalization.Get("Ornament_PickResult_Times"), 5), Panel<OrnamentQiangDuoResultpanel>("City/OrnamentQiangDuoResultpanel").labelPickTimes.text);
        Assert.Empty(Role.OrnamentChips);
    }

    // A truce item bought from the grab field's truce panel and used there starts the role's truce (an hour for
    // mianzhan1): the server keeps it, the client counts it down.
    [Fact]
    public void ATruceItemBoughtAndUsedStartsTheTruce()
    {
        Assert.True(Enter(15, call => call.Role.Diamond = 100));
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel", "tap City/GrabField"));
        // Used with none in the bag, it shows where it is got.
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel", "tap City/OrnamentPickPanel/MianZhanBtn", "tap City/OrnamentPickPanel/MZ1", "tap City/OrnamentPickPanel/Use"));
        Settle();
        Assert.DoesNotContain(errors, e => e.Contains("image is not existed"));
        Do("tap City/MaterialOriginPanel/Close", "tap City/OrnamentPickPanel/BuyBtn");
        Assert.True(Run(() => Role.ItemCount(30001) == 1));
        Assert.Equal(80, Role.Diamond);
        Do("tap City/OrnamentPickPanel/Use");
        Assert.True(Tip("Use_Item_Success"));
        Assert.Equal(0, Role.ItemCount(30001));
        Assert.InRange(Role.NoWarUntil - StandIn.Now.ToUnixTimeMilliseconds(), 3590000, 3600000);
        Assert.True(Run(() => Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel").ornamentSuiPianPanel.mianZhanCDTime > 3500000));
    }
}

public class TowerRuleTests : JobsGSession
{
    bool OpenTower(Action<Call> give = null) =>
        Enter(22, give) && Open<InfiniteTowerPanel>("City/InfiniteTowerPanel", "tap City/InfiniteTower", "tap City/CompetitiveEntranceUIpanel/InfiniteTower");

    // A lost stage ends the climb: the stages hide behind the failure tip until the day's one reset, which starts the
    // climb again; no reset is left after it.
    [Fact]
    public void ALostStageEndsTheClimbUntilAReset()
    {
        Assert.True(OpenTower());
        Assert.Equal(22, Fight("tap City/InfiniteTowerPanel/Level1", "tap City/InfiniteTowerChooseDifficultyPanel/Hard").status);
        Assert.Equal(0, Role.ClimbLastResult);
        Assert.True(Leave<InfiniteTowerPanel>("City/InfiniteTowerPanel", false));
        InfiniteTowerPanel panel = Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel");
        Assert.True(Run(() => panel.failedTip.activeSelf && !panel.levelCtrlGroup.activeSelf && panel.enabledResetBtn.activeSelf));
        Do("tap City/InfiniteTowerPanel/Reset", "wait-panel Global/UILogPanel", "tap Global/UILogPanel/Sure");
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.lastresult == 1 && panel.levelCtrlGroup.activeSelf));
        Assert.Equal(0, Role.ClimbResets);
    }

    // A floor below the best one reached is swept at three stars a stage: the stages' and the floor's rewards, and after
    // the third floor the attribute offer, one of which is bought with stars.
    [Fact]
    public void ASweptFloorPaysItsStarsAndOffersAttributes()
    {
        Assert.True(OpenTower(call => { call.Role.ClimbFloor = 3; call.Role.ClimbBestFloor = 5; }));
        long gold = Role.Gold;
        Do("tap City/InfiniteTowerPanel/SweepOut");
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.status == 0 && InfiniteTowerDataCenter.floorInfo.steps == 4));
        Assert.Equal(9, Role.ClimbStars);
        Assert.Equal(gold + 3 * 300 * 3 + 3 * 1500, Role.Gold);
        Do("tap City/InfiniteTowerPanel/Sweep/Ok");
        InfiniteTowerPanel panel = Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel");
        Assert.True(Run(() => panel.chooseAttributePage.gameObject.activeSelf));
        int cheapest = Enumerable.Range(0, 3).OrderBy(i => panel.chooseAttributePage.itemCtrlArray[i].needStars).First();
        int price = panel.chooseAttributePage.itemCtrlArray[cheapest].needStars;
        Do("tap City/InfiniteTowerPanel/Att" + (cheapest + 1));
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.addAttList.Count == 1));
        Assert.Equal(9 - price, Role.ClimbStars);
    }
}

public class CompetitionRuleTests : JobsGSession
{
    // Sign-up needs a lineup of minHeroCount heroes: a role with fewer is refused and stays out, on the server and in
    // the client.
    [Fact]
    public void SignUpNeedsItsLineup()
    {
        At(6, 0);
        Assert.True(OpenCompetition(35, call =>
        {
            call.Role.GiveStartingHeroes();
            call.Role.Lineup.Remove(2);
        }));
        Do("tap Competition/CompetitionPanel/SignUpBtn", "tap Competition/CompetitionSignUpPanel/SignUp", "wait-panel Global/UILogPanel", "tap Global/UILogPanel/Sure", "wait 20");
        Settle(40);
        Assert.NotEqual(DateTime.Today, Role.ContestDay);
        Assert.False(CompetitionDataCenter.HasSignUp);
    }

    // After the auditions a signed-up role's last round pays once from its schedule's reward box, as many wins as it
    // holds by then (all eleven: its heroes hit hard), and 段位积分 for taking part; its quarter-final comes after it. In the betting phase the role of the
    // knockout draws its buff, and bets cost silver up to bettingTimes a day. In the final its quarter-final, fought with
    // the buff, shows with its replay, and its box's 段位积分 buy the competition shop's goods.
    [Fact]
    public void AWonRoundPaysOnceAndBetsAreLimited()
    {
        At(6, 0);
        Assert.True(OpenCompetition(35, call => { call.Role.Gold = 20000; call.Role.GiveStartingHeroes(); call.Role.Heroes.ForEach(h => h.attack *= 100); }));
        Do("tap Competition/CompetitionPanel/SignUpBtn", "tap Competition/CompetitionSignUpPanel/SignUp", "wait-panel Global/UILogPanel", "tap Global/UILogPanel/Sure");
        Assert.True(Run(() => Role.ContestDay == DateTime.Today));
        At(15, 0);
        Do("tap Competition/CompetitionPanel/Close", "wait 20", "tap City/MainCityUIPanel/Competition", "tap Competition/CompetitionPanel/MyFightTab");
        Assert.True(Run(() => Panel<CompetitionPanel>("Competition/CompetitionPanel") != null && CompetitionDataCenter.myCurBattleInfo?.battleInfoList.Count == ContestArea.Rounds + 1));
        Assert.Equal((2, 0L), (CompetitionDataCenter.myCurBattleInfo.battleInfoList.Last().stage, CompetitionDataCenter.myCurBattleInfo.battleInfoList.Last().winuid));
        long gold = Role.Gold;
        CompetitionMyBattleItemCtrl item = Panel<CompetitionPanel>("Competition/CompetitionPanel").myFightPage.mybattleItem;
        Do("drag Competition/CompetitionPanel/MyFight Competition/CompetitionPanel/MyFight/Battle");
        Assert.True(Run(() => CompetitionDataCenter.CurShowbattleInfoIndex == ContestArea.Rounds - 1 && item.rewardBox.activeSelf, 200));
        Do("tap Competition/CompetitionPanel/Reward");
        Assert.True(Run(() => !item.rewardBox.activeSelf));
        Assert.Equal(1, Role.ContestBattles.Last().contestRoleList.Find(r => r.roleKey == Role.Key).givereward);
        Assert.Equal(gold + 5000, Role.Gold);
        Assert.Equal(20, Role.ContestScore);
        gold = Role.Gold;
        // The role of the knockout's eight draws its buff first, its icon shown, then sees the main field.
        Do("tap Competition/CompetitionPanel/MainFieldTab", "tap Competition/CompetitionPanel/MainField/Buff/Select");
        Assert.True(Run(() => Role.ContestBuff != 0 && Panel<CompetitionPanel>("Competition/CompetitionPanel").mainFieldPage.buffObj.GetComponent<CompetitionBuffPanel>().buffDesLabel.text != ""));
        Do("tap Competition/CompetitionPanel/MainField/Buff/Close");
        Do("tap Competition/CompetitionPanel/Bet");
        for (int i = 0; i < 3; i++) Do("tap Competition/CompetitionBetPanel/Role#1", "tap Competition/CompetitionBetPanel/OrdinaryBet", "wait 10");
        Assert.True(Run(() => Role.ContestBets.Sum(b => b.bettingCount) == 3));
        Assert.Equal(gold - 3000, Role.Gold);
        Do("tap Competition/CompetitionBetPanel/SeniorBet");
        Refused(ContestArea.BetLimit);
        Assert.Equal(gold - 3000, Role.Gold);
        Assert.DoesNotContain(errors, e => e.Contains("GetIconImageData"));
        // The quarter-final, its replay's first hit raised (or lowered) by the buff.
        At(20, 5);
        Do("tap Competition/CompetitionBetPanel/Close", "tap Competition/CompetitionPanel/Close", "wait 20", "tap City/MainCityUIPanel/Competition", "tap Competition/CompetitionPanel/MyFightTab");
        Assert.True(Run(() => CompetitionDataCenter.myCurBattleInfo?.battleInfoList.Last().winuid == Role.Key && item.recordbtn.activeInHierarchy));
        Assert.Equal(35, Fight("tap Competition/CompetitionPanel/Record").status);
        CompetitionBuffTemplateVO buff = CompetitionBuffTemplateVODataCenter.GetTemplateVO(Role.ContestBuff);
        HeroAttributeBean hero = Rivals.Side(Role)[0], rival = Rivals.Side(World.Find(CompetitionDataCenter.myCurBattleInfo.battleInfoList.Last().contestRoleList[1].roleKey))[0];
        Assert.Equal(-(hero.attack * (10000L + (buff.libraryId == 1 ? 1 : -1) * buff.buffId) / 10000 * 200 / (100 + rival.armor)), PvpDataCenter.pvpBattleList[0].roundInfoList[1].enemyDamagehp);
        Assert.True(Open<CompetitionPanel>("Competition/CompetitionPanel", "tap Battle/PVPResultPanel/ReportBack"));
        Do("tap Competition/CompetitionPanel/MyFightTab", "tap Competition/CompetitionPanel/Reward");
        Assert.True(Run(() => Role.ContestScore == 120));
        Assert.True(Open<CombineShopPanel>("City/CombineShopPanel", "tap Competition/CompetitionPanel/Exchange"));
        Do("tap City/CombineShopPanel/CompetitionShop/ShopItem#1/Buy", "tap City/ShopMulBuy/Confirm");
        Assert.True(Run(() => Role.ContestScore == 20 && Role.ItemCount(55) == 2));
    }
}
