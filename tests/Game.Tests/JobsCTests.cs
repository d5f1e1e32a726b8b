using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// Jobs J10-J15 and J20 from the program's start, played by taps on what a person sees: the lineup, heroes, fragments,
// recruiting, the limited recruit event, equipment and the retrieve furnace, against the server stand-in's hero,
// equipment, recruit and furnace areas. A new role gets what a job spends the way a person does: gift codes
// (STARTER2025 level 25, WELCOME2025 silver and diamonds, HEROES2025 hero goods, ARMORY2025 equipment) and recruiting.
public abstract class JobsCSession : GameSession
{
    protected RoleState Role => server.FindUser(1).Role;

    // Taps, each once its panel has had a frame (as a person sees it only once it is drawn) and its object shows.
    protected void Tap(params string[] paths) => Do(paths.SelectMany(p => p.Count(c => c == '/') < 2 ? new[] { "tap " + p, "wait 2" }
        : new[] { "wait-panel " + string.Join("/", p.Split('/').Take(2)), "wait 1", "tap " + p, "wait 1" }).ToArray());

    // Taps on until the panel is open.
    protected bool Open<T>(string path, params string[] taps) where T : UIPanelCtrlBase
    {
        Tap(taps);
        bool open = Run(() => Panel<T>(path) != null, 800);
        Settle(5);
        return open;
    }

    // A gift code, from the profile; its rewards shown (five a page) are tapped away.
    protected void Redeem(params string[] codes)
    {
        foreach (string code in codes)
        {
            Do("tap City/MainCityUIPanel/roleImg", "wait-panel City/CharacterDetailsInfoPanel", "tap City/CharacterDetailsInfoPanel/Cdk", "wait-panel City/CDKPanel",
                "input City/CDKPanel/inputExchange " + code, "tap City/CDKPanel/Exchange", "wait-panel Global/CommonRewardPanel", "wait 5");
            for (int page = 0; page < (CdkArea.Codes[code].Length + 4) / 5; page++) Do("tap Global/CommonRewardPanel", "wait 15");
            Do("tap City/CDKPanel/Close", "wait 15",
                "tap City/CharacterDetailsInfoPanel/Close", "wait 15");
        }
    }

    // The junior recruit's free draw at the JuXianTai, its showcase skipped; the recruit panel left open.
    protected HeroAttributeBean FreeDraw()
    {
        int heroes = Role.Heroes.Count;
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "City/JuXianTai", "City/RecruitUIpanel/Junior/Once"));
        Tap("City/RecruitResultUIpanel/Hero", "City/RecruitResultUIpanel/Buttons/Ok");
        Assert.True(Run(() => Panel<UIRecruitResultPanel>("City/RecruitResultUIpanel") == null && Role.Heroes.Count > heroes));
        return Role.Heroes.Last();
    }

    // The hero (1001, or a composed 1101) on a tab of its info panel, from its place in the hero panel.
    protected bool OpenHero(string tab, int heroId = 1001)
    {
        int n = 1;
        while (HeroDataCenter.GetHeroDataByIndex(n - 1) != Hero(heroId)) n++;
        return Open<UIHeroInfoPanel>("City/HeroInfoPanel", "City/MainCityUIPanel/Hero", "City/HeroPanel/Hero#" + n, "City/HeroInfoPanel/Tabs/" + tab)
            && HeroDataCenter.GetHeroDataByIndex(Panel<UIHeroInfoPanel>("City/HeroInfoPanel").GetCurHeroIndex()) == Hero(heroId);
    }

    // The hero 1101 composed from HEROES2025's fragments, at the hero panel's fragments tab; the fate it finishes for 1001
    // of the lineup is shown (City/UIFateTriggerPanel) and closed.
    protected void Compose1101()
    {
        Assert.True(Open<UIHeroComposePanel>("City/HeroComposeUIPanel", "City/MainCityUIPanel/Hero", "City/HeroPanel/Tabs/FragmentTab", "City/HeroPanel/Fragment#1/Synthesis"));
        Assert.True(Open<UIFateTriggerPanel>("City/UIFateTriggerPanel"));
        Assert.Equal(100101, Panel<UIFateTriggerPanel>("City/UIFateTriggerPanel").GetComponentInChildren<FateItemCtrl>().fateData.id);
        Tap("City/UIFateTriggerPanel/Close", "City/HeroComposeUIPanel/Ok", "City/HeroPanel/Close");
        Assert.True(Run(() => Panel<UIHeroPanel>("City/HeroPanel") == null && Role.OwnsHero(1101)));
    }

    protected static HeroData Hero(int heroId) => HeroDataCenter.GetHeroDataByHeroId(heroId);

    protected static bool Tipped(string key) => TakeTips().Any(t => t.Contains(StormLocalization.Get(key).Split('{')[0]));
}

public class LineupTests : JobsCSession
{
    // J10: a drawn hero goes onto an empty place, chosen from the heroes not in the lineup; the role's power (the lineup's)
    // shows in the main city, and the lineup's portraits show no power of their own.
    [Fact]
    public void AHeroChosenForAnEmptyPlaceJoinsTheLineup()
    {
        Assert.True(ReachCity());
        long key = FreeDraw().key;
        Tap("City/RecruitUIpanel/Close");
        Assert.True(Open<ChooseHeroToFormationPanel>("City/ChooseHeroToFormationPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/LineUp/Pos3",
            "City/FormationPanel/AddHero"));
        Tap("City/ChooseHeroToFormationPanel/Hero/Choose");
        Assert.True(Run(() => Role.Lineup.GetValueOrDefault(3) == key));
        Settle();
        FormationPanelLineupCtrl lineup = Panel<FormationPanel>("City/FormationPanel").lineUpCtrl;
        Assert.Null(Panel<ChooseHeroToFormationPanel>("City/ChooseHeroToFormationPanel"));
        Assert.Equal("2/5", lineup.totalCount.text);
        Assert.Equal(key, lineup.arenaUpHeroItemList[2].thisHeroData.heroServerData.key);
        Assert.All(lineup.arenaUpHeroItemList, place => Assert.Null(place.heroPortait.heroPower));
        Tap("City/FormationPanel/Close");
        Assert.True(Run(() => MainCityUIPanel.instance.labelPower.text == Role.FightPower().ToString() && Role.FightPower() > 960));
    }
}

public class HeroTests : JobsCSession
{
    // J11: a hero gains a star for the fragments its next GrowupskillTemplateVO row asks.
    [Fact]
    public void AHeroGainsAStarForItsFragments()
    {
        Assert.True(ReachCity());
        Redeem("HEROES2025");
        Assert.True(OpenHero("UpgradeTab"));
        Assert.True(Open<HeroUpgradeSucessPanel>("City/HeroUpgradeSuccessPanel", "City/HeroInfoPanel/UpgradeBtn"));
        Assert.Equal(1, Role.Heroes.Find(h => h.heroId == 1001).traitLv);
        Assert.Equal(0, Role.FragmentCount(100101));
        Assert.Equal(1, Hero(1001).heroServerData.traitLv);
        Assert.Equal(0, HeroDataCenter.GetHeroDebrisCountByID(100101));
    }

    // J12: a hero the role lacks is composed from its fragments; the new hero and 1001 finish the fates they share, each
    // for its attack (StoryTemplateVO: +50).
    [Fact]
    public void AHeroIsComposedFromItsFragments()
    {
        Assert.True(ReachCity());
        Redeem("HEROES2025");
        Compose1101();
        HeroAttributeBean hero = Role.Heroes.Find(h => h.heroId == 1101);
        Assert.Equal(0, Role.FragmentCount(110101));
        Assert.Equal("110101", HeroDataCenter.GetHeroDataByHeroKey(hero.key).heroServerData.finishFateIds);
        Assert.Equal(0, HeroDataCenter.GetHeroDebrisCountByID(110101));
        Assert.Equal((190, 530L), (Hero(1101).heroServerData.attack, Hero(1101).heroServerData.fightPower));
        Assert.Equal(("100101", 190), (Hero(1001).heroServerData.finishFateIds, Hero(1001).heroServerData.attack));
        // The new hero's attributes list the fate by its name in the colour of a finished one.
        Assert.True(OpenHero("AttributeTab", 1101));
        string fate = StormLocalization.Get(StoryTemplateVODataCenter.GetTemplateVO(110101).storyNameID);
        Assert.Equal("[5eff19]" + fate + "[-]", Panel<UIHeroInfoPanel>("City/HeroInfoPanel").GetComponentInChildren<FateSimpleItemCtrl>().textLabel.text);
    }

    // J11: the skill book (from the lineup) lists the hero's skills (HeroSkillTemplateVO): its PvE skill 2 opens at 2 stars.
    [Fact]
    public void TheSkillBookListsTheHerosSkills()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIHeroSkillBookPanel>("City/HeroSkillBook", "City/MainCityUIPanel/Formation", "City/FormationPanel/SkillBook", "City/HeroSkillBook/Skill#2"));
        UIHeroSkillItemDetail[] skills = Panel<UIHeroSkillBookPanel>("City/HeroSkillBook").GetComponentsInChildren<UIHeroSkillItemDetail>();
        Assert.Equal(new[] { "Skill_Name_301", "Skill_Name_302", "Skill_Name_311" }.Select(StormLocalization.Get), skills.Select(s => s.nameLabel.text));
        Assert.True(skills[1].content.activeSelf);
        Assert.Equal("[ff1f00]" + StormLocalization.Get("HeroSkillOpenConditionPve2"), skills[1].openCondition.text);
        Assert.Equal(new[] { 301 }, Hero(1001).heroServerData.heroSkillList.Select(s => s.skillId));
    }
}

public class RecruitTests : JobsCSession
{
    // J13: the junior recruit's free draw brings a hero of its pool, shown on the result panel, and starts its cooldown.
    [Fact]
    public void TheFreeJuniorDrawBringsAHeroOfItsPool()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "City/JuXianTai", "City/RecruitUIpanel/Junior/Once"));
        HeroAttributeBean drawn = Role.Heroes.Last();
        Assert.Contains(drawn.heroId, new[] { 1003, 1004, 1101 });
        UIRecruitResultPanel result = Panel<UIRecruitResultPanel>("City/RecruitResultUIpanel");
        // The drawn hero's showcase tells its core skill before a tap skips it.
        string skill = StormLocalization.Get(HeroLocationTemplateVODataCenter.GetTemplateVO(drawn.heroId).coreSkillsID);
        Assert.True(Run(() => result.showItemCtrl.showHeroCtrl.resultHeroInfo.coreSkillValue.text == skill && skill != ""));
        Tap("City/RecruitResultUIpanel/Hero");
        string name = StormLocalization.Get(HeroTemplateVODataCenter.GetTemplateVO(drawn.heroId).nameType);
        Assert.True(Run(() => result.btnGroup.activeInHierarchy && result.showItemCtrl.gridItemList[0].namelabel.text.Contains(name)));
        Assert.Equal(3, HeroDataCenter.GetHeroDataCount());
        Assert.True(RecruitDataCenter.GetRecruitInfo((int)EmRecruitType.Junior).freeCdTime > 0);
        Assert.Equal(1, RecruitDataCenter.recruitData.pubGeneralCount);
        // Another draw in the cooldown wants the token the role lacks: its sources show, and what it is for.
        Tap("City/RecruitResultUIpanel/Buttons/Ok", "City/RecruitUIpanel/Junior/Once");
        Assert.True(Run(() => Panel<MaterialOriginPanel>("City/MaterialOriginPanel")?.materialDesc.text == StormLocalization.Get("Item_Name_7_Des")));
        Assert.NotEqual("Item_Name_7_Des", StormLocalization.Get("Item_Name_7_Des"));
    }

    // J13: the preview lists the heroes of each draw's pool (RecruityPreviewTemplateVO), a tab a draw.
    [Fact]
    public void ThePreviewListsTheHeroesOfEachDrawsPool()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitPreviewPanel>("City/RecruitPreviewUIpanel", "City/JuXianTai", "City/RecruitUIpanel/Preview"));
        UISuperGrid grid = Panel<UIRecruitPreviewPanel>("City/RecruitPreviewUIpanel").heroItemGrid;
        int[] Shown() => grid.itemObjList.Select(o => o.GetComponent<UIRecruitResultItem>().heroData.heroTmpl.heroID).OrderBy(id => id).ToArray();
        Assert.Equal(new[] { 1003, 1004, 1101 }, Shown());
        Tap("City/RecruitPreviewUIpanel/Tabs/Senior");
        Assert.True(Run(() => Shown().SequenceEqual(new[] { 1005, 1006, 1102 })));
    }
}

public class LimitRecruitTests : JobsCSession
{
    // J14: the event's free draw scores, ranks the role and makes the first score box ready.
    [Fact]
    public void TheEventsFreeDrawScoresAndReadiesTheFirstBox()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "City/MainCityUIPanel/LimitRecruit", "City/UILimitRecruitPanel/Recruit/Once"));
        Assert.Equal(ActivityLimitRecruitArea.ScorePerDraw, Role.LimitScore);
        Assert.Contains(Role.Heroes.Last().heroId, new[] { 1102, 1006 });
        Tap("City/RecruitResultUIpanel/Hero", "City/RecruitResultUIpanel/Buttons/Ok");
        Assert.True(Run(() => Panel<UILimitRecruitPanel>("City/UILimitRecruitPanel") != null));
        UILimitRecruitPanel panel = Panel<UILimitRecruitPanel>("City/UILimitRecruitPanel");
        Assert.True(Run(() => panel.selfRankScoreDetail.rankScoreLabel.text == ActivityLimitRecruitArea.ScorePerDraw.ToString()));
        Assert.Equal(CommonDefine.RankingNumIcon[1], panel.selfRankScoreDetail.rankImage.myImageId);
        Assert.True(panel.boxScoreList[0].readyEffect.gameObject.activeSelf);
        Assert.StartsWith("第1名", panel.rankRewardList[0].rankLabel.text);
    }
}

public class EquipTests : JobsCSession
{
    // J15: the best piece for the empty weapon slot of the lineup's first hero is chosen and worn; the hero grows by it.
    [Fact]
    public void APieceChosenForAnEmptySlotIsWorn()
    {
        Assert.True(ReachCity());
        Redeem("ARMORY2025");
        Assert.True(Open<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/Slot1"));
        long key = Role.Lineup[1];
        int attack = Role.Hero(key).attack;
        Tap("City/HeroChooseEquimentPanel/Wear");
        Assert.True(Run(() => Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));
        Assert.Equal(key, Role.Equips.Find(e => e.equipId == 30101).heroKey);
        Assert.Equal(attack + 80, Role.Hero(key).attack);
        FormationPanelHeroAttributeCtrl hero = Panel<FormationPanel>("City/FormationPanel").heroAttributeCtrl;
        Assert.True(Run(() => hero.labelAttack.text == (attack + 80).ToString()), hero.labelAttack.text);
        Assert.Equal(30101, BagDataCenter.GetEquipsOnHero(key)[0].equipBagInfo.equipId);
    }

    // J15: the four pieces worn at once, each strengthened a level from its slot, give the hero the first strengthen
    // master (EquipMasterTemplateVO 101): its tips show, and the hero and the role gain its attack.
    [Fact]
    public void FourPiecesStrengthenedGiveTheStrengthenMastersAttack()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "WELCOME2025", "ARMORY2025");
        long key = Role.Lineup[1];
        Assert.True(Open<FormationPanel>("City/FormationPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/OneKeyPutOn"));
        Assert.True(Run(() => Role.EquipsOn(key).Count() == 4));
        int attack = Role.Hero(key).attack;
        TakeTips();
        for (int slot = 1; slot <= 4; slot++)
        {
            Assert.True(Open<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel", "City/FormationPanel/Slot" + slot, "City/HeroChooseEquimentPanel/Enhance",
                "City/EquipEnhanceAndRefiningPanel/Strengthen"));
            Assert.True(Run(() => Role.EquipsOn(key).Count(e => e.lv == 1) == slot));
            Tap("City/EquipEnhanceAndRefiningPanel/Close");
            Assert.True(Run(() => Panel<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel") == null));
        }
        Assert.Equal(101, Role.Hero(key).equipStrengId);
        Assert.Equal(attack + 16 + 20, Role.Hero(key).attack);
        Assert.True(Run(() => HeroDataCenter.GetHeroDataByHeroKey(key).heroServerData.attack == attack + 36 && RoleDataCenter.roleInfoData.roleInfoBean.fightpower == Role.FightPower()));
        List<string> tips = TakeTips();
        Assert.Contains(tips, t => t.EndsWith(StormLocalization.Get("EquipMaster_Name_1") + StormLocalization.Get("EquipMaster_AlreadyActive")));
        Assert.Contains(tips, t => t.EndsWith(StormLocalization.Get("EquipRefineType1") + "+20"));
    }

    // J15: the four bronze pieces worn, each refined (ten rolls at a time, each roll that raises something kept) until its
    // attributes are full (Refine hidden; the notice tells the grade's gain, advanceTemplateVO) and raised a refining grade
    // (PromotionTemplateVO 2: the success dialog, then the refining of grade 1 from nothing, its limits raised by
    // SuccinctslimitTemplateVO, the hero keeping the passed grade's full limits),
    // give the hero the first refine master (EquipMasterTemplateVO 201). The refining panel opens from the black-iron sword in the bag and steps back to them.
    [Fact]
    public void FourWornPiecesRefinedAGradeGiveTheRefineMaster()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "ARMORY2025");
        long hero = Role.Lineup[1];
        Assert.True(Open<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/OneKeyPutOn", "City/FormationPanel/Slot1"));
        Tap("City/HeroChooseEquimentPanel/Equip#2", "City/HeroChooseEquimentPanel/EquipPage/Replace");
        Assert.True(Run(() => Role.EquipsOn(hero).Count(e => e.equipId / 100 == 201) == 4 && Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));
        Tap("City/FormationPanel/Close");
        Assert.True(Open<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel", "City/MainCityUIPanel/EquipmentOrnament", "City/MainCityUIPanel/EquipmentBag",
            "City/EquipListPanel/EquipItem#5/Refine", "City/EquipEnhanceAndRefiningPanel/RefiningPanel/OpenChooseTimes", "City/EquipEnhanceAndRefiningPanel/RefiningPanel/ChooseTimes/Times10"));
        UIEquipRefiningPanel panel = Panel<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel").refiningPanel;
        GameObject save = panel.btnSaveRefineAtt.gameObject;
        TakeTips();
        for (int piece = 1; piece <= 4; piece++)
        {
            string before = panel.lblEquipAndHeroName.text;
            Tap("City/EquipEnhanceAndRefiningPanel/RefiningPanel/PreEquip");
            Assert.True(Run(() => panel.lblEquipAndHeroName.text != before && panel.lblStarLev.text == "0"));
            for (int taps = 0; !panel.objRefineUpLevel.activeInHierarchy; taps++)
            {
                Assert.InRange(taps, 0, 12);
                int stones = BagDataCenter.GetItemNumByID(41);
                bool keep = save.activeInHierarchy;
                Tap("City/EquipEnhanceAndRefiningPanel/RefiningPanel/" + (keep ? "SaveRefineAtt" : "Atts/Refine"));
                Assert.True(Run(() => keep ? !save.activeInHierarchy : BagDataCenter.GetItemNumByID(41) == stones - 10));
                Settle(5);
            }
            Assert.EndsWith("+3%", panel.objRefineCanUpNotice.text);
            Assert.False(panel.btnRefine.gameObject.activeInHierarchy);
            int attack = Role.Hero(hero).attack;
            Tap("City/EquipEnhanceAndRefiningPanel/RefiningPanel/UpLevel/UpLevelBtn");
            Assert.True(Run(() => panel.lblStarLev.text == "1" && panel.refineSuccessDlg.lblNext.text == "3%" && panel.objRefineAtt.activeInHierarchy
                && panel.refineAtts[0].lblValue.text == "0/15" && Role.Hero(hero).attack >= attack));
            Tap("City/EquipEnhanceAndRefiningPanel/RefiningPanel/SuccessDlg");
        }
        Assert.True(Run(() => Role.Hero(hero).equipSuccinctId == 201));
        Assert.Contains(TakeTips(), t => t.EndsWith(StormLocalization.Get("EquipMaster_Name_4") + StormLocalization.Get("EquipMaster_AlreadyActive")));
    }

    // J15: a piece's details (Global/EquipDetailPanel), from its icon in the equipment list.
    [Fact]
    public void APiecesDetailsShowItsLevelAndAttributes()
    {
        Assert.True(ReachCity());
        Redeem("ARMORY2025");
        Assert.True(Open<EquipDetailPanel>("Global/EquipDetailPanel", "City/MainCityUIPanel/EquipmentOrnament", "City/MainCityUIPanel/EquipmentBag",
            "City/EquipListPanel/EquipItem#1/Award"));
        EquipDetailPanel detail = Panel<EquipDetailPanel>("Global/EquipDetailPanel");
        EquipTemplateVO piece = detail.equipData;
        Assert.Equal(StormLocalization.Get(piece.nameID), detail.lblName.text.Substring(8, detail.lblName.text.Length - 11));
        Assert.Equal("Lv.0", detail.lblLv.text);
        Assert.Equal((piece.attack + piece.hp + piece.armor + piece.magicResistance).ToString(), detail.lblCurValue1.text);
        Tap("Global/EquipDetailPanel");
        Assert.True(Run(() => Panel<EquipDetailPanel>("Global/EquipDetailPanel") == null));
    }
}

public class RetrieveTests : JobsCSession
{
    // J20: a hero out of the lineup (composed) and a hero's fragments are split at the furnace for the hero souls their
    // grade gives; the lineup's heroes are not put in. Then the pieces in the bag are split for refining stones, the
    // result panel opened again (not closed at once by the answer of the first split).
    [Fact]
    public void AHeroOutOfTheLineupIsSplitForHeroSouls()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "HEROES2025", "ARMORY2025");
        Compose1101();
        Assert.True(Open<UIRetrieveResultPanel>("City/UIRetrieveResultPanel", "City/LunHuiFurnase", "City/RetrievePanel/HeroSplit/AutoAdd", "City/RetrievePanel/HeroSplit/Do"));
        Assert.True(Run(() => Panel<UIRetrieveResultPanel>("City/UIRetrieveResultPanel").grid.itemObjList.Count == 1));
        Tap("City/UIRetrieveResultPanel/Confirm");
        Assert.True(Run(() => Panel<UIRetrieveResultPanel>("City/UIRetrieveResultPanel") == null && Role.Herosoul == 30));
        Settle();
        Assert.False(Role.OwnsHero(1101));
        Assert.Equal(0, Role.FragmentCount(100101));
        Assert.Equal(2, Role.LineupInfo().Count);
        Assert.Equal(30, RoleDataCenter.roleInfoData.roleResBean.herosoul);
        Assert.Null(Hero(1101));
        int pieces = Role.Equips.Count;
        Assert.True(Open<UIRetrieveResultPanel>("City/UIRetrieveResultPanel", "City/RetrievePanel/Main/Tabs/EquipSplitTab", "City/RetrievePanel/EquipSplit/AutoAdd",
            "City/RetrievePanel/EquipSplit/Do"));
        Settle();
        Tap("City/UIRetrieveResultPanel/Confirm");
        Assert.True(Run(() => Role.Equips.Count == pieces - 5));
        // The emptied slots show no piece's levels.
        Assert.True(Run(() => Panel<UIRetrievePanel>("City/RetrievePanel").GetComponentInChildren<UIRetrieveEquipSplitPanel>().useList.All(u => u.itemInfo == null && !u.enhanceLv.gameObject.activeInHierarchy)));
    }
}

public class LineupRuleTests : JobsCSession
{
    // Quick-equip puts the best piece of the bag on each slot (grade first), and leaves the rest in the bag.
    [Fact]
    public void QuickEquipPutsTheBestPieceOfEachSlotOnTheHero()
    {
        Assert.True(ReachCity());
        Redeem("ARMORY2025");
        Assert.True(Open<FormationPanel>("City/FormationPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/OneKeyPutOn"));
        long key = Role.Lineup[1];
        Assert.True(Run(() => BagDataCenter.GetEquipsOnHero(key).Count(e => e != null) == 4));
        Assert.Equal(new[] { 30101, 20104, 20103, 20102 }, Role.EquipsOn(key).Select(e => e.equipId).OrderByDescending(id => id));
        Assert.Equal(0, Role.Equips.Find(e => e.equipId == 20101).heroKey);
    }

    // A hero dragged onto a placed hero swaps places with it; dropped on an empty place, it stays where it was; a place
    // the role's level hasn't opened only tells when it opens.
    [Fact]
    public void PlacedHeroesSwapButEmptyAndLockedPlacesTakeNone()
    {
        Assert.True(ReachCity());
        Assert.True(Open<FormationPanel>("City/FormationPanel", "City/MainCityUIPanel/Formation"));
        long first = Role.Lineup[1], second = Role.Lineup[2];
        Do("drag City/FormationPanel/LineUp/Pos1 City/FormationPanel/LineUp/Pos3", "drag City/FormationPanel/LineUp/Pos1 City/FormationPanel/LineUp/Pos2");
        Assert.True(Run(() => Role.Lineup[1] == second && Role.Lineup[2] == first));
        Assert.Equal(0, Role.Lineup.GetValueOrDefault(3));
        Assert.Equal(first, Panel<FormationPanel>("City/FormationPanel").lineUpCtrl.arenaUpHeroItemList[1].thisHeroData.heroServerData.key);
        TakeTips();
        Tap("City/FormationPanel/LineUp/Pos6");
        Assert.True(Run(() => Tipped("Arena_LineUpPosOpenTip")));
        Assert.Equal(2, Role.LineupInfo().Count);
    }

    // The selected place's hero swapped away, the card beside the lineup shows the hero now at that place.
    [Fact]
    public void ASwapOfTheSelectedPlaceShowsTheHeroNowThere()
    {
        Assert.True(ReachCity());
        Assert.True(Open<FormationPanel>("City/FormationPanel", "City/MainCityUIPanel/Formation"));
        long second = Role.Lineup[2];
        Do("drag City/FormationPanel/LineUp/Pos1 City/FormationPanel/LineUp/Pos2");
        Assert.True(Run(() => Role.Lineup[1] == second));
        int picture = HeroDataCenter.GetHeroDataByHeroKey(second).heroTmpl.piture;
        Assert.True(Run(() => Panel<FormationPanel>("City/FormationPanel").heroAttributeCtrl.bigPortraitCtrl.heroIcon.myImageId == picture));
    }
}

public class HeroRuleTests : JobsCSession
{
    // A level takes its exp (heroExpTemplateVO) from the role's exp pool; levelling on goes as far as the pool.
    [Fact]
    public void AHeroLevelsFromTheExpPool()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "HEROES2025");
        Assert.True(OpenHero("StrengthenTab"));
        Tap("City/HeroInfoPanel/StrengthenBtn");
        Assert.True(Run(() => Hero(1001).heroServerData.lv == 2));
        Assert.Equal(2900, Role.ExpPool);
        Assert.Equal(2900, RoleDataCenter.roleInfoData.roleResBean.expPool);
        Tap("City/HeroInfoPanel/AutoStrengthenBtn");
        Assert.True(Run(() => Hero(1001).heroServerData.lv == 8));
        Assert.Equal(0, Role.ExpPool);
        Assert.Equal(200, Role.Heroes.Find(h => h.heroId == 1001).exp);
    }

    // A step costs its GrowupAdvanceTemplateVO gold and adds its attack.
    [Fact]
    public void AStepCostsItsGold()
    {
        Assert.True(ReachCity());
        Redeem("WELCOME2025");
        Assert.True(OpenHero("AdvanceTab"));
        int attack = Hero(1001).heroServerData.attack;
        Tap("City/HeroInfoPanel/AdvanceBtn");
        Assert.True(Run(() => Hero(1001).heroServerData.stepLv == 1));
        Assert.Equal(attack + 30, Hero(1001).heroServerData.attack);
        Assert.Equal(19000, Role.Gold);
        Assert.Equal(19000, RoleDataCenter.roleInfoData.roleResBean.gold);
    }

    // Universal fragments of the hero's grade (UniversalFragmentTemplateVO) turn into its fragments, one for one.
    [Fact]
    public void UniversalFragmentsTurnIntoTheHerosFragments()
    {
        Assert.True(ReachCity());
        Redeem("HEROES2025");
        Assert.True(OpenHero("UpgradeTab"));
        Assert.True(Open<UICommonlyFragmentPanel>("Global/UICommonlyFragmentPanel", "City/HeroInfoPanel/CommonlyFragment", "Global/UICommonlyFragmentPanel/ExchangeOnce"));
        Assert.True(Run(() => HeroDataCenter.GetHeroDebrisCountByID(100101) == 6));
        Assert.Equal(2, Role.ItemCount(32));
        Assert.Equal(2, BagDataCenter.GetItemNumByID(32));
    }

    // A star without its fragments is refused with the shortage's notice, and changes nothing.
    [Fact]
    public void AStarWithoutItsFragmentsIsRefused()
    {
        Assert.True(ReachCity());
        Assert.True(OpenHero("UpgradeTab"));
        TakeTips();
        Tap("City/HeroInfoPanel/UpgradeBtn");
        Assert.True(Run(() => Tipped("Id_HeroSystem_UpgradeMaterial_Insufficient")));
        Settle();
        Assert.Equal(0, Role.Heroes.Find(h => h.heroId == 1001).traitLv);
        Assert.Null(Panel<HeroUpgradeSucessPanel>("City/HeroUpgradeSuccessPanel"));
    }
}

public class RecruitRuleTests : JobsCSession
{
    // A ten-draw takes ten tokens; a hero the role owns already comes as half the fragments that compose it.
    [Fact]
    public void ATenDrawTakesTenTokensAndTurnsOwnedHeroesIntoFragments()
    {
        Assert.True(ReachCity());
        Redeem("HEROES2025");
        Assert.True(Run(() => Role.ItemCount(7) == 10));
        int Fragments() => Role.HeroFragments.Sum(f => f.count / (HeroRules.Int(HeroRules.Row("HeroFragmentTemplateVODataCenter", "heroID", f.heroFragmentId), "synthesis") / 2));
        int before = Fragments();
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "City/JuXianTai", "City/RecruitUIpanel/Junior/Ten"));
        Assert.Equal(0, Role.ItemCount(7));
        int heroes = Role.Heroes.Count - 2;
        Assert.InRange(heroes, 1, 3);
        Assert.Equal(10, heroes + Fragments() - before);
        Assert.Equal(10, RecruitDataCenter.recruitData.pubGeneralCount);
    }

    // The free draw is free once per cooldown: tapped again with no token, nothing is drawn, and the token's sources
    // (obtainTemplateVO) are shown.
    [Fact]
    public void ASecondDrawWithinTheCooldownShowsWhereTokensComeFrom()
    {
        Assert.True(ReachCity());
        FreeDraw();
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel", "City/RecruitUIpanel/Junior/Once"));
        Assert.Equal(3, Role.Heroes.Count);
        MaterialOriginListItem way = Panel<MaterialOriginPanel>("City/MaterialOriginPanel").originItemCtrlArray[0];
        Assert.Equal(StormLocalization.Get("Obtain_Cdk").Split('|')[0], way.section.text);
        Assert.True(Open<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel", "City/MaterialOriginPanel/Origin1/GoTo"));
    }
}

public class LimitRecruitRuleTests : JobsCSession
{
    // A score box the role's score reaches is claimed once: its goods come, and the box shows opened.
    [Fact]
    public void AReachedScoreBoxIsClaimedOnce()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel", "City/MainCityUIPanel/LimitRecruit", "City/UILimitRecruitPanel/Recruit/Once"));
        long gold = Role.Gold;
        Tap("City/RecruitResultUIpanel/Hero", "City/RecruitResultUIpanel/Buttons/Ok");
        Assert.True(Open<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel", "City/UILimitRecruitPanel/Boxes/Box1", "City/DailyTaskBoxAwardPanel/GetAward"));
        Assert.True(Run(() => Role.LimitBoxesTaken.Contains(1) && Panel<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel") == null));
        Assert.Equal(gold + 5000, Role.Gold);
        Assert.True(Open<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel", "City/UILimitRecruitPanel/Boxes/Box1"));
        UIDailyTaskBoxAwardPanel box = Panel<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel");
        Assert.False(box.btnGetAward.gameObject.activeSelf);
        Assert.Equal(StormLocalization.Get("FB_Award_AlreadyGet"), box.lblCanNotGetAward.text);
        Assert.Equal(gold + 5000, Role.Gold);
    }

    // The event hero shown in a fight comes back as a fight's replay, the hero on the player's side, and its scene starts.
    [Fact]
    public void TheEventHeroIsShownInAFight()
    {
        Assert.True(ReachCity());
        Assert.True(Open<UILimitRecruitPanel>("City/UILimitRecruitPanel", "City/MainCityUIPanel/LimitRecruit", "City/UILimitRecruitPanel/PvpPlay"));
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVP));
        Assert.Equal(1102, PvpDataCenter.leftInfo.heroBeanList.Single().heroId);
        Assert.Single(PvpDataCenter.rightInfo.heroBeanList);
    }
}

public class EquipRuleTests : JobsCSession
{
    // A worn piece taken off goes back to the bag, and the hero loses what it gave.
    [Fact]
    public void APieceTakenOffGoesBackToTheBag()
    {
        Assert.True(ReachCity());
        Redeem("ARMORY2025");
        Assert.True(Open<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/Slot1", "City/HeroChooseEquimentPanel/Wear"));
        long key = Role.Lineup[1];
        Assert.True(Run(() => Role.EquipsOn(key).Any() && Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));
        int attack = Role.Hero(key).attack;
        Assert.True(Open<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel", "City/FormationPanel/Slot1", "City/HeroChooseEquimentPanel/TakeOff"));
        Assert.True(Run(() => BagDataCenter.GetEquipsOnHero(key)[0] == null));
        Assert.Empty(Role.EquipsOn(key));
        Assert.Equal(attack - 80, Role.Hero(key).attack);
    }

    // A piece's fragments (as many as its template's stack) compose the piece.
    [Fact]
    public void APiecesFragmentsComposeThePiece()
    {
        Assert.True(ReachCity());
        Redeem("ARMORY2025");
        Assert.True(Open<EquipListPanel>("City/EquipListPanel", "City/MainCityUIPanel/EquipmentOrnament", "City/MainCityUIPanel/EquipmentBag",
            "City/EquipListPanel/TabCtrl/FragmentTab", "City/EquipListPanel/FragmentItem#1/Compose"));
        Assert.True(Run(() => BagDataCenter.GetEquipsInBag().Count(e => e.equipBagInfo.equipId == 20102) == 2));
        Assert.Equal(0, Role.ItemCount(20102, Goods.Fragments));
        Assert.Empty(BagDataCenter.GetFragmentInBag());
    }

    // A refining (SuccinctIDTemplateVO 1) of a worn piece takes a stone and rolls the piece's attributes within
    // SuccinctTemplateVO's limits; the roll the person keeps is kept, on the server and the client alike, and is no longer
    // pending (Refine shows again, Save not); the hero wearing the piece gains it.
    [Fact]
    public void ARefiningTakesAStoneAndTheKeptRollIsKept()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "ARMORY2025");
        long hero = Role.Lineup[1];
        Assert.True(Open<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel", "City/MainCityUIPanel/Formation", "City/FormationPanel/Slot1"));
        Tap("City/HeroChooseEquimentPanel/Wear");
        Assert.True(Run(() => Role.EquipsOn(hero).Any() && Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));
        (int attack, int hp) = (Role.Hero(hero).attack, Role.Hero(hero).hp);
        Assert.True(Open<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel", "City/FormationPanel/Slot1", "City/HeroChooseEquimentPanel/Refine"));
        long key = Role.Equips.Find(e => e.equipId == 30101).key;
        UIEquipRefiningPanel panel = Panel<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel").refiningPanel;
        GameObject save = panel.btnSaveRefineAtt.gameObject;
        int stones = Role.ItemCount(41);
        // A roll is kept only when it raises something; a stone a roll until one does.
        for (int rolls = 1; rolls <= 3 && !save.activeInHierarchy; rolls++)
        {
            Tap("City/EquipEnhanceAndRefiningPanel/RefiningPanel/Atts/Refine");
            Assert.True(Run(() => BagDataCenter.GetItemNumByID(41) == stones - rolls && BagDataCenter.GetEquipRefineInfoByKey(key)?.equipCurSuccinct?.succinctTimes == rolls));
            Settle();
        }
        Tap("City/EquipEnhanceAndRefiningPanel/RefiningPanel/SaveRefineAtt");
        Assert.True(Run(() => Role.Refining[key].value1 == 0 && BagDataCenter.GetEquipRefineInfoByKey(key).equipFinishSuccinct != null));
        Settle();
        Assert.True(panel.btnRefine.gameObject.activeInHierarchy && !save.activeInHierarchy);
        EquipFinishSuccinct kept = BagDataCenter.GetEquipRefineInfoByKey(key).equipFinishSuccinct;
        Assert.Equal(Role.Refined[key].curValue1, kept.curValue1);
        Assert.Equal(Role.Refined[key].curValue2, kept.curValue2);
        Assert.InRange(kept.curValue1, 0, 100);
        Assert.InRange(kept.curValue2, 0, 500);
        Assert.True(Run(() => HeroDataCenter.GetHeroDataByHeroKey(hero).heroServerData.attack == attack + kept.curValue1
            && HeroDataCenter.GetHeroDataByHeroKey(hero).heroServerData.hp == hp + kept.curValue2));
    }

    // A level costs the piece's price times that level: strengthened as far as the gold goes, and refused beyond it.
    [Fact]
    public void StrengtheningCostsMoreEachLevelAndStopsWhereTheGoldEnds()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "WELCOME2025", "ARMORY2025");
        Assert.True(Open<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel", "City/MainCityUIPanel/EquipmentOrnament", "City/MainCityUIPanel/EquipmentBag",
            "City/EquipListPanel/EquipItem#1/Strengthen", "City/EquipEnhanceAndRefiningPanel/AutoStrengthen"));
        EquipBagInfo sword = Role.Equips.Find(e => e.equipId == 20101);
        Assert.True(Run(() => BagDataCenter.GetEquipByKey(sword.key).equipBagInfo.lv == 19));
        Assert.Equal(1000, Role.Gold);
        Assert.True(Run(() => Panel<UIEquipEnhanceAndRefiningPanel>("City/EquipEnhanceAndRefiningPanel").lblEnhanceLev.text == "Lv.19"));
        Tap("City/EquipEnhanceAndRefiningPanel/Strengthen");
        string error = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == EquipArea.EquipGoldShort.ToString())["display"];
        Assert.True(Run(() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text == error, 300));
        Assert.Equal(19, sword.lv);
    }
}

public class RetrieveRuleTests : JobsCSession
{
    // Rebirth takes a hero out of the lineup back to level 1 for the diamonds of its grade (heroRebirth), shown before,
    // and gives its exp back to the pool.
    [Fact]
    public void RebirthReturnsAHerosExpForItsDiamonds()
    {
        Assert.True(ReachCity());
        Redeem("STARTER2025", "WELCOME2025", "HEROES2025");
        Compose1101();
        Assert.True(OpenHero("StrengthenTab", 1101));
        Tap("City/HeroInfoPanel/StrengthenBtn", "City/HeroInfoPanel/StrengthenBtn", "City/HeroInfoPanel/Close", "City/HeroPanel/Close");
        Assert.True(Run(() => Role.ExpPool == 2700 && Panel<UIHeroPanel>("City/HeroPanel") == null));
        Assert.True(Open<UIRetrievePanel>("City/RetrievePanel", "City/LunHuiFurnase", "City/RetrievePanel/Main/Tabs/HeroRebronTab", "City/RetrievePanel/HeroRebron/AutoAdd"));
        Assert.Equal("100", Panel<UIRetrievePanel>("City/RetrievePanel").GetComponentInChildren<UIRetrieveHeroRebronPanel>().costNum.text);
        Assert.True(Open<UIRetrieveResultPanel>("City/UIRetrieveResultPanel", "City/RetrievePanel/HeroRebron/Do"));
        Tap("City/UIRetrieveResultPanel/Confirm");
        Assert.True(Run(() => Hero(1101).heroServerData.lv == 1));
        Assert.Equal(3000, Role.ExpPool);
        Assert.Equal(0, Role.Diamond);
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 0));
    }
}
