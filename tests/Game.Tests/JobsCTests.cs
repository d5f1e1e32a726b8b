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
        Assert.True(Open<UIHeroPanel>("City/HeroPanel", "click City/MainCityUIPanel/OnHeroBtnClicked"));
        HeroAttributeBean hero = Role.Heroes.Find(h => h.heroId == 1001);
        Panel<UIHeroPanel>("City/HeroPanel").heroListGrid.itemObjList.Select(o => o.GetComponent<HeroListItemCtrl>()).First(i => i.data.heroServerData.key == hero.key).OnClick();
        Assert.True(Run(() => Panel<UIHeroInfoPanel>("City/HeroInfoPanel") != null));
        Panel<UIHeroInfoPanel>("City/HeroInfoPanel").SelectPage(UIHeroInfoPanel.TAB_INDEX_UPGRADE_PAGE);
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
        Assert.Equal("1", panel.selfRankScoreDetail.rankNumLabel.text);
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
        Settle();
        long key = Role.Lineup[1];
        Assert.Equal(key, Role.Equips[0].heroKey);
        Assert.Equal(attack + 40, Role.Hero(key).attack);
        Assert.Equal(key, BagDataCenter.GetEquipsOnHero(key)[0].equipBagInfo.heroKey);
        Assert.Equal((attack + 40).ToString(), hero.labelAttack.text);
    }
}

public class RetrieveTests : JobsCSession
{
    // J20: a hero out of the lineup is split at the furnace for the hero souls its grade gives.
    [Fact]
    public void AHeroOutOfTheLineupIsSplitForHeroSouls()
    {
        Premise(call => { call.Role.GainExp(call, 20000); HeronewArea.GiveHero(call, 1101); });
        Assert.True(ReachCity());
        Tap("LunHuiFurnase");
        Assert.True(Run(() => Panel<UIRetrievePanel>("City/RetrievePanel") != null));
        Assert.True(Open<UIRetrieveResultPanel>("City/UIRetrieveResultPanel", "click City/RetrievePanel/UIRetrieveHeroSplitPanel.OnAddBtnClick",
            "click City/RetrievePanel/UIRetrieveHeroSplitPanel.OnDoBtnClick"));
        Assert.True(Run(() => Panel<UIRetrieveResultPanel>("City/UIRetrieveResultPanel").grid.itemObjList.Count == 2));
        Do("click City/UIRetrieveResultPanel/OnConfirmClick");
        Assert.True(Run(() => Panel<UIRetrieveResultPanel>("City/UIRetrieveResultPanel") == null));
        Settle();
        Assert.DoesNotContain(Role.Heroes, h => h.heroId == 1101);
        Assert.Equal(20, Role.Herosoul);
        Assert.Equal(20, RoleDataCenter.roleInfoData.roleResBean.herosoul);
        Assert.Null(HeroDataCenter.GetHeroDataByHeroId(1101));
    }
}
