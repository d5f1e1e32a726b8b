using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The arena, inspecting other players, grabbing ornament fragments, the infinite tower and the competition (J08, J09,
// J19, J27, J30), each from the program's start, then the rules, branches and errors they rest on.
public abstract class JobsGSession : GameSession
{
    protected RoleState Role => server.FindUser(1).Role;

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

    // The person taps a building of the city.
    protected void TapBuilding(string name)
    {
        IrregularObject building = GameObject.Find(name).GetComponent<IrregularObject>();
        building.OnPressEvent(true);
        building.OnClick();
    }

    protected Rivals World => Rivals.Of(server);

    // The arena, from its building in the city.
    protected void OpenArena(int lv = 14)
    {
        Assert.True(Enter(lv));
        TapBuilding("Arena");
        Assert.True(Open<CompetitiveEntranceUIpanel>("City/CompetitiveEntranceUIpanel"));
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "click City/CompetitiveEntranceUIpanel/OnEnterBtnClicked"));
        Assert.True(Run(() => ArenaDataCenter.arenaRank > 0));
    }

    protected ArenaPlayerListItem Row(int rank) =>
        Panel<ArenaPanel>("City/ArenaPanel").playerGrid.GetComponentsInChildren<ArenaPlayerListItem>(true).First(i => i.playerInfo.rank == rank);

    protected bool Open<T>(string path, params string[] steps) where T : UIPanelCtrlBase
    {
        Do(steps);
        return Run(() => Panel<T>(path) != null, 1000);
    }

    // Back to the main city through the program's own scene change, as a session ends where a logout can take it.
    protected void BackToCity()
    {
        Assert.True(Run(() => !LoadingManager.IsLoading(), 500));
        Main.StartCityScene();
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && !LoadingManager.IsLoading() && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 1000));
    }

    // Runs until the client shows the error of the code (ErrorTemplateVO) in its notice.
    protected void Refused(int code)
    {
        string error = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        Assert.True(Run(() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text == error, 500), "no notice of " + code);
        Do("click Global/UILogPanel/Sure");
        Settle();
    }
}

public class ArenaTests : JobsGSession
{
    // J08: from the arena building, a won challenge of the rival above takes its place, pays silver and energy, and the
    // first new best rank pays its diamonds.
    [Fact]
    public void J08_AWonChallengeTakesTheRivalsPlace()
    {
        OpenArena();
        Assert.Equal(ArenaArea.Rivals0 + 1, ArenaDataCenter.arenaRank);
        int energy = Role.Energy;
        long gold = Role.Gold;
        Row(ArenaArea.Rivals0).OnChallengeBtnClicked();
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 3000));
        Assert.Equal(ArenaArea.Rivals0, World.ArenaRank(Role));
        Assert.Equal(energy - 2, Role.Energy);
        Assert.True(Role.Gold >= gold + 100 * 14);
        Assert.Equal(1, PvpDataCenter.pvpBattleResult.status);
        Assert.Equal(1, ArenaDataCenter.breakRecordAward.upRank);
        Assert.True(Panel<PVPResultPanel>("Battle/PVPResultPanel").winOBJ.activeSelf);
        Assert.True(Open<ArenaPanel>("City/ArenaPanel", "wait 100", "click Battle/PVPResultPanel/OnBtnOKClicked"));
        Assert.Equal(GameState.GS_ARENA, Main.curState);
        Assert.True(Run(() => ArenaDataCenter.arenaRank == ArenaArea.Rivals0));
        BackToCity();
    }
}

public class InspectTests : JobsGSession
{
    // J09: the top player of the arena list is inspected: its lineup opens, and its first hero's full attributes and
    // worn equipment arrive as the server keeps them.
    [Fact]
    public void J09_TheTopPlayersLineupAndHeroAreShown()
    {
        OpenArena();
        RoleState top = World.ArenaRanks[0];
        Row(1).OnViewBtnClicked();
        Assert.True(Run(() => Panel<FormationOthersPanel>("City/FormationOthersPanel") != null));
        Assert.Equal(top.Key, OtherPlayerDataCenter.othersInfo.roleKey);
        Assert.Equal(top.Lineup.Count, OtherPlayerDataCenter.othersFomation.Count(f => f.heroKey != 0));
        HeroAttributeBean first = top.Hero(top.Lineup[1]);
        Assert.True(Run(() => OtherPlayerDataCenter.GetOthersHeroData(first.key).heroServerData.attack == first.attack));
        Assert.True(Run(() => OtherPlayerDataCenter.GetOthersEquipmentOrnamentData(first.key) != null));
        Assert.Equal(first.fightPower, (long)Panel<FormationOthersPanel>("City/FormationOthersPanel").heroAttributeCtrl.powerValue.numValue);
    }
}

public class GrabTests : JobsGSession
{
    // J19: from the grab field, the first chip of the first ornament is grabbed from the weakest rival offered: the won
    // fight brings the chip (a sure chance) into the bag, on the server and in the client.
    [Fact]
    public void J19_AChipIsGrabbedFromARival()
    {
        Assert.True(Enter(15));
        TapBuilding("GrabField");
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel"));
        UIOrnamentPickPanel pick = Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel");
        Assert.True(Run(() => pick.ornamentSuiPianPanel.gameObject.activeSelf));
        Assert.Equal(1101, OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.ornamentsID);
        pick.ornamentSuiPianPanel.suipianItems.ornamentItems[0].OnClicked();
        Assert.True(Run(() => pick.pickChoosePlayerPanel.grid.itemObjList.Count == 4));
        UIOrnamentPlayerItemCtrl weakest = pick.pickChoosePlayerPanel.grid.itemObjList.Select(o => o.GetComponent<UIOrnamentPlayerItemCtrl>())
            .OrderBy(i => i.playerData.data.battlevalue).First();
        int energy = Role.Energy;
        weakest.OnBtnQiangDuoClicked();
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 3000));
        Assert.Equal(12, PvpDataCenter.pvpBattleResult.status);
        Assert.Equal(1, Role.OrnamentChips.Single(c => c.code == 110101).count);
        Assert.Equal(1, OrnamentDataCenter.GetOrnamentChipsInBag(110101).OrnamentChipsInfo.count);
        Assert.Equal(energy - 2, Role.Energy);
        BackToCity();
    }
}

public class TowerTests : JobsGSession
{
    // J27: from the tower building, the first stage is won at one star: the climb moves to the second stage with the star
    // to spend, and the tower shows it when the player comes back from the result.
    [Fact]
    public void J27_AWonStageMovesTheClimbOn()
    {
        Assert.True(Enter(22));
        TapBuilding("InfiniteTower");
        Assert.True(Open<CompetitiveEntranceUIpanel>("City/CompetitiveEntranceUIpanel"));
        Assert.True(Open<InfiniteTowerPanel>("City/InfiniteTowerPanel", "click City/CompetitiveEntranceUIpanel/OnEnterBtnClicked"));
        Assert.True(Run(() => InfiniteTowerDataCenter.floorInfo != null && InfiniteTowerDataCenter.climbInfo != null));
        Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").levelCtrlArray[0].OnClick();
        Assert.True(Open<PVPResultPanel>("Battle/PVPResultPanel", "click City/InfiniteTowerChooseDifficultyPanel/OnEasyBtnClicked"));
        Assert.Equal(21, PvpDataCenter.pvpBattleResult.status);
        Assert.Equal(2, Role.ClimbPass);
        Assert.Equal(1, Role.ClimbStars);
        Assert.True(Open<InfiniteTowerPanel>("City/InfiniteTowerPanel", "wait 100", "click Battle/PVPResultPanel/OnBtnOKClicked"));
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.pass == 2));
        Assert.Equal("1", Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").availableStars.text);
        BackToCity();
    }
}

public class CompetitionTests : JobsGSession
{
    // The competition's clock at a time of today.
    void At(int hour, int minute) => StandIn.Shift = DateTime.Today.AddHours(hour).AddMinutes(minute) - DateTime.Now;

    // J30: in the sign-up phase the role signs up from the competition panel with its lineup; once the first audition
    // round has begun its fight is in its schedule, and the fight's replay plays back to the replay's result.
    [Fact]
    public void J30_ASignedUpRoleFightsTheFirstRoundAndWatchesItsReplay()
    {
        At(6, 0);
        Assert.True(Enter(35));
        Assert.True(Run(() => CompetitionDataCenter.mainMsg != null && CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP));
        Assert.True(Open<CompetitionPanel>("Competition/CompetitionPanel", "click City/MainCityUIPanel/OnCompetionBtnClicked"));
        Assert.True(Open<CompetitionSignupPanel>("Competition/CompetitionSignUpPanel", "click Competition/CompetitionPanel/CompetitionMainFieldPage.OnSignUpBtnClicked"));
        Do("click Competition/CompetitionSignUpPanel/OnSignUpClick", "wait-panel Global/UILogPanel", "click Global/UILogPanel/Sure");
        Assert.True(Run(() => CompetitionDataCenter.HasSignUp));
        Assert.Equal(DateTime.Today, Role.ContestDay);
        At(13, 5);
        ContestCGMessage.CG_Get_SelfScheduleInfo();
        Assert.True(Run(() => CompetitionDataCenter.myCurBattleInfo?.battleInfoList.Count == 1));
        ContestBattleInfo battle = CompetitionDataCenter.myCurBattleInfo.battleInfoList[0];
        Assert.Equal(Role.ContestBattles[0].winuid, battle.winuid);
        PvpCGMessage.CG_PVP_Battle_Report(battle.battleinfoid);
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 3000));
        Assert.Equal(battle.winuid == Role.Key ? 35 : 36, PvpDataCenter.pvpBattleResult.status);
        BackToCity();
    }

    // J30: in the betting phase the bet button opens the bet panel on the signed-up roles; an ordinary bet on one is kept
    // by the server, for its silver, and the counts shown rise; closing it shows the main field again.
    [Fact]
    public void J30_ABetOnASignedUpRoleIsKeptAndCounted()
    {
        At(16, 0);
        Assert.True(Enter(35, call => call.Role.Gold = 5000));
        Assert.True(Run(() => CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF));
        Assert.True(Open<CompetitionPanel>("Competition/CompetitionPanel", "click City/MainCityUIPanel/OnCompetionBtnClicked"));
        Assert.True(Open<CompetitionBetPanel>("Competition/CompetitionBetPanel", "click Competition/CompetitionPanel/CompetitionMainFieldPage.OnBetBtnClicked"));
        CompetitionBetPanel panel = Panel<CompetitionBetPanel>("Competition/CompetitionBetPanel");
        List<RoleState> entrants = ContestWorld.Of(server).Entrants;
        Assert.True(Run(() => panel.roleGrid.itemInfoCount == entrants.Count));
        Assert.Equal(entrants.Select(e => e.Name), panel.roleGrid.itemObjList.Select(o => o.GetComponent<CompetitionRoleCtrl>().roleNameLabel.text));
        panel.roleGrid.GetItemObjectByDataIndex(2).GetComponent<UISuperGridItemCtrl>().OnClick();
        Do("click Competition/CompetitionBetPanel/OnOrdinaryBetClicked");
        Assert.True(Run(() => panel.type1CountLabel.text == "1"));
        Assert.Equal("1", panel.bettingCountLabel.text);
        Assert.Equal("0", panel.type2CountLabel.text);
        Assert.Equal((entrants[2].Key, 1, 1), (Role.ContestBets.Single().bettingUid, Role.ContestBets.Single().bettype, Role.ContestBets.Single().bettingCount));
        Assert.Equal(4000, Role.Gold);
        Do("click Competition/CompetitionBetPanel/CloseClick");
        Assert.True(Run(() => Panel<CompetitionBetPanel>("Competition/CompetitionBetPanel") == null && Panel<CompetitionPanel>("Competition/CompetitionPanel").mainFieldPage.gameObject.activeSelf));
    }
}

public class ArenaRuleTests : JobsGSession
{
    // A lost challenge of the top rival leaves the ranks, pays the lesser silver and starts the cooldown: the next
    // challenge is refused and costs nothing.
    [Fact]
    public void ALostChallengeStartsTheCooldown()
    {
        OpenArena();
        Row(1).OnChallengeBtnClicked();
        Assert.True(Run(() => Panel<PVPResultPanel>("Battle/PVPResultPanel") != null, 3000));
        Assert.Equal(2, PvpDataCenter.pvpBattleResult.status);
        Assert.Equal(ArenaArea.Rivals0 + 1, World.ArenaRank(Role));
        Assert.Equal(30 * 14, PvpDataCenter.pvpBattleResult.rewardsList[0].rewardDataList[0].rewardCount);
        int energy = Role.Energy;
        ArenaCGMessage.CG_Challenge_Arena(World.ArenaRanks[1].Key);
        Refused(ArenaArea.Cooling);
        Assert.Equal(energy, Role.Energy);
        BackToCity();
    }

    // Five fights with a rival ranked below: five results, five times the energy, no change of rank; a sweep of a
    // better-ranked rival is refused.
    [Fact]
    public void TheSweepFightsALowerRivalFiveTimes()
    {
        OpenArena();
        Row(ArenaArea.Rivals0).OnChallengeBtnClicked();
        Assert.True(Run(() => World.ArenaRank(Role) == ArenaArea.Rivals0));
        Settle();
        int energy = Role.Energy;
        ArenaCGMessage.CG_Challenge_Arena_Sweep(World.ArenaRanks[ArenaArea.Rivals0].Key);
        Assert.True(Run(() => Panel<ArenaChallenge5TimesResultpanel>("City/ArenaChallenge5TimesResultpanel") != null, 500));
        Assert.Equal(5, Panel<ArenaChallenge5TimesResultpanel>("City/ArenaChallenge5TimesResultpanel").fightLabels.Count(l => l.gameObject.activeSelf));
        Assert.Equal(energy - 10, Role.Energy);
        Assert.Equal(ArenaArea.Rivals0, World.ArenaRank(Role));
        ArenaCGMessage.CG_Challenge_Arena_Sweep(World.ArenaRanks[0].Key);
        Refused(ArenaArea.SweepNotLower);
        Assert.Equal(energy - 10, Role.Energy);
        BackToCity();
    }

    // A top-ten rank is worshipped once a day for worshipReward silver; one key worships the rest; an unknown player
    // cannot be inspected.
    [Fact]
    public void WorshipPaysOncePerRankADay()
    {
        OpenArena();
        long gold = Role.Gold;
        Row(1).OnWarshipBtnClicked();
        Assert.True(Run(() => Role.Gold == gold + 500));
        Assert.Equal(1, World.ArenaRanks[0].ArenaWorshipNum);
        ArenaCGMessage.CG_Arena_Worship(1);
        Refused(ArenaArea.AlreadyWorshipped);
        Do("click City/ArenaPanel/OnOneKeyWarshipClicked");
        Assert.True(Run(() => Role.Gold == gold + 500 * 10));
        Assert.True(ArenaDataCenter.IsAllWarship());
        ArenaCGMessage.CG_Show_RoleHero(12345);
        Refused(ArenaArea.NoSuchRival);
    }
}

public class GrabRuleTests : JobsGSession
{
    // A full set of an ornament's chips composes it from the grab field, one of each chip taken; without the set the
    // compose is refused.
    [Fact]
    public void AFullSetOfChipsComposesTheOrnament()
    {
        Assert.True(Enter(15, call => { for (int n = 1; n <= 3; n++) OrnamentGrabArea.AddChip(call, call.Role, 110100 + n, 1); }));
        TapBuilding("GrabField");
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel"));
        Assert.True(Run(() => OrnamentDataCenter.IsOrnmentChipsEnough(OrnamentsTemplateVODataCenter.GetTemplateVO(1101))));
        Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel").ornamentSuiPianPanel.SetSuiPianDetailData(OrnamentDataCenter.curQiangDuoOrnamentInfo);
        Do("click City/OrnamentPickPanel/UIOrnamentPickSuiPianPanel.OnBtnHeChengClicked");
        Assert.True(Run(() => Role.Ornaments.Any(o => o.itemId == 1101), 500));
        Assert.Empty(Role.OrnamentChips);
        Assert.True(Run(() => OrnamentDataCenter.GetOrnamentChipsInBag(110101) == null));
        OrnamentCGMessage.CG_Streng_Compose(1101);
        Refused(OrnamentGrabArea.ChipsShort);
        Assert.Single(Role.Ornaments, o => o.itemId == 1101);
        Do("click City/OrnamentPickPanel/CloseClick");
        Assert.True(Run(() => Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel") == null && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null && !LoadingManager.IsLoading(), 1000));
    }

    // Five grabs from a rival stop at the first chip taken (a sure chance): one fight's energy, the five-grab result;
    // a grab beyond the energy is refused.
    [Fact]
    public void FiveGrabsStopAtTheFirstChip()
    {
        Assert.True(Enter(20));
        TapBuilding("GrabField");
        Assert.True(Open<UIOrnamentPickPanel>("City/OrnamentPickPanel"));
        UIOrnamentPickPanel pick = Panel<UIOrnamentPickPanel>("City/OrnamentPickPanel");
        Assert.True(Run(() => pick.ornamentSuiPianPanel.gameObject.activeSelf));
        pick.ornamentSuiPianPanel.suipianItems.ornamentItems[0].OnClicked();
        Assert.True(Run(() => pick.pickChoosePlayerPanel.grid.itemObjList.Count == 4));
        int energy = Role.Energy;
        pick.pickChoosePlayerPanel.grid.itemObjList[0].GetComponent<UIOrnamentPlayerItemCtrl>().OnBtnQiangWuCiClicked();
        Assert.True(Run(() => Panel<OrnamentQiangDuoResultpanel>("City/OrnamentQiangDuoResultpanel") != null, 500));
        Assert.Equal(energy - 2, Role.Energy);
        Assert.Equal(1, Role.OrnamentChips.Single(c => c.code == 110101).count);
        Role.Energy = 1;
        OrnamentCGMessage.CG_Grab_OrnamentsChip(Role.GrabRivals[0].Key, 110101, 1);
        Refused(OrnamentGrabArea.EnergyShort);
        Assert.Equal(1, Role.OrnamentChips.Single(c => c.code == 110101).count);
        BackToCity();
    }
}

public class TowerRuleTests : JobsGSession
{
    void OpenTower(Action<Call> give = null)
    {
        Assert.True(Enter(22, give));
        TapBuilding("InfiniteTower");
        Assert.True(Open<CompetitiveEntranceUIpanel>("City/CompetitiveEntranceUIpanel"));
        Assert.True(Open<InfiniteTowerPanel>("City/InfiniteTowerPanel", "click City/CompetitiveEntranceUIpanel/OnEnterBtnClicked"));
        Assert.True(Run(() => InfiniteTowerDataCenter.floorInfo != null && InfiniteTowerDataCenter.climbInfo != null));
    }

    // A lost stage ends the climb: no stage is fought until the day's one reset, which starts the climb again.
    [Fact]
    public void ALostStageEndsTheClimbUntilAReset()
    {
        OpenTower();
        Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").levelCtrlArray[0].OnClick();
        Assert.True(Open<PVPResultPanel>("Battle/PVPResultPanel", "click City/InfiniteTowerChooseDifficultyPanel/OnHardBtnClicked"));
        Assert.Equal(22, PvpDataCenter.pvpBattleResult.status);
        Assert.Equal(0, Role.ClimbLastResult);
        ClimbCGMessage.CG_Dekaron_Pass(1);
        Refused(ClimbArea.NotNow);
        Assert.True(Open<InfiniteTowerPanel>("City/InfiniteTowerPanel", "click Battle/PVPResultPanel/OnBtnOKClicked"));
        Assert.True(Run(() => Panel<InfiniteTowerPanel>("City/InfiniteTowerPanel").enabledResetBtn.activeSelf));
        Do("click City/InfiniteTowerPanel/OnResetBtnClicked", "wait-panel Global/UILogPanel", "click Global/UILogPanel/Sure");
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.lastresult == 1));
        Assert.Equal(0, Role.ClimbResets);
        ClimbCGMessage.CG_Reset_Climb();
        Refused(ClimbArea.NoResets);
        BackToCity();
    }

    // A floor below the best one reached is swept at three stars a stage: the stages' and the floor's rewards, and after
    // the third floor the attribute offer, one of which is bought with stars; a floor reward is claimed once.
    [Fact]
    public void ASweptFloorPaysItsStarsAndOffersAttributes()
    {
        OpenTower(call => { call.Role.ClimbFloor = 3; call.Role.ClimbBestFloor = 5; });
        long gold = Role.Gold;
        Do("click City/InfiniteTowerPanel/OnSweepOutBtnClicked");
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.status == 0 && InfiniteTowerDataCenter.floorInfo.steps == 4));
        Assert.Equal(9, Role.ClimbStars);
        Assert.Equal(gold + 3 * 300 * 3 + 3 * 1500, Role.Gold);
        AddAtt cheapest = Role.ClimbOffered.OrderBy(a => Goods.Int(Goods.Row("AttributeBonusTemplateVODataCenter", "ID", a.attid), "useStar")).First();
        int price = Goods.Int(Goods.Row("AttributeBonusTemplateVODataCenter", "ID", cheapest.attid), "useStar");
        ClimbCGMessage.CG_Select_Att(cheapest.attid);
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.addAttList.Count == 1));
        Assert.Equal(9 - price, Role.ClimbStars);
        ClimbCGMessage.CG_Select_Att(cheapest.attid);
        Refused(ClimbArea.NotNow);
        int diamond = Role.Diamond;
        ClimbCGMessage.CG_Pass_Reward(1);
        Assert.True(Run(() => InfiniteTowerDataCenter.climbInfo.passrewardids.Contains(1)));
        Assert.Equal(diamond + 50, Role.Diamond);
        ClimbCGMessage.CG_Pass_Reward(1);
        Refused(ClimbArea.NotReached);
        BackToCity();
    }
}

public class CompetitionRuleTests : JobsGSession
{
    void At(int hour, int minute) => StandIn.Shift = DateTime.Today.AddHours(hour).AddMinutes(minute) - DateTime.Now;

    // Sign-up is only open in its phase and to a lineup of minHeroCount heroes.
    [Fact]
    public void SignUpIsHeldToItsPhaseAndLineup()
    {
        At(13, 30);
        Assert.True(Enter(35, call =>
        {
            call.Role.GiveStartingHeroes();
            call.Role.Lineup.Remove(2);
        }));
        ContestCGMessage.CG_ContestSignup(1);
        Refused(ContestArea.NotNow);
        At(6, 0);
        ContestCGMessage.CG_ContestSignup(1);
        Refused(ContestArea.TooFewHeroes);
        Assert.NotEqual(DateTime.Today, Role.ContestDay);
    }

    // After the auditions a signed-up role's won round pays once; in the betting phase bets cost silver up to
    // bettingTimes, and the buff is drawn once.
    [Fact]
    public void WonRoundsPayOnceAndBetsAreLimited()
    {
        At(6, 0);
        Assert.True(Enter(35, call => call.Role.Gold = 20000));
        ContestCGMessage.CG_ContestSignup(2);
        Assert.True(Run(() => Role.ContestDay == DateTime.Today));
        At(15, 0);
        ContestCGMessage.CG_Get_SelfScheduleInfo();
        Assert.True(Run(() => CompetitionDataCenter.myCurBattleInfo?.battleInfoList.Count == ContestArea.Rounds));
        ContestBattleInfo won = Role.ContestBattles.First(b => b.winuid == Role.Key);
        long gold = Role.Gold;
        ContestCGMessage.CG_Get_ContestReward(won.stage, won.round);
        Assert.True(Run(() => Role.Gold == gold + 2000));
        ContestCGMessage.CG_Get_ContestReward(won.stage, won.round);
        Refused(ContestArea.NoSuchBattle);
        long entrant = ContestWorld.Of(server).Entrants[0].Key;
        for (int i = 0; i < 3; i++) ContestCGMessage.CG_Contest_Betting(entrant, 1);
        Assert.True(Run(() => Role.ContestBets.Sum(b => b.bettingCount) == 3));
        Assert.Equal(gold + 2000 - 3000, Role.Gold);
        ContestCGMessage.CG_Contest_Betting(entrant, 2);
        Refused(ContestArea.BetLimit);
        ContestCGMessage.CG_Select_Buff();
        Assert.True(Run(() => CompetitionDataCenter.buffDataMsg?.buffId == Role.ContestBuff && Role.ContestBuff > 0));
        ContestCGMessage.CG_Select_Buff();
        Refused(ContestArea.NotNow);
    }
}
