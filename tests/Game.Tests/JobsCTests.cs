using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using Xunit;

// Jobs J10-J15 and J20 from the program's start: the lineup, heroes, fragments, recruiting, the limited recruit
// event, equipment and the retrieve furnace, against the server stand-in's hero, equipment, recruit and furnace areas.
public abstract class JobsCSession : GameSession
{
    protected RoleState Role => server.FindUser(1).Role;

    // What the role owns before the client first loads it (given by the server's own areas during that load).
    protected void Premise(Action<Call> give) => server.Loading.Insert(0, give);

    protected bool Open<T>(string path, params string[] steps) where T : UIPanelCtrlBase
    {
        Do(steps);
        return Run(() => Panel<T>(path) != null, 500);
    }

    // Runs until the client shows the notice of an ErrorTemplateVO code.
    protected bool ShowsError(int code)
    {
        string error = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        return Run(() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text == error, 300);
    }

    protected static HeroData Hero(int heroId) => HeroDataCenter.GetHeroDataByHeroId(heroId);

    // The hero info panel of a hero, on one of its tabs.
    protected bool OpenHero(int heroId, int tab)
    {
        Do("click City/MainCityUIPanel/OnHeroBtnClicked");
        if (!Run(() => Panel<UIHeroPanel>("City/HeroPanel") != null)) return false;
        Panel<UIHeroPanel>("City/HeroPanel").OnHeroListItemClicked(Panel<UIHeroPanel>("City/HeroPanel").heroListGrid.itemObjList
            .Select(o => o.GetComponent<HeroListItemCtrl>()).First(i => i.data.heroServerData.heroId == heroId));
        if (!Run(() => Panel<UIHeroInfoPanel>("City/HeroInfoPanel") != null)) return false;
        Panel<UIHeroInfoPanel>("City/HeroInfoPanel").SelectPage(tab);
        return true;
    }

    // The person taps a building of the city scene.
    protected static void Tap(string building)
    {
        IrregularObject target = UnityEngine.GameObject.Find(building).GetComponent<IrregularObject>();
        target.OnPressEvent(true);
        target.OnClick();
    }
}

public class LineupTests : JobsCSession
{
    // J10: a hero the lineup lacks goes onto an empty place, chosen from the heroes not in the lineup.
    [Fact]
    public void AHeroChosenForAnEmptyPlaceJoinsTheLineup()
    {
        Premise(call => HeronewArea.GiveHero(call, 1101));
        Assert.True(ReachCity());
        Assert.True(Open<FormationPanel>("City/FormationPanel", "click City/MainCityUIPanel/OnFormationBtnClicked"));
        FormationPanel formation = Panel<FormationPanel>("City/FormationPanel");
        Assert.Equal("3/5", formation.lineUpCtrl.totalCount.text);
        formation.lineUpCtrl.OnHeroUpItemClicked(formation.lineUpCtrl.arenaUpHeroItemList[2]);
        Assert.True(Open<ChooseHeroToFormationPanel>("City/ChooseHeroToFormationPanel", "click City/FormationPanel/OnChooseHeroBtnClicked"));
        Do("click City/ChooseHeroToFormationPanel/OnChooseBtnClicked");
        long key = Role.Heroes.Find(h => h.heroId == 1101).key;
        Assert.True(Run(() => Role.Lineup.GetValueOrDefault(3) == key));
        Settle();
        Assert.Null(Panel<ChooseHeroToFormationPanel>("City/ChooseHeroToFormationPanel"));
        Assert.Equal("2/5", formation.lineUpCtrl.totalCount.text);
        Assert.Equal(1101, formation.lineUpCtrl.arenaUpHeroItemList[2].thisHeroData.heroServerData.heroId);
    }
}

public class HeroTests : JobsCSession
{
    // J11: a hero gains a star for the fragments its next GrowupskillTemplateVO row asks.
    [Fact]
    public void AHeroGainsAStarForItsFragments()
    {
        Premise(call => HeronewArea.SendFragmentChanges(call, call.Role.AddFragments(100101, 5)));
        Assert.True(ReachCity());
        HeroAttributeBean hero = Role.Heroes.Find(h => h.heroId == 1001);
        Assert.True(OpenHero(1001, UIHeroInfoPanel.TAB_INDEX_UPGRADE_PAGE));
        Assert.True(Open<HeroUpgradeSucessPanel>("City/HeroUpgradeSuccessPanel", "click City/HeroInfoPanel/OnUpgradeBtnClicked"));
        Assert.Equal(1, hero.traitLv);
        Assert.Equal(0, Role.FragmentCount(100101));
        Assert.Equal(1, HeroDataCenter.GetHeroDataByHeroKey(hero.key).heroServerData.traitLv);
        Assert.Equal(0, HeroDataCenter.GetHeroDebrisCountByID(100101));
    }

    // J12: a hero the role lacks is composed from its fragments; the new hero finishes the fate it shares with 1001.
    [Fact]
    public void AHeroIsComposedFromItsFragments()
    {
        Premise(call => HeronewArea.SendFragmentChanges(call, call.Role.AddFragments(110101, 20)));
        Assert.True(ReachCity());
        // This device has shown the fragment guide (J02) already.
        BeginnersGuideLogic.SetFragmentGuidePlayed();
        Assert.True(Open<UIHeroPanel>("City/HeroPanel", "click City/MainCityUIPanel/OnHeroBtnClicked"));
        Panel<UIHeroPanel>("City/HeroPanel").tabCtrl.SelectTab(1);
        Assert.True(Open<UIHeroComposePanel>("City/HeroComposeUIPanel", "click City/HeroPanel/OnSynthesisBtnClicked"));
        HeroAttributeBean hero = Role.Heroes.Find(h => h.heroId == 1101);
        Assert.NotNull(hero);
        Assert.Equal(0, Role.FragmentCount(110101));
        Assert.Equal("110101", HeroDataCenter.GetHeroDataByHeroKey(hero.key).heroServerData.finishFateIds);
        Assert.Equal(0, HeroDataCenter.GetHeroDebrisDataCount());
    }
}

public class RecruitTests : JobsCSession
{
    // J13: the junior recruit's free draw brings a hero of its pool, shown on the result panel, and starts its cooldown.
    [Fact]
    public void TheFreeJuniorDrawBringsAHeroOfItsPool()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitPanel>("City/RecruitUIpanel", "click City/MainCityUIPanel/OnClubBtnClicked"));
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "wait 5", "click City/RecruitUIpanel/UIRecruitItemCtrl.OnPlayOnceBtnClicked"));
        HeroAttributeBean drawn = Role.Heroes.Last();
        Assert.Contains(drawn.heroId, new[] { 1003, 1004, 1101 });
        Assert.Equal(3, HeroDataCenter.GetHeroDataCount());
        Assert.NotNull(HeroDataCenter.GetHeroDataByHeroKey(drawn.key));
        Assert.True(RecruitDataCenter.GetRecruitInfo((int)EmRecruitType.Junior).freeCdTime > 0);
        Assert.Equal(1, RecruitDataCenter.recruitData.pubGeneralCount);
    }

    // J13: the preview lists the heroes of each draw's pool (RecruityPreviewTemplateVO), a tab a draw.
    [Fact]
    public void ThePreviewListsTheHeroesOfEachDrawsPool()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitPanel>("City/RecruitUIpanel", "click City/MainCityUIPanel/OnClubBtnClicked"));
        Assert.True(Open<UIRecruitPreviewPanel>("City/RecruitPreviewUIpanel", "wait 5", "click City/RecruitUIpanel/OnPreviewBtnClick"));
        UISuperGrid grid = Panel<UIRecruitPreviewPanel>("City/RecruitPreviewUIpanel").heroItemGrid;
        int[] Shown() => grid.itemObjList.Select(o => o.GetComponent<UIRecruitResultItem>().heroData.heroTmpl.heroID).OrderBy(id => id).ToArray();
        Assert.Equal(new[] { 1003, 1004, 1101 }, Shown());
        Panel<UIRecruitPreviewPanel>("City/RecruitPreviewUIpanel").tabCtrl.SelectTab(2);
        Assert.Equal(new[] { 1005, 1006 }, Shown());
    }
}

public class LimitRecruitTests : JobsCSession
{
    // J14: the event's free draw scores, ranks the role and makes the first score box ready.
    [Fact]
    public void TheEventsFreeDrawScoresAndReadiesTheFirstBox()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UILimitRecruitPanel>("City/UILimitRecruitPanel", "click City/MainCityUIPanel/OnTimeLimitedActivityBtnClick"));
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "wait 5", "click City/UILimitRecruitPanel/UILimitRecruitItemCtrl.OnPlayOnceBtnClicked"));
        Assert.Equal(ActivityLimitRecruitArea.ScorePerDraw, Role.LimitScore);
        Assert.Contains(Role.Heroes.Last().heroId, new[] { 1102, 1006 });
        Settle();
        UILimitRecruitPanel panel = Panel<UILimitRecruitPanel>("City/UILimitRecruitPanel") ?? UIPanelManagerLocal.instance.GetPanelSimply("City/UILimitRecruitPanel") as UILimitRecruitPanel;
        Assert.Equal(CommonDefine.RankingNumIcon[1], panel.selfRankScoreDetail.rankImage.myImageId);
        Assert.Equal(ActivityLimitRecruitArea.ScorePerDraw.ToString(), panel.selfRankScoreDetail.rankScoreLabel.text);
        Assert.True(panel.boxScoreList[0].readyEffect != null && panel.boxScoreList[0].gameObject.activeSelf);
    }
}

public class EquipTests : JobsCSession
{
    // J15: a piece chosen for an empty slot of the lineup's first hero is worn, and the hero grows by it.
    [Fact]
    public void APieceChosenForAnEmptySlotIsWorn()
    {
        Premise(call => EquipArea.Add(call, 20101));
        Assert.True(ReachCity());
        Assert.True(Open<FormationPanel>("City/FormationPanel", "click City/MainCityUIPanel/OnFormationBtnClicked"));
        FormationPanelHeroAttributeCtrl hero = Panel<FormationPanel>("City/FormationPanel").heroAttributeCtrl;
        int attack = int.Parse(hero.labelAttack.text);
        hero.OnEquipSlotClicked(hero.equipSlotInHero[0]);
        Assert.True(Run(() => Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") != null));
        Do("click City/HeroChooseEquimentPanel/OnBtnZhuangBeiClicked");
        Assert.True(Run(() => Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));
        long key = Role.Lineup[1];
        Assert.Equal(key, Role.Equips[0].heroKey);
        Assert.Equal(attack + 40, Role.Hero(key).attack);
        Assert.True(Run(() => hero.labelAttack.text == (attack + 40).ToString()), hero.labelAttack.text);
        Assert.Equal(key, BagDataCenter.GetEquipsOnHero(key)[0].equipBagInfo.heroKey);
    }
}

public class RetrieveTests : JobsCSession
{
    // J20: a hero out of the lineup is split at the furnace for the hero souls its grade gives.
    [Fact]
    public void AHeroOutOfTheLineupIsSplitForHeroSouls()
    {
        Premise(call => { call.Role.GainExp(call, 40000); HeronewArea.GiveHero(call, 1101); });
        Assert.True(ReachCity());
        Tap("LunHuiFurnase");
        Assert.True(Run(() => Panel<UIRetrievePanel>("City/RetrievePanel") != null));
        Assert.True(Open<UIRetrieveResultPanel>("City/UIRetrieveResultPanel", "click City/RetrievePanel/UIRetrieveHeroSplitPanel.OnAddBtnClick",
            "click City/RetrievePanel/UIRetrieveHeroSplitPanel.OnDoBtnClick"));
        Assert.True(Run(() => Panel<UIRetrieveResultPanel>("City/UIRetrieveResultPanel").grid.itemObjList.Count == 1));
        Do("click City/UIRetrieveResultPanel/OnConfirmClick");
        Assert.True(Run(() => Panel<UIRetrieveResultPanel>("City/UIRetrieveResultPanel") == null));
        Settle();
        Assert.DoesNotContain(Role.Heroes, h => h.heroId == 1101);
        Assert.Equal(20, Role.Herosoul);
        Assert.Equal(20, RoleDataCenter.roleInfoData.roleResBean.herosoul);
        Assert.Null(HeroDataCenter.GetHeroDataByHeroId(1101));
    }
}

public class LineupRuleTests : JobsCSession
{
    // Quick-equip puts the best piece of the bag on each slot (grade first), and leaves the rest in the bag.
    [Fact]
    public void QuickEquipPutsTheBestPieceOfEachSlotOnTheHero()
    {
        Premise(call => { EquipArea.Add(call, 20101); EquipArea.Add(call, 30101); EquipArea.Add(call, 20102); });
        Assert.True(ReachCity());
        Assert.True(Open<FormationPanel>("City/FormationPanel", "click City/MainCityUIPanel/OnFormationBtnClicked"));
        Do("click City/FormationPanel/OnOneKeyPutOnBtnClicked");
        long key = Role.Lineup[1];
        Assert.True(Run(() => BagDataCenter.GetEquipsOnHero(key).Count(e => e != null) == 2));
        Assert.Equal(new[] { 30101, 20102 }, Role.EquipsOn(key).Select(e => e.equipId).OrderByDescending(id => id));
        Assert.Equal(0, Role.Equips.Find(e => e.equipId == 20101).heroKey);
    }

    // Two placed heroes swap places; a hero dropped on an empty place stays where it was.
    [Fact]
    public void PlacedHeroesSwapButAnEmptyPlaceTakesNoDrop()
    {
        Assert.True(ReachCity());
        Assert.True(Open<FormationPanel>("City/FormationPanel", "click City/MainCityUIPanel/OnFormationBtnClicked"));
        long first = Role.Lineup[1], second = Role.Lineup[2];
        FormationPanelLineupCtrl lineup = Panel<FormationPanel>("City/FormationPanel").lineUpCtrl;
        lineup.OnExhangeHeroPos(1, 3);
        lineup.OnExhangeHeroPos(1, 2);
        Assert.True(Run(() => Role.Lineup[1] == second && Role.Lineup[2] == first));
        Assert.Equal(0, Role.Lineup.GetValueOrDefault(3));
        Assert.Equal(first, lineup.arenaUpHeroItemList[1].thisHeroData.heroServerData.key);
    }

    // A place the role's level hasn't opened (PlayerExpTemplateVO.pvpPlayer) is refused, and the lineup stays.
    [Fact]
    public void APlaceBeyondTheRolesPlacesIsRefused()
    {
        Premise(call => HeronewArea.GiveHero(call, 1101));
        Assert.True(ReachCity());
        HeronewCGMessage.CG_Change_Hero(6, Role.Heroes.Find(h => h.heroId == 1101).key);
        Assert.True(ShowsError(HeronewArea.LineupPlace));
        Assert.Equal(2, Role.LineupInfo().Count);
    }
}

public class HeroRuleTests : JobsCSession
{
    // A level takes its exp (heroExpTemplateVO) from the role's exp pool; the role's level caps the hero's.
    [Fact]
    public void AHeroLevelsFromTheExpPoolUpToTheRolesLevel()
    {
        Premise(call => { call.Role.GainExp(call, 100); Goods.Give(call, (int)EItemType.HeroExp, 0, 150); });
        Assert.True(ReachCity());
        Assert.True(OpenHero(1001, UIHeroInfoPanel.TAB_INDEX_STRENGTHEN_PAGE));
        Do("click City/HeroInfoPanel/HeroInfoPanelStrengthenPage.OnStrengthenBtnClicked");
        Assert.True(Run(() => Hero(1001).heroServerData.lv == 2));
        Assert.Equal(50, Role.ExpPool);
        Assert.Equal(50, RoleDataCenter.roleInfoData.roleResBean.expPool);
        Do("click City/HeroInfoPanel/HeroInfoPanelStrengthenPage.OnStrengthenBtnClicked");
        Settle();
        Assert.Equal(2, Role.Heroes.Find(h => h.heroId == 1001).lv);
        Assert.Equal(50, Role.ExpPool);
    }

    // A step costs its GrowupAdvanceTemplateVO gold and adds its attack.
    [Fact]
    public void AStepCostsItsGold()
    {
        Premise(call => Goods.Give(call, (int)EItemType.Silver, 0, 1500));
        Assert.True(ReachCity());
        int attack = Hero(1001).heroServerData.attack;
        Assert.True(OpenHero(1001, UIHeroInfoPanel.TAB_INDEX_ADVANCE_PAGE));
        Do("click City/HeroInfoPanel/OnAdvanceBtnClicked");
        Assert.True(Run(() => Hero(1001).heroServerData.stepLv == 1));
        Assert.Equal(attack + 30, Hero(1001).heroServerData.attack);
        Assert.Equal(500, Role.Gold);
        Assert.Equal(500, RoleDataCenter.roleInfoData.roleResBean.gold);
    }

    // Universal fragments of the hero's grade (UniversalFragmentTemplateVO) turn into its fragments, one for one.
    [Fact]
    public void UniversalFragmentsTurnIntoTheHerosFragments()
    {
        Premise(call => Goods.AddItem(call, 32, 3));
        Assert.True(ReachCity());
        Assert.True(OpenHero(1001, UIHeroInfoPanel.TAB_INDEX_UPGRADE_PAGE));
        Assert.True(Open<UICommonlyFragmentPanel>("Global/UICommonlyFragmentPanel", "click City/HeroInfoPanel/OnCommonlyFragmentClick"));
        Do("click Global/UICommonlyFragmentPanel/OnExchangeOnceClick");
        Assert.True(Run(() => HeroDataCenter.GetHeroDebrisCountByID(100101) == 1));
        Assert.Equal(2, Role.ItemCount(32));
        Assert.Equal(2, BagDataCenter.GetItemNumByID(32));
    }

    // What the server can't do is refused with its code, shown as a notice, and changes nothing: a star without the
    // fragments, a hero composed that the role owns.
    [Fact]
    public void TheServerRefusesAStarWithoutFragmentsAndAHeroAlreadyOwned()
    {
        Premise(call => HeronewArea.SendFragmentChanges(call, call.Role.AddFragments(100201, 20)));
        Assert.True(ReachCity());
        HeronewCGMessage.CG_UpTrait_HeroInfo(Hero(1001).heroServerData.key);
        Assert.True(ShowsError(HeronewArea.MaterialShort));
        Assert.Equal(0, Role.Heroes.Find(h => h.heroId == 1001).traitLv);
        UIPanelManagerGlobal.instance.ClosePanel("Global/UILogPanel");
        Settle();
        HeronewCGMessage.CG_Compose_HeroInfo(Role.HeroFragments[0].key);
        Assert.True(ShowsError(HeronewArea.HeroOwned));
        Assert.Equal(20, Role.FragmentCount(100201));
        Assert.Equal(2, Role.Heroes.Count);
    }
}

public class RecruitRuleTests : JobsCSession
{
    // A ten-draw takes ten tokens; a hero the role owns already comes as half the fragments that compose it.
    [Fact]
    public void ATenDrawTakesTenTokensAndTurnsOwnedHeroesIntoFragments()
    {
        Premise(call => Goods.AddItem(call, 7, 10));
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitPanel>("City/RecruitUIpanel", "click City/MainCityUIPanel/OnClubBtnClicked"));
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "wait 5", "click City/RecruitUIpanel/UIRecruitItemCtrl.OnPlayTenTimesBtnClicked"));
        Assert.Equal(0, Role.ItemCount(7));
        int heroes = Role.Heroes.Count - 2;
        Assert.InRange(heroes, 1, 3);
        int duplicates = Role.HeroFragments.Sum(f => f.count / (HeroRules.Int(HeroRules.Row("HeroFragmentTemplateVODataCenter", "heroID", f.heroFragmentId), "synthesis") / 2));
        Assert.Equal(10, heroes + duplicates);
        Assert.Equal(10, RecruitDataCenter.recruitData.pubGeneralCount);
    }

    // The free draw is free once per cooldown: asked again, the server refuses it.
    [Fact]
    public void AFreeDrawWithinItsCooldownIsRefused()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitPanel>("City/RecruitUIpanel", "click City/MainCityUIPanel/OnClubBtnClicked"));
        RecruitCGMessage.CG_Hero_Recruit((int)EmRecruitType.Junior, 1);
        Assert.True(Run(() => Role.Heroes.Count == 3));
        RecruitCGMessage.CG_Hero_Recruit((int)EmRecruitType.Junior, 1);
        Assert.True(ShowsError(RecruitArea.NotFree));
        Assert.Equal(3, Role.Heroes.Count);
    }
}

public class LimitRecruitRuleTests : JobsCSession
{
    // A score box the role's score reaches is claimed once: its goods come, and the box shows opened.
    [Fact]
    public void AReachedScoreBoxIsClaimedOnce()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UILimitRecruitPanel>("City/UILimitRecruitPanel", "click City/MainCityUIPanel/OnTimeLimitedActivityBtnClick"));
        RecruitCGMessage.CG_Hero_Recruit((int)EmRecruitType.LimitRecruitOne, 1);
        Assert.True(Run(() => Role.LimitScore == ActivityLimitRecruitArea.ScorePerDraw));
        long gold = Role.Gold;
        UIPanelManagerLocal.instance.ClosePanel("City/RecruitResultUIpanel");
        Assert.True(Run(() => Panel<UILimitRecruitPanel>("City/UILimitRecruitPanel") != null));
        Assert.True(Open<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel", "click City/UILimitRecruitPanel/OnBoxClick"));
        Do("click City/DailyTaskBoxAwardPanel/OnBtnGetAwardClick");
        Assert.True(Run(() => Role.LimitBoxesTaken.Contains(1)));
        Assert.Equal(gold + 5000, Role.Gold);
        ActivityCGMessage.CG_Get_ActivityReward(ActivityLimitRecruitArea.ActivityId, 1, 1);
        Assert.True(ShowsError(ActivityLimitRecruitArea.BoxTaken));
        Assert.Equal(gold + 5000, Role.Gold);
    }
}

public class EquipRuleTests : JobsCSession
{
    // A worn piece taken off goes back to the bag, and the hero loses what it gave.
    [Fact]
    public void APieceTakenOffGoesBackToTheBag()
    {
        Premise(call =>
        {
            call.Role.GiveStartingHeroes();
            EquipArea.Add(call, 20101).heroKey = call.Role.Lineup[1];
            HeroRules.Refresh(call.Role, call.Role.Hero(call.Role.Lineup[1]));
        });
        Assert.True(ReachCity());
        long key = Role.Lineup[1];
        int attack = Role.Hero(key).attack;
        Assert.True(Open<FormationPanel>("City/FormationPanel", "click City/MainCityUIPanel/OnFormationBtnClicked"));
        Do("click City/FormationPanel/OnOneKeyTakeOffBtnClicked");
        Assert.True(Run(() => BagDataCenter.GetEquipsOnHero(key)[0] == null));
        Assert.Equal(0, Role.Equips[0].heroKey);
        Assert.Equal(attack - 40, Role.Hero(key).attack);
    }

    // A piece's fragments (as many as its template's stack) compose the piece.
    [Fact]
    public void APiecesFragmentsComposeThePiece()
    {
        Premise(call => Goods.AddItem(call, 20102, 10, Goods.Fragments));
        Assert.True(ReachCity());
        Assert.True(Open<EquipListPanel>("City/EquipListPanel", "click City/MainCityUIPanel/OnEquipmentBtnClicked"));
        Panel<EquipListPanel>("City/EquipListPanel").tabCtrl.SelectTab(EquipListPanel.TAB_INDEX_FRAGMENT);
        Do("click City/EquipListPanel/OnComposeClick");
        Assert.True(Run(() => BagDataCenter.GetEquipsInBag().Count == 1));
        Assert.Equal(20102, Role.Equips.Single().equipId);
        Assert.Empty(BagDataCenter.GetFragmentInBag());
    }

    // A refining (SuccinctIDTemplateVO 1) takes a stone and rolls the piece's attributes within SuccinctTemplateVO's limits;
    // the confirmed roll is kept, on the server and the client alike.
    [Fact]
    public void ARefiningTakesAStoneAndTheConfirmedRollIsKept()
    {
        Premise(call => { Goods.AddItem(call, 41, 3); EquipArea.Add(call, 30101); });
        Assert.True(ReachCity());
        long key = Role.Equips[0].key;
        EquipCGMessage.CG_Succinct_Equip(key, 1, 1);
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(41) == 2 && BagDataCenter.GetEquipRefineInfoByKey(key)?.equipCurSuccinct != null));
        EquipCGMessage.CG_SuccinctConfirm_Equip(key);
        Assert.True(Run(() => BagDataCenter.GetEquipRefineInfoByKey(key).equipFinishSuccinct != null));
        EquipFinishSuccinct kept = BagDataCenter.GetEquipRefineInfoByKey(key).equipFinishSuccinct;
        Assert.Equal(Role.Refined[key].curValue1, kept.curValue1);
        Assert.Equal(Role.Refined[key].curValue2, kept.curValue2);
        Assert.InRange(kept.curValue1, 0, 100);
        Assert.InRange(kept.curValue2, 0, 500);
        Assert.Equal(0, Role.Refining[key].value1);
    }

    // A level costs the piece's price times that level: strengthened as far as the gold goes, and refused beyond it.
    [Fact]
    public void StrengtheningCostsMoreEachLevelAndStopsWhereTheGoldEnds()
    {
        Premise(call => { call.Role.GainExp(call, 3000); Goods.Give(call, (int)EItemType.Silver, 0, 1000); EquipArea.Add(call, 20101); });
        Assert.True(ReachCity());
        Assert.True(Open<EquipListPanel>("City/EquipListPanel", "click City/MainCityUIPanel/OnEquipmentBtnClicked"));
        Assert.True(Open<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel", "click City/EquipListPanel/OnBtnStrengthClicked"));
        Do("click City/EquipEnhanceAndRefiningPanel/OnAutoStrengthenBtnClicked");
        Assert.True(Run(() => BagDataCenter.GetEquipsInBag()[0].equipBagInfo.lv == 4));
        Assert.Equal(0, Role.Gold);
        Assert.True(Run(() => Panel<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel").lblEnhanceLev.text == "Lv.4"));
        Do("click City/EquipEnhanceAndRefiningPanel/OnStrengthenBtnClicked");
        Assert.True(ShowsError(EquipArea.EquipGoldShort));
        Assert.Equal(4, Role.Equips[0].lv);
    }
}

public class RetrieveRuleTests : JobsCSession
{
    // A hero of the lineup is not split; rebirth takes a hero back to level 1 for the diamonds of its grade (heroRebirth)
    // and gives its exp back to the pool.
    [Fact]
    public void ALineupHeroIsNotSplitAndRebirthReturnsAHerosExp()
    {
        Premise(call =>
        {
            Goods.Give(call, (int)EItemType.Diamond, 0, 150);
            HeroAttributeBean hero = HeronewArea.GiveHero(call, 1101);
            hero.lv = 3;
            HeroRules.Refresh(call.Role, hero);
        });
        Assert.True(ReachCity());
        long placed = Role.Lineup[1], reborn = Hero(1101).heroServerData.key;
        SmelterCGMessage.CG_Smelter_Decompose((int)ERetrieveItemType.Hero, new List<SmelterInfo> { new SmelterInfo { key = placed, itemType = (int)EItemType.Hero, count = 1 } });
        Assert.True(ShowsError(SmelterArea.CannotRetrieve));
        Assert.NotNull(Role.Hero(placed));
        SmelterCGMessage.CG_Smelter_Recover((int)ERetrieveItemType.Hero, new List<SmelterInfo> { new SmelterInfo { key = reborn, itemType = (int)EItemType.Hero, count = 1 } });
        Assert.True(Run(() => Hero(1101).heroServerData.lv == 1));
        Assert.Equal(300, Role.ExpPool);
        Assert.Equal(50, Role.Diamond);
        Assert.Equal(50, RoleDataCenter.roleInfoData.roleResBean.diamond);
    }
}

public class LimitRecruitShowTests : JobsCSession
{
    // The event hero shown in a fight comes back as a fight's replay, the hero on the player's side, and its scene starts.
    [Fact]
    public void TheEventHeroIsShownInAFight()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UILimitRecruitPanel>("City/UILimitRecruitPanel", "click City/MainCityUIPanel/OnTimeLimitedActivityBtnClick"));
        Do("wait 5", "click City/UILimitRecruitPanel/OnPvpPlayBtnClick");
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVP));
        Assert.Equal(1102, PvpDataCenter.leftInfo.heroBeanList.Single().heroId);
        Assert.Single(PvpDataCenter.rightInfo.heroBeanList);
    }
}
