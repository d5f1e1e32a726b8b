/*
 * Plays each job by tap scripts passed to Do, then checks that the server's record of the role
 * (Role) and the client's data centers and panels agree on the expected numbers. JobsBSession
 * holds the shared steps: Enter reaches the city and may take the welcome gift, Redeem exchanges
 * gift codes and clears the level-up and new-function panels that follow, and Notice, TipShown and
 * Shows read what the player would see. Each test enters, obtains its goods, acts, then asserts.
 * Later taps often rely on the panel an earlier tap left open, so the order of steps within a test
 * matters.
 */
using System;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The bag, stamina, ornaments, shops, mail and treasure hunt jobs (J16, J17, J18, J21, J22, J32), each played by taps from
// a new role's start, its goods given the way the game gives them (the welcome mail, gift codes, shops), then the rules,
// branches and errors they rest on.
public abstract class JobsBSession : GameSession
{
    /// <summary>
    /// The server's record of user 1, looked up again on every access; a test that must keep one
    /// role across a user switch holds the returned reference, as the arena test does with alice.
    /// </summary>
    protected RoleState Role => server.FindUser(1).Role;

    // The main city reached, and the welcome mail's gift taken (300 diamonds, 20000 silver and two stamina pills).
    protected void Enter(bool withGift = false)
    {
        // Without the gift the method returns here with the welcome mail left untouched, which the
        // mail test relies on.
        Assert.True(ReachCity(), "the main city was not reached");
        if (!withGift) return;
        Do("tap City/MainCityUIPanel/Mail", "wait-panel City/MailPanel", "tap City/MailPanel/Content/Use");
        // Both conditions are read from the client's data centers, so the gift has reached the
        // client before the reward panel is tapped away.
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 300 && BagDataCenter.GetItemNumByID(5) == 2), "no welcome gift");
        // The reward panel is closed before the mail panel, and the wait below keeps later taps on
        // the main city from landing while the mail panel is still up.
        Do("tap Global/CommonRewardPanel", "tap City/MailPanel/Close");
        Assert.True(Run(() => Panel<UIMailPanel>("City/MailPanel") == null));
    }

    /// <summary>
    /// Matches a panel of any UIPanelCtrlBase type at the path; the default frame count is large,
    /// for panels opened by a server reply.
    /// </summary>
    protected bool Shown(string panel, int frames = 2000) => Run(() => Panel<UIPanelCtrlBase>(panel) != null, frames);

    // Taps the object while its panel stays open (a reward panel's pages, the new functions' tips one after another).
    protected void TapAway(string panel, string path, int frames = 60)
    {
        // At most 40 taps, so a panel that never closes cannot loop forever. Each round starts by
        // waiting for the panel within `frames`; once it is gone that wait runs its whole budget
        // before the loop ends, so small budgets keep it short, and a larger one still catches a
        // panel that opens late.
        for (int n = 0; n < 40 && Shown(panel, frames); n++)
        {
            Do("tap " + path);
            // A condition that never holds, used only to let three frames pass between taps.
            Run(() => false, 3);
        }
    }

    // Gift codes exchanged in the profile; a level reached is then noted and its new functions shown, each tapped away.
    protected void Redeem(params string[] codes)
    {
        // The gift code field is reached through the profile: the role's portrait, then its Cdk
        // button.
        Do("tap City/MainCityUIPanel/roleImg", "wait-panel City/CharacterDetailsInfoPanel", "tap City/CharacterDetailsInfoPanel/Cdk", "wait-panel City/CDKPanel");
        foreach (string code in codes)
        {
            Do("input City/CDKPanel/inputExchange " + code, "tap City/CDKPanel/Exchange");
            // Asserted per code so that a failing code is named in the message.
            Assert.True(Shown("Global/CommonRewardPanel"), code + " gave nothing");
            TapAway("Global/CommonRewardPanel", "Global/CommonRewardPanel");
        }
        // The code panel is closed and gone before the profile's Close is tapped, as the profile's
        // button is not reachable under it.
        Do("tap City/CDKPanel/Close");
        Assert.True(Run(() => Panel<CDKPanel>("City/CDKPanel") == null));
        Do("tap City/CharacterDetailsInfoPanel/Close");
        Assert.True(Run(() => Panel<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel") == null));
        // A code that raises the level brings the level-up note first, then one new-function tip
        // per function opened; each is tapped until its panel stays away.
        TapAway("City/LevelUpNotepanel", "City/LevelUpNotepanel/OK", 20);
        TapAway("City/OpenNewFunctionPanel", "City/OpenNewFunctionPanel", 150);
    }

    // The text of the notice (UILogPanel) once it shows.
    protected string Notice()
    {
        // The wait's result is ignored: when no notice shows, the null-conditional below returns
        // null, so a test comparing it fails on the value instead of throwing.
        Run(() => Panel<UILogPanel>("Global/UILogPanel") != null, 300);
        return Panel<UILogPanel>("Global/UILogPanel")?.logText.text;
    }

    /// <summary>
    /// Tests compare against localized text by key, so they do not depend on the language loaded.
    /// </summary>
    protected static string Text(string key) => StormLocalization.Get(key);

    // Whether the floating tip shows (now or since it was last looked for).
    protected bool TipShown(string text)
    {
        // Tips are gathered over every poll, so a tip taken in an earlier frame still counts; a
        // test calls TakeTips first to drop tips left from earlier steps.
        System.Collections.Generic.List<string> tips = new System.Collections.Generic.List<string>();
        return Run(() => { tips.AddRange(TakeTips()); return tips.Contains(text); }, 300);
    }

    // Whether a label under the panel (its path under the panel, as `print` shows it) reads the text.
    protected bool Shows(string panel, string label, string text) => Run(() => Panel<UIPanelCtrlBase>(panel)?.GetComponentsInChildren<UILabel>()
        .Any(l => l.text == text && (label == null || l.name == label)) == true, 300);
}

/// <summary>
/// The bag's use, sell and level rules, each starting from the welcome gift's two pills (item 5).
/// </summary>
public class BagTests : JobsBSession
{
    [Fact]
    public void J16_TheWelcomeGiftsPillsAreUsedFromTheBag()
    {
        Enter(true);
        // BagItem#1 is the pills; Add raises the count to use from one to two.
        Do("tap City/MainCityUIPanel/Bag", "wait-panel City/UIBagPanel", "tap City/UIBagPanel/BagItem#1", "tap City/UIBagPanel/ItemDetail/Use",
            "wait-panel City/BagBatchUse", "tap City/BagBatchUse/Add", "tap City/BagBatchUse/Confirm");
        // Status 3 is checked with the pills; in the mail test, a mail read with its gift not yet
        // taken shows status 2.
        Assert.True(Run(() => Role.ItemCount(5) == 0 && Role.Mails?[0].status == 3), "pills left: " + Role.ItemCount(5));
        // Two pills give 120 stamina, 60 each, which is what the stamina test gains from one.
        Assert.True(Shows("Global/CommonRewardPanel", "Number", "120"));
        Settle();
        // Both pills used leave the bag empty out of its 20 cells.
        Assert.Equal("0/20", Panel<UIBagPanel>("City/UIBagPanel").gridLimitLabel.text);
        Assert.Equal(Role.Physical, RoleDataCenter.strengthEnergyInfo.physical);
    }

    [Fact]
    public void SellingTakesPartOfAStackForItsRecyclingPrice()
    {
        Enter(true);
        // Confirming without Add sells a single pill of the stack of two.
        Do("tap City/MainCityUIPanel/Bag", "wait-panel City/UIBagPanel", "tap City/UIBagPanel/BagItem#1", "tap City/UIBagPanel/ItemDetail/Sell",
            "wait-panel City/BagMulSell", "tap City/BagMulSell/Confirm");
        // 20000 silver plus one pill's recycling price of 50 gives 20050.
        Assert.True(Run(() => Role.ItemCount(5) == 1 && Role.Gold == 20050));
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.gold == 20050 && BagDataCenter.GetItemNumByID(5) == 1));
    }

    [Fact]
    public void AnItemAboveTheRolesLevelIsNotUsed()
    {
        Enter(true);
        // The gift tab's first good is item 53, bought for 100 diamonds: 300 - 100 = 200.
        Do("tap City/MainCityUIPanel/Store", "wait-panel City/TotalShop", "wait 2", "tap City/TotalShop/Tabs/Gift", "tap City/TotalShop/ShopItem#1/Buy");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(53) == 1 && Role.Diamond == 200));
        // The bought item sits second in the bag, after the pills.
        Do("tap City/TotalShop/Close", "tap City/MainCityUIPanel/Bag", "wait-panel City/UIBagPanel", "tap City/UIBagPanel/BagItem#2", "tap City/UIBagPanel/ItemDetail/Use");
        // The tip carries the level the item asks for, 5; this role has redeemed no code.
        Assert.True(TipShown(string.Format(Text("BagUseLevelPrompt"), 5)));
        // The refused use leaves the item in the bag.
        Assert.Equal(1, Role.ItemCount(53));
    }
}

/// <summary>
/// Stamina pills bought from the instance panel's buy panel, where each pill costs more than the
/// last.
/// </summary>
public class PhysicalTests : JobsBSession
{
    [Fact]
    public void J17_StaminaPillsAreBoughtAtTheirRisingPriceAndUsedAfterALevelRaisedTheCaps()
    {
        Enter(true);
        // The code raises the role to level 25, whose template gives the stamina and energy caps
        // shown in the city.
        Redeem("STARTER2025");
        PlayerExpTemplateVO level = StaticDataCenter.GetPlayerExpTemplateVO(25);
        Assert.EndsWith("/ " + level.physical, Panel<MainCityUIPanel>("City/MainCityUIPanel").labelStrength.text);
        Assert.EndsWith("/ " + level.energy, Panel<MainCityUIPanel>("City/MainCityUIPanel").labelEnergy.text);

        // The first buy costs 50, so the price then shown is the second pill's, 75.
        Do("tap City/MainCityUIPanel/Instance", "wait-panel City/UIFbLevelPanel", "tap City/UIFbLevelPanel/Strength", "wait-panel City/StrengthEnergyBuyPanel",
            "tap City/StrengthEnergyBuyPanel/Buy");
        StrengthEnergyBuyPanel buy = null;
        // The price shown is the next pill's, once the one bought has reached the bag.
        Assert.True(Run(() => (buy = Panel<StrengthEnergyBuyPanel>("City/StrengthEnergyBuyPanel"))?.labelPrice.text == "75" && BagDataCenter.GetItemNumByID(5) == 3),
            "price shown: " + buy?.labelPrice.text);
        // After the second pill the label shows 100, and the bag holds 2 + 2 = 4.
        Do("tap City/StrengthEnergyBuyPanel/Buy");
        Assert.True(Run(() => buy.labelPrice.text == "100" && Role.ItemCount(5) == 4));
        Do("tap City/StrengthEnergyBuyPanel/Buy");
        // The third tap hits the purchase limit, so only two pills were charged: 300 - 50 - 75 =
        // 175.
        Assert.Equal(Text("SHOP_ITEM_REACH_LIMIT"), Notice());
        Assert.Equal(300 - 50 - 75, Role.Diamond);
        int physical = Role.Physical;
        // The notice is closed first; Confirm without Add uses one pill, giving 60 stamina and
        // leaving 3.
        Do("tap Global/UILogPanel/Sure", "tap City/StrengthEnergyBuyPanel/Use", "wait-panel City/BagBatchUse", "tap City/BagBatchUse/Confirm");
        Assert.True(Run(() => RoleDataCenter.strengthEnergyInfo.physical == physical + 60));
        Assert.Equal(3, Role.ItemCount(5));
    }
}

/// <summary>
/// Ornaments worn, replaced, taken off, strengthened and refined from the formation's ornament
/// slots.
/// </summary>
public class OrnamentTests : JobsBSession
{
    // J18: the purple 法宝 and 护符 worn, each strengthened from its slot with the others (the exp vases first) to Lv.5 and
    // refined, give the hero the ornament strengthen and refine masters (EquipMasterTemplateVO 301, 401); a second refining
    // asks for more than is left.
    [Fact]
    public void J18_AnOrnamentIsStrengthenedWithTheOthersAndRefinedUntilItsMaterialsLack()
    {
        Enter(true);
        Redeem("STARTER2025", "ORNAMENTS2025");
        // The hero at index 1 of the server's lineup, whose slots five and six hold ornaments.
        long hero = Role.Lineup[1];
        Do("tap City/MainCityUIPanel/Formation", "wait-panel City/FormationPanel", "tap City/FormationPanel/Slot5", "wait-panel City/HeroChooseEquimentPanel",
            "tap City/HeroChooseEquimentPanel/OrnamentPage/Wear", "wait 20", "tap City/FormationPanel/Slot6", "wait-panel City/HeroChooseEquimentPanel",
            "tap City/HeroChooseEquimentPanel/OrnamentPage/Wear");
        // Both ornaments are checked as worn before strengthening, as the masters are only granted
        // for a full pair.
        Assert.True(Run(() => Role.Ornaments.Where(o => o.heroKey == hero).Select(o => o.itemId).OrderBy(id => id).SequenceEqual(new[] { 1301, 1302 })));
        // Drops earlier tips so the master tip checked after the loop can only come from these
        // steps.
        TakeTips();
        foreach ((string slot, int ornament) in new[] { ("Slot5", 1301), ("Slot6", 1302) })
        {
            // Gold is taken per ornament, so each round's costs are checked alone.
            long gold = Role.Gold;
            Do("wait 20", "tap City/FormationPanel/" + slot, "wait-panel City/HeroChooseEquimentPanel", "tap City/HeroChooseEquimentPanel/OrnamentPage/Enhance",
                "wait-panel City/OrnamentStrengthAndRefiningPanel", "tap City/OrnamentStrengthAndRefiningPanel/AutoAdd", "tap City/OrnamentStrengthAndRefiningPanel/QiangHua");
            // The server's live record, so the waits below see it change.
            OrnamentsInfo target = Role.Ornaments.Find(o => o.itemId == ornament);
            Assert.True(Run(() => target.lv == 5, 600));
            // Each ornament reaches Lv.5 with 250 exp for 2500 gold.
            Assert.Equal((250, gold - 2500), (target.exp, Role.Gold));
            OrnamentStrengthAndRefiningPanel panel = Panel<OrnamentStrengthAndRefiningPanel>("City/OrnamentStrengthAndRefiningPanel");
            Assert.True(Run(() => panel.strengthPanel.lblEnhanceLev.text == "Lv.5"));
            Do("tap City/OrnamentStrengthAndRefiningPanel/TabCtrl/Refine", "tap City/OrnamentStrengthAndRefiningPanel/RefineGroup/Refine");
            Assert.True(Run(() => target.refinelv == 1 && panel.refineSuccessDlg.gameObject.activeSelf));
            // Refining once costs a further 1000 gold, 3500 in all for each ornament.
            Assert.Equal(gold - 2500 - 1000, Role.Gold);
            Do("tap City/OrnamentStrengthAndRefiningPanel/SuccessDlg");
            // Only Slot5's panel is closed; Slot6's stays open for the second refine after the
            // loop.
            if (slot == "Slot5") Do("tap City/OrnamentStrengthAndRefiningPanel/Close");
        }
        // The strengthen and refine masters are set on the hero only once both ornaments are at
        // Lv.5 and refined.
        Assert.Equal((301, 401), (Role.Hero(hero).ornamentsStrengId, Role.Hero(hero).ornamentsRefineId));
        Assert.True(TipShown(MUtils.GetHeroQualityColor(1) + Text("EquipMaster_Name_10") + Text("EquipMaster_AlreadyActive")));
        // Both refines have used every refine material (item 55).
        Assert.Equal(0, Role.ItemCount(55));
        // The refine tap needs material that is no longer in the bag, so the level stays at 1.
        Do("tap City/OrnamentStrengthAndRefiningPanel/RefineGroup/Refine");
        Assert.True(TipShown(Text("Ornament_Refine_MaterialNotEnough")));
        Assert.Equal(1, Role.Ornaments.Find(o => o.itemId == 1302).refinelv);
    }


    [Fact]
    public void AHeroWearsOneOrnamentOfAKindAndTakesItOff()
    {
        // No welcome gift here; only the codes' ornaments are needed.
        Enter();
        Redeem("STARTER2025", "ORNAMENTS2025");
        long hero = Role.Lineup[1];
        // The hero's attack before any ornament, as the server has it.
        int attack = Role.Hero(hero).attack;
        // The hero, as the client has it, has the attack of the ornament it wears (at level 0, OrnamentsTemplateVO.attack).
        bool Attack(int ornament) => Run(() => HeroDataCenter.GetHeroDataByHeroKey(hero).heroServerData.attack == attack + OrnamentsTemplateVODataCenter.GetTemplateVO(ornament).attack
            && RoleDataCenter.roleInfoData.roleInfoBean.fightpower == Role.FightPower());
        // Ornament#1 is chosen and worn in the fifth slot.
        Do("tap City/MainCityUIPanel/Formation", "wait-panel City/FormationPanel", "tap City/FormationPanel/Slot5", "wait-panel City/HeroChooseEquimentPanel",
            "tap City/HeroChooseEquimentPanel/Ornament#1", "tap City/HeroChooseEquimentPanel/OrnamentPage/Wear");
        Assert.True(Run(() => Role.Ornaments.Count(o => o.heroKey == hero) == 1 && Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));
        long first = Role.Ornaments.Single(o => o.heroKey == hero).key;
        Assert.True(Attack(Role.Ornament(first).itemId));
        // Ornament#3 is of the same kind, so Replace swaps it in; the hero still wears one
        // ornament, with a different key.
        Do("wait 5", "tap City/FormationPanel/Slot5", "wait-panel City/HeroChooseEquimentPanel", "tap City/HeroChooseEquimentPanel/Ornament#3",
            "tap City/HeroChooseEquimentPanel/OrnamentPage/Replace");
        Assert.True(Run(() => Role.Ornaments.Count(o => o.heroKey == hero) == 1 && Role.Ornaments.Single(o => o.heroKey == hero).key != first));
        long second = Role.Ornaments.Single(o => o.heroKey == hero).key;
        Assert.True(Attack(Role.Ornament(second).itemId));
        // On the client, the new ornament is on the hero and the first is back in the bag, heroKey
        // 0.
        Assert.True(Run(() => OrnamentDataCenter.GetShiPingByKey(second).OrnamentBagInfo.heroKey == hero && OrnamentDataCenter.GetShiPingByKey(first).OrnamentBagInfo.heroKey == 0
            && Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null));

        // After TakeOff no ornament is worn and the attack falls back to its base.
        Do("wait 5", "tap City/FormationPanel/Slot5", "wait-panel City/HeroChooseEquimentPanel", "tap City/HeroChooseEquimentPanel/OrnamentPage/TakeOff");
        Assert.True(Run(() => OrnamentDataCenter.GetShiPingByKey(second).OrnamentBagInfo.heroKey == 0));
        Assert.All(Role.Ornaments, o => Assert.Equal(0, o.heroKey));
        Assert.True(Run(() => HeroDataCenter.GetHeroDataByHeroKey(hero).heroServerData.attack == attack));
    }
}

/// <summary>
/// Shop goods bought with diamonds, silver and hero souls, with their limits and refreshes.
/// </summary>
public class ShopTests : JobsBSession
{
    [Fact]
    public void J21_PillsAndAHornAreBoughtInTheGoldShop()
    {
        Enter(true);
        // ShopItem#1 is the pill; Add buys two, priced 50 then 75.
        Do("tap City/MainCityUIPanel/Store", "wait-panel City/TotalShop", "tap City/TotalShop/ShopItem#1/Buy", "wait-panel City/ShopMulBuy",
            "tap City/ShopMulBuy/Add", "tap City/ShopMulBuy/Confirm");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(5) == 4));
        Assert.Equal(300 - 50 - 75, Role.Diamond);
        // The purchase limit is shared with the stamina panel's buys, so after two none remain.
        Assert.True(Run(() => ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, 5).num == 0));
        // The horn (constantTemplateVO.worldoutid) is one of the gold shop's goods.
        Assert.NotNull(ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, StaticDataCenter.GetConstVO().worldoutid));
        // ShopItem#7 is the horn, item 30003.
        Do("wait 5", "tap City/TotalShop/ShopItem#7/Buy", "wait-panel City/ShopMulBuy");
        // The horn has no VIP growth: the pills' VIP count and tip aren't shown with it.
        Assert.True(Run(() => Panel<UIShopMulBuy>("City/ShopMulBuy")?.nameLabel.text.Contains(StormLocalization.Get("Item_Name_30003")) == true));
        Assert.False(Panel<UIShopMulBuy>("City/ShopMulBuy").vipLabel.gameObject.activeInHierarchy);
        Do("tap City/ShopMulBuy/Confirm");
        Assert.True(Run(() => Role.ItemCount(30003) == 1));
        // The horn costs 20 diamonds: 175 - 20 = 155.
        Assert.Equal(175 - 20, Role.Diamond);
    }

    [Fact]
    public void TheShopBuildingOpensTheGoldShop()
    {
        Enter();
        Do("tap City/Shop");
        Assert.True(Shown("City/TotalShop"));
    }

    [Fact]
    public void TheMysteryShopSellsEachGoodOnceForHeroSouls()
    {
        Enter();
        // The codes open the mystery shop and give 2000 hero souls, the amount the price is taken
        // from below.
        Redeem("STARTER2025", "MERCHANT2025");
        Do("tap City/MysteriousShop", "wait-panel City/CombineShopPanel");
        UIMysteryShopItem item = null;
        // Waits until the first good has its template and its server info.
        Assert.True(Run(() => (item = Panel<CombineShopPanel>("City/CombineShopPanel")?.mysteryShopPanel.itemGridList[0])?.shopData?.info != null));
        int price = item.shopData.tmpl.price;
        Do("tap City/CombineShopPanel/Item1/Buy");
        // The good is marked bought and its sold-out tip shows.
        Assert.True(Run(() => item.shopData.info.isBuy == 1 && item.soldOutTip.activeSelf));
        Assert.Equal(2000 - price, Role.Herosoul);
        // A second buy is refused with the AlreadyBought error, and no souls are charged.
        Do("tap City/CombineShopPanel/Item1/Buy");
        Assert.Equal(ErrorTemplateVODataCenter.GetTemplateVO(MysteryShopArea.AlreadyBought, true).display, Notice());
        Assert.Equal(2000 - price, Role.Herosoul);
    }

    [Fact]
    public void TheMysteryShopRefreshesFreeThenForTheTokenThenForDiamondsUpToTheDailyCount()
    {
        Enter(true);
        Redeem("STARTER2025");
        // ShopItem#4 is the refresh token (item 52), bought for 24 diamonds: 300 - 24 = 276.
        Do("tap City/MainCityUIPanel/Store", "wait-panel City/TotalShop", "tap City/TotalShop/ShopItem#4/Buy", "wait-panel City/ShopMulBuy", "tap City/ShopMulBuy/Confirm");
        Assert.True(Run(() => Role.ItemCount(52) == 1 && Role.Diamond == 300 - 24));
        // The token's Use in the bag opens the mystery shop's tab.
        Do("tap City/TotalShop/Close", "tap City/MainCityUIPanel/Bag", "wait-panel City/UIBagPanel", "tap City/UIBagPanel/BagItem#6", "tap City/UIBagPanel/ItemDetail/Use",
            "wait-panel City/CombineShopPanel");
        UIMysteryShopPanel shop = null;
        Assert.True(Run(() => (shop = Panel<CombineShopPanel>("City/CombineShopPanel")?.mysteryShopPanel) != null && shop.refreshBtn.activeSelf));
        // The free refresh comes first; once it is spent, the token's button replaces it.
        Do("tap City/CombineShopPanel/MysteryShop/Refresh");
        Assert.True(Run(() => shop.refreshOrderBtn.activeSelf && !shop.refreshBtn.activeSelf));
        Do("tap City/CombineShopPanel/MysteryShop/RefreshOrder");
        // The token refresh uses the only token, and the diamond button follows.
        Assert.True(Run(() => shop.refreshGoldBtn.activeSelf && Role.ItemCount(52) == 0));
        Do("tap City/CombineShopPanel/MysteryShop/RefreshGold");
        // The diamond refresh costs 20: 276 - 20 = 256.
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 276 - 20));
        // The token refresh and the diamond refresh both count as paid.
        Assert.Equal(2, Role.MysteryPaidRefreshes);
        // A further diamond refresh is refused with the VIP prompt, and the diamonds stay at 256.
        Do("tap City/CombineShopPanel/MysteryShop/RefreshGold");
        Assert.True(TipShown(Text("MysteryShop_Prompt_VIP")));
        Assert.Equal(256, Role.Diamond);
    }


    [Fact]
    public void ASpecialPriceGoodSellsOnceToARole()
    {
        Enter(true);
        Redeem("STARTER2025");
        Do("tap City/MainCityUIPanel/Store", "wait-panel City/TotalShop", "wait 2", "tap City/TotalShop/Tabs/Price");
        UIPriceShopItem item = null;
        // The price tab's good is shop id 701.
        Assert.True(Run(() => (item = Panel<UITotalShop>("City/TotalShop")?.GetComponentInChildren<UIPriceShopItem>())?.shopData?.shopId == 701));
        Do("tap City/TotalShop/Item1/Buy");
        Assert.True(Run(() => item.btnBougth.activeSelf));
        // The count shown is out of 100; this role's buy leaves 99.
        Assert.Equal("99/100", item.leftNum.text);
        // One buy costs 60 diamonds (300 - 60 = 240) and gives five of item 55.
        Assert.Equal(240, Role.Diamond);
        Assert.Equal(5, Role.ItemCount(55));
        // A second buy by the same role is refused with the AlreadyBought error.
        Do("tap City/TotalShop/Item1/Buy");
        Assert.Equal(ErrorTemplateVODataCenter.GetTemplateVO(MysteryShopArea.AlreadyBought, true).display, Notice());
        Assert.Equal(240, Role.Diamond);
    }

    [Fact]
    public void AGoodTheRoleCannotPayForShowsWhereItsCoinComesFrom()
    {
        // No gift here, so the role has no diamonds to pay for the token.
        Enter();
        Do("tap City/MainCityUIPanel/Store", "wait-panel City/TotalShop", "tap City/TotalShop/ShopItem#3/Buy", "wait-panel City/ShopMulBuy", "tap City/ShopMulBuy/Confirm");
        Assert.True(Shown("City/MaterialOriginPanel"));
        MaterialOriginPanel origin = Panel<MaterialOriginPanel>("City/MaterialOriginPanel");
        Assert.True(origin.originItemCtrlArray[0].gameObject.activeSelf);
        // The localized way text is split at '|', and its second part is the first way shown.
        Assert.Equal(Text("Obtain_Diamond_Recharge").Split('|')[1], origin.originItemCtrlArray[0].way.text);
        // The refused buy gives no token.
        Assert.Equal(0, Role.ItemCount(51));
    }
}

public class MailTests : JobsBSession
{
    [Fact]
    public void J22_TheWelcomeMailIsReadItsGiftTakenAndTheMailDeleted()
    {
        Enter();
        Do("tap City/MainCityUIPanel/Mail", "wait-panel City/MailPanel");
        // Opening the panel reads the first mail, status 2.
        Assert.True(Run(() => Role.Mails?.Count > 0 && Role.Mails[0].status == 2), "the mail was not read");
        Assert.True(Run(() => Panel<UIMailPanel>("City/MailPanel").mailNum.text == "0/1"));
        Do("tap City/MailPanel/Content/Use");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 300));
        // The reward panel shows each good of the attachment.
        Assert.True(Shows("Global/CommonRewardPanel", "Name", Text("Coin_Name_2")));
        Assert.True(Shows("Global/CommonRewardPanel", "Number", "20000"));
        Assert.Equal(2, BagDataCenter.GetItemNumByID(5));
        // DeleteAll asks for confirmation through the notice's Sure button.
        Do("tap Global/CommonRewardPanel", "tap City/MailPanel/DeleteAll", "tap Global/UILogPanel/Sure");
        // The client list and the server's mails are both emptied.
        Assert.True(Run(() => MailDataCenter.mailList.Count == 0));
        Assert.Empty(Role.Mails);
    }

    [Fact]
    public void ARoleBeatenInTheArenaGetsTheReportAndWatchesItsReplay()
    {
        // Alice registers with an account, so she can log back in after the switch.
        Assert.True(ReachCity("--register", "alice01", "secret01", "--name", "Alice"));
        RoleState alice = Role;
        Redeem("STARTER2025");
        // Visiting the arena gives her a rank, as the condition below checks.
        Do("tap City/Arena", "tap City/CompetitiveEntranceUIpanel/Arena", "wait-panel City/ArenaPanel", "wait 5", "tap City/ArenaPanel/Close");
        Assert.True(Run(() => Rivals.Of(server).ArenaRank(alice) > 0 && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null));
        SwitchUser("--guest", "--name", "Bob");
        Redeem("STARTER2025");
        // Bob challenges the rival just above him, Alice, skips the fight and goes back to the city.
        Do("tap City/Arena", "tap City/CompetitiveEntranceUIpanel/Arena", "wait-panel City/ArenaPanel", "wait 5", "tap City/ArenaPanel/ChallengeBig#5",
            "tap Battle/PvpPanel/Skip", "wait-panel Battle/PVPResultPanel", "tap Battle/PVPResultPanel/Continue", "tap Battle/PVPResultPanel/OK",
            "wait-panel City/ArenaRankUpPanel", "tap City/ArenaRankUpPanel/Ok", "wait-panel City/ArenaPanel", "tap City/ArenaPanel/Close");
        // Alice's report arrives as a mail with a battle id; the long wait covers the fight and
        // the trip back to the city.
        Assert.True(Run(() => alice.Mails?.Any(m => m.battleinfoid > 0) == true && Main.curState == GameState.GS_CITY && Panel<ArenaPanel>("City/ArenaPanel") == null
            && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 5000), "no report");
        // Back as Alice through her account; her mail holds the report from Bob.
        SwitchUser("--account", "alice01", "secret01");
        Do("tap City/MainCityUIPanel/Mail", "wait-panel City/MailPanel");
        Assert.True(Run(() => Panel<UIMailPanel>("City/MailPanel")?.contentViewNoReword.content.text.StartsWith("Bob") == true));
        Assert.True(Panel<UIMailPanel>("City/MailPanel").contentViewNoReword.viewPvp.activeSelf);
        // ViewPvp starts the replay, with Bob on the left side.
        Do("tap City/MailPanel/ContentNoReward/ViewPvp");
        Assert.True(Run(() => Main.curState == GameState.GS_BATTLE_PVP), "the replay did not start");
        Assert.Equal("Bob", PvpDataCenter.leftInfo.name);
        Assert.NotEmpty(PvpDataCenter.pvpBattleList);
    }

    // Switches the user from the settings, as a person does, and logs in with the player's options.
    void SwitchUser(params string[] args)
    {
        // The portrait opens the profile, whose settings hold the switch button.
        Do("tap City/MainCityUIPanel/roleImg", "tap City/CharacterDetailsInfoPanel/Setting", "tap City/SetUpPanel/SwitchUser");
        Assert.True(Run(() => Main.curState == GameState.GS_LOGIN, 500));
        // The new script, built from the args, plays the login; the wait below covers it.
        person = Script.FromArgs(args);
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 5000), "not back in the city");
        Settle();
    }
}

/// <summary>
/// Treasure hunt draws, luck and the lucky prop.
/// </summary>
public class TreasureTests : JobsBSession
{
    [Fact]
    public void J32_AFreeDrawShowsItsGoodAndGivesLuck()
    {
        Enter();
        Redeem("STARTER2025");
        // The animation is skipped before the free single draw.
        Do("tap City/LookForFairy", "wait-panel City/TreasureUIPanel", "wait 2", "tap City/TreasureUIPanel/SkipAnimation", "tap City/TreasureUIPanel/Treasure1/One");
        Assert.True(Shown("City/TreasureRewardPanel"));
        TreasureRewardPanel reward = Panel<TreasureRewardPanel>("City/TreasureRewardPanel");
        // The award shows, then the OK button (and, for one good, no draw-again button).
        Assert.True(Run(() => reward.btnOK.activeInHierarchy, 300), "no OK button");
        // A single draw shows one award and no draw-again button.
        Assert.False(reward.btnAgain.activeInHierarchy);
        Assert.Single(reward.GetComponentsInChildren<AwardCtrl>());
        Do("tap City/TreasureRewardPanel/OK");
        Assert.True(Run(() => Panel<TreasureRewardPanel>("City/TreasureRewardPanel") == null));
        // One free draw leaves four.
        Assert.Equal(4, Role.Lotteries[1].leftTimes);
        Assert.Equal(1, Role.Luck);
        Assert.True(Run(() => TreasureDataCenter.GetLotteryInfo(1).leftTimes == 4 && TreasureDataCenter.totalLuckValue == 1));
    }

    [Fact]
    public void TenDrawsForTokensFillTheLuckAndGiveTheLuckyProp()
    {
        Enter(true);
        Redeem("STARTER2025");
        Do("tap City/MainCityUIPanel/Store", "wait-panel City/TotalShop", "tap City/TotalShop/ShopItem#3/Buy", "wait-panel City/ShopMulBuy");
        // Eight taps on Add, from the starting one, buy nine tokens (item 51).
        for (int i = 1; i < 9; i++) Do("tap City/ShopMulBuy/Add");
        Do("tap City/ShopMulBuy/Confirm");
        Assert.True(Run(() => Role.ItemCount(51) == 9));
        // The ten draws use all nine tokens.
        Do("tap City/TotalShop/Close", "tap City/LookForFairy", "wait-panel City/TreasureUIPanel", "wait 2", "tap City/TreasureUIPanel/SkipAnimation", "tap City/TreasureUIPanel/Treasure1/Ten");
        // Filling the luck gives the lucky prop, ornament 1301, and resets the luck to 0.
        Assert.True(Run(() => TreasureDataCenter.receiveLuckyItemList.Contains(1)), "no lucky prop");
        Assert.Equal(0, Role.ItemCount(51));
        Assert.Equal(0, Role.Luck);
        Assert.Equal(1, Role.Ornaments.Count(o => o.itemId == 1301));
        Assert.True(Shown("City/TreasureRewardPanel"));
        TreasureRewardPanel reward = Panel<TreasureRewardPanel>("City/TreasureRewardPanel");
        // Ten awards show, and the draw-again button follows them.
        Assert.True(Run(() => reward.btnAgain.activeInHierarchy, 600), "no draw-again button");
        Assert.Equal(10, reward.GetComponentsInChildren<AwardCtrl>().Length);
    }

    [Fact]
    public void TheLuckyPropIsRedrawnUpToTheVipLevelsTimes()
    {
        Enter();
        Redeem("STARTER2025");
        Do("tap City/LookForFairy", "wait-panel City/TreasureUIPanel");
        // Waits for the hunt's server data, which the refresh counts below are read from.
        Run(() => TreasureDataCenter.GetTreasureServerData() != null);
        // Each refresh raises the lucky prop's count by one, up to five.
        for (int i = 1; i <= 5; i++)
        {
            Do("tap City/TreasureUIPanel/Refresh");
            Assert.True(Run(() => TreasureDataCenter.GetTreasureServerData().luckypropcount == i));
        }
        Assert.Equal(Role.LuckyPropsId, TreasureDataCenter.GetTreasureServerData().luckypropsid);
        // After five refreshes the button is disabled.
        Assert.False(Panel<TreasureUIpanel>("City/TreasureUIPanel").refreshBtn.isEnabled);
        // A tap on the disabled button does not refresh, and the server's count stays at five.
        Do("tap City/TreasureUIPanel/Refresh");
        Settle();
        Assert.Equal(5, Role.LuckyPropRefreshes);
    }
}
