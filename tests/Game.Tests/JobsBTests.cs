using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The bag, stamina, ornaments, shops, mail and treasure hunt jobs (J16, J17, J18, J21, J22, J32), each from the program's
// start, then the rules, branches and errors they rest on.
public abstract class JobsBSession : GameSession
{
    protected RoleState Role => server.FindUser(1).Role;

    // What the new role has when it enters the city (given while it loads, before the bag and the rest are sent).
    protected void Given(Action<Call> give) => server.Loading.Insert(0, call =>
    {
        PhysicalArea.Info(call.Role);
        give(call);
        call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = call.Role.ResBean() }.Write);
    });

    protected static void Items(Call call, int itemId, int count) => Goods.AddItem(call, itemId, count);

    // The role's level raised by the exp it takes (PlayerExpTemplateVO), with the functions it opens.
    protected static void Level(Call call, int lv)
    {
        int exp = -call.Role.Exp;
        for (int l = call.Role.Lv; l < lv; l++) exp += int.Parse(Tables.Rows("PlayerExpTemplateVODataCenter").Find(r => r["lv"] == l.ToString())["exp"]);
        call.Role.GainExp(call, exp);
    }

    protected void Enter(params string[] steps)
    {
        Assert.True(ReachCity(), "the main city was not reached");
        Do(steps);
    }

    protected bool Shown(string panel) => Run(() => Panel<UIPanelCtrlBase>(panel) != null);

    // Runs until the client's notice (UILogPanel) shows the error of the code (ErrorTemplateVO).
    protected void ShowsError(int code)
    {
        string error = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        Run(() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text == error, 300);
        Assert.Equal(error, Panel<UILogPanel>("Global/UILogPanel")?.logText.text);
    }
}

public class BagTests : JobsBSession
{
    [Fact]
    public void J16_TheBagShowsTheItemsAndABatchOfPillsIsUsed()
    {
        Given(call => { Items(call, 5, 3); Items(call, 54, 4); });
        Enter("click City/MainCityUIPanel/OnBagBtnClicked", "wait-panel City/UIBagPanel", "click City/UIBagPanel/UIBagItemDetail.OnClick",
            "click City/UIBagPanel/ItemDetailTab.onUseClick", "wait-panel City/BagBatchUse", "click City/BagBatchUse/OnAddClick",
            "click City/BagBatchUse/OnConfirmClick");
        int physical = Role.Physical;
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(5) == 1), "pills left: " + BagDataCenter.GetItemNumByID(5));
        Settle();
        Assert.Equal("2/20", Panel<UIBagPanel>("City/UIBagPanel").gridLimitLabel.text);
        Assert.Equal(physical + 120, Role.Physical);
        Assert.Equal(Role.Physical, RoleDataCenter.strengthEnergyInfo.physical);
        Assert.True(Shown("Global/CommonRewardPanel"));
    }

    [Fact]
    public void SellingTakesPartOfAStackForItsRecyclingPrice()
    {
        Given(call => Items(call, 54, 4));
        Enter("click City/MainCityUIPanel/OnBagBtnClicked", "wait-panel City/UIBagPanel", "click City/UIBagPanel/UIBagItemDetail.OnClick",
            "click City/UIBagPanel/ItemDetailTab.OnSellClick", "wait-panel City/BagMulSell", "click City/BagMulSell/OnAddClick",
            "click City/BagMulSell/OnAddClick", "click City/BagMulSell/OnConfirmClick");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(54) == 1));
        Settle();
        Assert.Equal(1500, Role.Gold);
        Assert.Equal(1500, RoleDataCenter.roleInfoData.roleResBean.gold);
        Assert.Equal(1, Role.ItemCount(54));
    }

    [Fact]
    public void AUseTheBagCannotMeetIsRefusedAndChangesNothing()
    {
        Given(call => { Items(call, 53, 1); Items(call, 5, 1); });
        Enter();
        BagInfoCGMessage.CG_UseItem_BagInfo(BagDataCenter.GetItemByID(53).itemBagInfo.key, 1);
        ShowsError(BagArea.UseLevelTooLow);
        BagInfoCGMessage.CG_UseItem_BagInfo(BagDataCenter.GetItemByID(5).itemBagInfo.key, 2);
        ShowsError(BagArea.ItemNotEnough);
        Assert.Equal(1, Role.ItemCount(53));
        Assert.Equal(1, Role.ItemCount(5));
        Assert.Equal(0, Role.Diamond);
    }

    [Fact]
    public void AnEquipmentsFragmentsMakeIt()
    {
        int need = Goods.Int(Goods.Row("EquipTemplateVODataCenter", "equipID", 20101), "stack");
        Given(call => Goods.AddItem(call, 20101, need + 2, Goods.Fragments));
        Enter();
        BagInfoCGMessage.CG_Compose_BagInfo(BagDataCenter.GetFragmentInBag()[0].fragmentBagInfo.key);
        Assert.True(Run(() => BagDataCenter.GetEquipNumById(20101) == 1));
        Assert.Equal(2, BagDataCenter.GetFragmentDataCountByID(20101));
        Assert.Equal(2, Role.ItemCount(20101, Goods.Fragments));
    }
}

public class PhysicalTests : JobsBSession
{
    // The campaign panel's stamina button opens the buy panel for stamina pills.
    void OpenBuyPanel()
    {
        Do("click City/MainCityUIPanel/OnInstanceBtnClicked", "wait-panel City/UIFbLevelPanel", "click City/UIFbLevelPanel/OnStrengthClick");
        Assert.True(Shown("City/StrengthEnergyBuyPanel"));
    }

    [Fact]
    public void J17_AStaminaPillIsBoughtAndUsed()
    {
        Given(call => call.Role.Diamond = 200);
        Enter();
        int physical = Role.Physical;
        OpenBuyPanel();
        Do("click City/StrengthEnergyBuyPanel/OnBuyBtnClicked");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(5) == 1));
        Assert.Equal(150, Role.Diamond);
        Do("click City/StrengthEnergyBuyPanel/OnUseBtnClicked");
        Assert.True(Run(() => RoleDataCenter.strengthEnergyInfo.physical == physical + 60));
        Assert.Equal(0, Role.ItemCount(5));
        Assert.Null(Panel<StrengthEnergyBuyPanel>("City/StrengthEnergyBuyPanel"));
    }

    [Fact]
    public void ThePillsPriceRisesWithEachBuyUpToTheDailyLimit()
    {
        Given(call => call.Role.Diamond = 200);
        Enter();
        OpenBuyPanel();
        Do("click City/StrengthEnergyBuyPanel/OnBuyBtnClicked");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(5) == 1));
        Do("click City/StrengthEnergyBuyPanel/OnBuyBtnClicked");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(5) == 2));
        Assert.Equal(200 - 50 - 75, Role.Diamond);
        MallCGMessage.CG_Buy_Mall(3, 3001, 1);
        ShowsError(MallArea.BuyLimit);
        Assert.Equal(75, Role.Diamond);
        Assert.Equal(2, Role.ItemCount(5));
    }

    [Fact]
    public void TheFreeStaminaIsTakenOnceAWindow()
    {
        Enter();
        int physical = Role.Physical;
        UIPanelManagerLocal.instance.OpenPanel("City/StrengthRaise");
        Do("click City/StrengthRaise/OnClick", "click City/StrengthRaise/OnClick", "click City/StrengthRaise/OnClick");
        Assert.True(Run(() => RoleDataCenter.strengthEnergyInfo.physical == physical + 50));
        Assert.True(Run(() => Panel<UIStrengthRaisePanel>("City/StrengthRaise") == null));
        PhysicalCGMessage.CG_Free_Add_Physical();
        ShowsError(PhysicalArea.FreePhysicalNotNow);
        Assert.Equal(physical + 50, Role.Physical);
    }
}

public class OrnamentTests : JobsBSession
{
    static void Ornaments(Call call, params int[] ids) { foreach (int id in ids) OrnamentArea.Add(call, id); }

    [Fact]
    public void J18_AnOrnamentOfTheBagIsStrengthenedWithTheOthers()
    {
        Given(call => { Level(call, 20); Ornaments(call, 1301, 1701, 1701, 1101); call.Role.Gold = 5000; });
        Enter("click City/MainCityUIPanel/OnEnterOrnamentBagClick", "wait-panel City/OrnamentBagPanel");
        Assert.True(Run(() => Panel<UIOrnamentBagPanel>("City/OrnamentBagPanel")?.grid.itemInfoCount == 2), "the exp ornaments are not left out");
        Do("click City/OrnamentBagPanel/OrnamentDetailedItemCtrl.OnBtnQiangHuaClicked", "wait-panel City/OrnamentStrengthAndRefiningPanel",
            "click City/OrnamentStrengthAndRefiningPanel/OrnamentStrengthPanel.OnAutoAddClicked",
            "click City/OrnamentStrengthAndRefiningPanel/OrnamentStrengthPanel.OnQiangHuaClicked");
        OrnamentsInfo target = Role.Ornaments.Find(o => o.itemId == 1301);
        Assert.True(Run(() => target.lv == 3, 600));
        Settle();
        Assert.Equal(150, target.exp);
        Assert.Single(Role.Ornaments);
        Assert.Equal(5000 - 1050, Role.Gold);
        Assert.Equal("Lv.3", Panel<OrnamentStrengthAndRefiningPanel>("City/OrnamentStrengthAndRefiningPanel").strengthPanel.lblEnhanceLev.text);
        Assert.Single(OrnamentDataCenter.GetShiPingsInBag());
    }

    [Fact]
    public void RefiningTakesTheStepsMaterialsAndSilverAndStopsWhenTheyLack()
    {
        Given(call => { Level(call, 20); Ornaments(call, 1301); Items(call, 55, 2); call.Role.Gold = 1500; });
        Enter("click City/MainCityUIPanel/OnEnterOrnamentBagClick", "wait-panel City/OrnamentBagPanel",
            "click City/OrnamentBagPanel/OrnamentDetailedItemCtrl.OnBtnJingLianClicked", "wait-panel City/OrnamentStrengthAndRefiningPanel",
            "click City/OrnamentStrengthAndRefiningPanel/OnRefineBtnClicked");
        OrnamentsInfo target = Role.Ornaments[0];
        Assert.True(Run(() => OrnamentDataCenter.GetShiPingByKey(target.key).OrnamentBagInfo.refinelv == 1));
        Assert.Equal(0, Role.ItemCount(55));
        Assert.Equal(500, Role.Gold);
        OrnamentCGMessage.CG_Refine_Ornaments(target.key);
        ShowsError(OrnamentArea.RefineMaterialNotEnough);
        Assert.Equal(1, target.refinelv);
        Assert.Equal(500, Role.Gold);
    }

    [Fact]
    public void StrengtheningStopsAtTheLevelTheRoleAllows()
    {
        Given(call => { Ornaments(call, 1101, 1701); call.Role.Gold = 5000; call.Role.Ornaments[0].lv = 3; });
        Enter();
        OrnamentCGMessage.CG_Streng_Ornaments(Role.Ornaments[0].key, new List<long> { Role.Ornaments[1].key });
        ShowsError(OrnamentArea.StrengthMax);
        Assert.Equal(2, Role.Ornaments.Count);
        Assert.Equal(5000, Role.Gold);
    }

    [Fact]
    public void AHeroWearsOneOrnamentOfAKindAndTakesItOff()
    {
        Given(call => Ornaments(call, 1101, 1301, 1701));
        Enter("click City/MainCityUIPanel/OnFormationBtnClicked");
        Assert.True(Shown("City/FormationPanel"));
        FormationPanelHeroAttributeCtrl attributes = Panel<FormationPanel>("City/FormationPanel").heroAttributeCtrl;
        long hero = Role.Lineup[1];
        HeroChooseEquimentPanel Choose()
        {
            attributes.OnEquipSlotClicked(attributes.equipSlotInHero[4]);
            Assert.True(Shown("City/HeroChooseEquimentPanel"));
            return Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel");
        }
        bool Closed() => Run(() => Panel<HeroChooseEquimentPanel>("City/HeroChooseEquimentPanel") == null);

        HeroChooseEquimentPanel chooser = Choose();
        Assert.Equal(2, chooser.gridOrnament.itemInfoCount);
        long first = chooser.ornamentDetailPage.curSlectedOrnamentData.OrnamentBagInfo.key;
        Do("click City/HeroChooseEquimentPanel/HeroChooseEquimentOrnamentPage.OnBtnZhuangBeiClicked");
        Assert.True(Closed());
        Assert.Equal(hero, Role.Ornaments.Find(o => o.key == first).heroKey);

        chooser = Choose();
        Assert.True(chooser.ornamentDetailPage.btnOrnamentXieXia.gameObject.activeSelf);
        chooser.gridOrnament.GetComponentsInChildren<HeroChooseOrnamentItemCtrl>().First(i => i.ornamentData.OrnamentBagInfo.key != first).OnClick();
        long second = chooser.ornamentDetailPage.curSlectedOrnamentData.OrnamentBagInfo.key;
        Assert.NotEqual(first, second);
        Do("click City/HeroChooseEquimentPanel/HeroChooseEquimentOrnamentPage.OnBtnTiHuanClicked");
        Assert.True(Closed());
        Assert.True(Run(() => OrnamentDataCenter.GetShiPingByKey(second).OrnamentBagInfo.heroKey == hero));
        Assert.Equal(0, OrnamentDataCenter.GetShiPingByKey(first).OrnamentBagInfo.heroKey);
        Assert.Equal(0, Role.Ornaments.Find(o => o.key == first).heroKey);

        OrnamentCGMessage.CG_Dress_Ornaments(hero, Role.Ornaments.Find(o => o.itemId == 1701).key);
        ShowsError(OrnamentArea.CanNotWear);
        Do("click Global/UILogPanel/Sure");

        Choose();
        Do("click City/HeroChooseEquimentPanel/HeroChooseEquimentOrnamentPage.OnBtnXieXiaClicked");
        Assert.True(Closed());
        Assert.True(Run(() => OrnamentDataCenter.GetShiPingByKey(second).OrnamentBagInfo.heroKey == 0));
        Assert.All(Role.Ornaments, o => Assert.Equal(0, o.heroKey));
    }
}

public class ShopTests : JobsBSession
{
    void TapBuilding(EmBuildingName name, int function)
    {
        IrregularObject building = new GameObject(name.ToString()).AddComponent<IrregularObject>();
        building.buldingName = name;
        building.functionID = function;
        building.OnPressEvent(true);
        building.OnClick();
    }

    [Fact]
    public void J21_TwoPillsAreBoughtInTheGoldShop()
    {
        Given(call => call.Role.Diamond = 500);
        Enter("click City/MainCityUIPanel/OnStoreBtnClicked", "wait-panel City/TotalShop", "click City/TotalShop/UIShopItemDetail.OnButtonClick",
            "wait-panel City/ShopMulBuy", "click City/ShopMulBuy/OnAddClick", "click City/ShopMulBuy/OnConfirmClick");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(5) == 2));
        Assert.Equal(500 - 50 - 75, Role.Diamond);
        Assert.Equal(375, RoleDataCenter.roleInfoData.roleResBean.diamond);
        Assert.Equal(0, ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, 5).num);
    }

    [Fact]
    public void TheMysteryShopSellsEachGoodOnce()
    {
        Given(call => { Level(call, 20); call.Role.Herosoul = 1000; });
        Enter();
        TapBuilding(EmBuildingName.CityMysteriousShop, 27);
        Assert.True(Run(() => Panel<CombineShopPanel>("City/CombineShopPanel")?.mysteryShopPanel.itemGridList[0].shopData?.info != null));
        UIMysteryShopItem item = Panel<CombineShopPanel>("City/CombineShopPanel").mysteryShopPanel.itemGridList[0];
        int soul = Role.Herosoul;
        item.OnButtonClick();
        Assert.True(Run(() => item.shopData.info.isBuy == 1 && item.soldOutTip.activeSelf));
        Assert.Equal(soul - item.shopData.tmpl.price, Role.Herosoul);
        item.OnButtonClick();
        ShowsError(MysteryShopArea.AlreadyBought);
        Assert.Equal(soul - item.shopData.tmpl.price, Role.Herosoul);
    }

    [Fact]
    public void TheMysteryShopRefreshesFreeThenForTheTokenThenForDiamondsUpToTheDailyCount()
    {
        Given(call => { Level(call, 20); Items(call, 52, 1); call.Role.Diamond = 100; });
        Enter();
        TapBuilding(EmBuildingName.CityMysteriousShop, 27);
        UIMysteryShopPanel shop = null;
        Assert.True(Run(() => (shop = Panel<CombineShopPanel>("City/CombineShopPanel")?.mysteryShopPanel) != null && shop.itemGrid.activeSelf
            && shop.refreshBtn.activeSelf && !shop.refreshOrderBtn.activeSelf));
        shop.OnRefreshBtnClick();
        Assert.True(Run(() => shop.refreshOrderBtn.activeSelf && !shop.refreshBtn.activeSelf));
        shop.OnRefreshBtnClick();
        Assert.True(Run(() => shop.refreshGoldBtn.activeSelf && !shop.refreshOrderBtn.activeSelf));
        Assert.Equal(0, Role.ItemCount(52));
        shop.OnRefreshBtnClick();
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 80));
        Settle();
        Assert.Equal(2, Role.MysteryPaidRefreshes);
        Assert.Equal(0, Role.MysteryFreeRefreshes);
        MysteryShopCGMessage.CG_Refresh_MysteryShop();
        ShowsError(MysteryShopArea.NoRefreshLeft);
        Assert.Equal(80, Role.Diamond);
    }

    [Fact]
    public void ASpecialPriceGoodSellsOnceToARoleAndAnotherBuyShowsTheShopAgain()
    {
        Given(call => call.Role.Diamond = 200);
        Enter("click City/MainCityUIPanel/OnStoreBtnClicked", "wait-panel City/TotalShop");
        Run(() => Panel<UITotalShop>("City/TotalShop") != null);
        Panel<UITotalShop>("City/TotalShop").tabctrl.SelectTab(1);
        Assert.True(Run(() => Panel<UITotalShop>("City/TotalShop").GetComponentInChildren<UIPriceShopItem>()?.shopData?.shopId == 701));
        UIPriceShopItem item = Panel<UITotalShop>("City/TotalShop").GetComponentInChildren<UIPriceShopItem>();
        item.OnButtonClick();
        Assert.True(Run(() => item.btnBougth.activeSelf));
        Assert.Equal("99/100", item.leftNum.text);
        Assert.Equal(140, Role.Diamond);
        Assert.Equal(5, Role.ItemCount(55));
        SpecialPriceShopInfo shown = item.shopData;
        item.OnButtonClick();
        ShowsError(MysteryShopArea.AlreadyBought);
        Assert.Equal(140, Role.Diamond);
        Assert.True(Run(() => item.shopData != shown && item.shopData.isBuy == 1), "the shop was not shown again");
    }

    [Fact]
    public void AGoodTheRoleCannotPayForIsRefused()
    {
        Given(call => call.Role.Diamond = 10);
        Enter();
        MallCGMessage.CG_Buy_Mall(3, 3003, 1);
        ShowsError(MallArea.CoinNotEnough);
        Assert.Equal(10, Role.Diamond);
        Assert.Equal(0, Role.ItemCount(51));
    }
}

public class MailTests : JobsBSession
{
    [Fact]
    public void J22_TheWelcomeMailIsReadItsGiftTakenAndTheMailDeleted()
    {
        Enter("click City/MainCityUIPanel/OnMailBtnClick", "wait-panel City/MailPanel");
        Assert.True(Run(() => Role.Mails?.Count > 0 && Role.Mails[0].status == 2), "the mail was not read");
        Assert.True(Run(() => Panel<UIMailPanel>("City/MailPanel").mailNum.text == "0/1"));
        Do("click City/MailPanel/UIMailContent.OnAnnexClick");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 300));
        Assert.True(Shown("Global/CommonRewardPanel"));
        Assert.Equal(20000, Role.Gold);
        Assert.Equal(2, BagDataCenter.GetItemNumByID(5));
        Panel<UIMailPanel>("City/MailPanel").OnDeleteAllClick();
        Do("click Global/UILogPanel/Sure");
        Assert.True(Run(() => MailDataCenter.mailList.Count == 0));
        Assert.Empty(Role.Mails);
    }

    [Fact]
    public void AnAttachmentIsTakenOnceAndDeletingKeepsTheMailsNotDoneWith()
    {
        Enter("click City/MainCityUIPanel/OnMailBtnClick", "wait-panel City/MailPanel");
        Assert.True(Run(() => Role.Mails?.Count > 0 && Role.Mails[0].status == 2));
        Do("click City/MailPanel/UIMailContent.OnAnnexClick");
        Assert.True(Run(() => Role.Diamond == 300));
        EmailCGMessage.CG_Receive_Annex(Role.Mails[0].key);
        ShowsError(EmailArea.AnnexTaken);
        Assert.Equal(300, Role.Diamond);
        Email gift = new Email { title = "Mail_Welcome_Title", content = "Mail_Welcome_Content", contentParamList = { "Tester" } };
        gift.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = 100 });
        EmailArea.Send(Role, gift);
        MailDataCenter.CheckMailList(true);
        Assert.True(Run(() => MailDataCenter.mailList.Count == 2));
        EmailCGMessage.CG_Delete_Email();
        Assert.True(Run(() => MailDataCenter.mailList.Count == 1));
        Assert.Same(gift, Role.Mails.Single());
    }

    [Fact]
    public void ABattleReportMailStartsItsReplay()
    {
        string attacker = null;
        Given(call =>
        {
            Rivals world = Rivals.Of(call.Server);
            RoleState rival = world.Make(5, 2);
            attacker = rival.Name;
            world.Fight(rival, world.Make(5, 2), out _, out long report);
            EmailArea.Send(call.Role, new Email { title = "Mail_Welcome_Title", content = "Mail_Welcome_Content", contentParamList = { "Tester" }, battleinfoid = report });
        });
        Enter("click City/MainCityUIPanel/OnMailBtnClick", "wait-panel City/MailPanel");
        Assert.True(Run(() => Role.Mails?.Count > 0 && Role.Mails[0].status == 2));
        Assert.True(Panel<UIMailPanel>("City/MailPanel").contentViewNoReword.viewPvp.activeSelf);
        Do("click City/MailPanel/UIMailContent.OnViewPvpClick");
        Assert.True(Run(() => PvpDataCenter.pvpBattleResult != null), "the replay did not start");
        Assert.Equal(attacker, PvpDataCenter.leftInfo.name);
        Assert.NotEmpty(PvpDataCenter.pvpBattleList);
    }
}

public class TreasureTests : JobsBSession
{
    [Fact]
    public void J32_AFreeDrawGivesAGoodAndLuck()
    {
        Given(call => Level(call, 20));
        Enter("click City/MainCityUIPanel/OnTreasureBtnClicked", "wait-panel City/TreasureUIPanel", "wait 2", "input City/TreasureUIPanel/animatorToggle true",
            "click City/TreasureUIPanel/TreasureItemCtrl.TreasureOneTimes", "wait-panel City/TreasureRewardPanel");
        Assert.True(Shown("City/TreasureRewardPanel"));
        Settle();
        Assert.Equal(4, Role.Lotteries[1].leftTimes);
        Assert.Equal(1, Role.Luck);
        Assert.Equal(1, TreasureDataCenter.totalLuckValue);
        LotteryInfo shown = TreasureDataCenter.GetLotteryInfo(1);
        Assert.Equal(4, shown.leftTimes);
        Assert.True(shown.freeCdTime > 0);
    }

    [Fact]
    public void TenDrawsForDiamondsFillTheLuckAndGiveTheLuckyProp()
    {
        Given(call => { Level(call, 20); call.Role.Diamond = 1200; });
        Enter("click City/MainCityUIPanel/OnTreasureBtnClicked", "wait-panel City/TreasureUIPanel", "wait 2", "input City/TreasureUIPanel/animatorToggle true");
        Assert.True(Run(() => Panel<TreasureUIpanel>("City/TreasureUIPanel")?.treasureItemCollection[2].treasureItemData != null && TreasureUIpanel.Instance != null));
        Panel<TreasureUIpanel>("City/TreasureUIPanel").treasureItemCollection[2].TreasureTenTimes();
        Assert.True(Run(() => TreasureDataCenter.receiveLuckyItemList.Contains(1)), "no lucky prop");
        Assert.Equal(120, Role.Diamond);
        Assert.Equal(0, Role.Luck);
        Assert.NotEqual(1, Role.LuckyPropsId);
        Assert.True(Run(() => Panel<TreasureRewardPanel>("City/TreasureRewardPanel") != null));
        LotteryCGMessage.CG_Lottery(3, 10);
        ShowsError(LotteryArea.DrawCostNotMet);
        Assert.Equal(120, Role.Diamond);
    }

    [Fact]
    public void TheLuckyPropIsRedrawnUpToTheVipLevelsTimes()
    {
        Given(call => Level(call, 20));
        Enter("click City/MainCityUIPanel/OnTreasureBtnClicked", "wait-panel City/TreasureUIPanel");
        Run(() => TreasureDataCenter.GetTreasureServerData() != null);
        for (int i = 1; i <= 5; i++)
        {
            Do("click City/TreasureUIPanel/OnClickRefreshLuckyItem");
            Assert.True(Run(() => TreasureDataCenter.GetTreasureServerData().luckypropcount == i));
        }
        Assert.Equal(Role.LuckyPropsId, TreasureDataCenter.GetTreasureServerData().luckypropsid);
        Assert.False(Panel<TreasureUIpanel>("City/TreasureUIPanel").refreshBtn.isEnabled);
        LotteryCGMessage.CG_Ref_Prop();
        ShowsError(LotteryArea.NoPropRefreshLeft);
        Assert.Equal(5, Role.LuckyPropRefreshes);
    }
}
