using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// Jobs J23-J26, J31, J42, J43 from the main city: main and daily tasks, sign-in, recharge and its gifts, the god of
// wealth, the operation activities and the cash red packets; then the rules and refusals they rest on.
public class JobsDTests : GameSession
{
    RoleState Role => server.FindUser(1).Role;

    // A new program: the data callbacks of the last test's panels, which its scene's end left registered, go (as a logout
    // clears them).
    public JobsDTests() => DynamicDataCenter.RemoveAllData();

    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    // What the new role has when it enters the city (and the functions its level opens), given while it loads.
    void Given(Action<RoleState> give) => server.Loading.Insert(0, call =>
    {
        List<int> before = call.Role.OpenFunctions();
        give(call.Role);
        call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
        call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = call.Role.ResBean() }.Write);
        call.Role.SendOpened(call, before);
    });

    static void Click(UIButton button) => EventDelegate.Execute(button.onClick);

    // The notice the client shows for an error code of ErrorTemplateVO.
    bool Refused(int code)
    {
        string display = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        return Run(() => Panel<UILogPanel>("Global/UILogPanel") is UILogPanel log && log.GetComponentsInChildren<UILabel>().Any(l => l.text == display), 300);
    }

    // A recharge of the pack from the recharge panel, through the Juhe SDK channel: the order comes from the login server,
    // then the SDK reports the payment done (the test marks it paid on the payment platform's side) or cancelled.
    long Buy(int chargeId, bool paid)
    {
        Main.platformType = PlatformType.PTT_JUHESDK;
        try
        {
            Do("click City/MainCityUIPanel/OnRechargeBtnClicked");
            Assert.True(Open<UIRechargePanel>("City/RechargePanel"));
            Settle();
            RechargeItemCtrl item = Panel<UIRechargePanel>("City/RechargePanel").rechargeTab.gridCharge.itemObjList
                .Select(o => o.GetComponent<RechargeItemCtrl>()).First(i => i.rechargeItemData.chargeTempVO.ID == chargeId);
            item.OnBtnRechargeOrGetAwardClick(item);
            Assert.True(Run(() => Role.Orders.Count > 0 && RechargeManager.GetInstance().orderNumLst != null, 300));
            long order = Role.Orders.Keys.Max();
            Settle();
            if (paid) Role.Orders[order].Paid = true;
            Main.GetInstance().GetComponent<JuheCallbackMessage>().OnJuheGameSdkCallback("{\"callbackType\":\"Pay\",\"code\":0,\"data\":\"" + (paid ? "00" : "cancelled") + "\"}");
            Assert.True(Run(() => !paid || Role.Orders[order].Credited, 300));
            Settle();
            return order;
        }
        finally
        {
            Main.platformType = 0;
        }
    }

    [Fact]
    public void J23_AFinishedMainTaskIsDeliveredForItsRewardsAndTheNextTaskFollows()
    {
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnTaskBtnClicked");
        Assert.True(Open<UITaskPanel>("City/TaskPanel"));
        Settle();
        UITaskPanel panel = Panel<UITaskPanel>("City/TaskPanel");
        List<UITaskListItemCtrl> items = panel.itemList.itemObjList.Select(o => o.GetComponent<UITaskListItemCtrl>()).ToList();
        Assert.Equal(new[] { "主公等级达到1级", "主公等级达到10级" }, items.Select(i => i.taskNameLabel.text));
        Assert.True(items[0].commitBtn.gameObject.activeSelf);
        Assert.Equal("10级开启", items[1].taskConditionLabel.text);

        int diamonds = Role.Diamond;
        Click(items[0].commitBtn);
        Assert.True(Run(() => TaskDataCenter.GetAllTasks().ContainsKey(1002), 300));
        Settle();
        Assert.Equal(diamonds + 100, Role.Diamond);
        Assert.Equal(Role.Diamond, RoleDataCenter.roleInfoData.roleResBean.diamond);
        UITaskListItemCtrl next = panel.itemList.itemObjList[0].GetComponent<UITaskListItemCtrl>();
        Assert.Equal("主公等级达到5级", next.taskNameLabel.text);
        Assert.Equal("[ff0000]1/5", next.taskProgressLabel.text);
        Assert.True(next.goBtn.gameObject.activeSelf);
    }

    [Fact]
    public void J24_ADailyTasksRewardAddsItsPointsAndThePointsOpenAChest()
    {
        Given(role => role.Lv = 6);
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnDailyTaskClick");
        Assert.True(Open<UIDailyTaskPanel>("City/DailyTaskPanel"));
        Settle();
        UIDailyTaskPanel panel = Panel<UIDailyTaskPanel>("City/DailyTaskPanel");
        UIDailyTaskItem login = panel.superGrid.itemObjList[0].GetComponent<UIDailyTaskItem>();
        Assert.Equal("每日登录游戏", login.descLabel.text);
        Assert.True(login.deliverBtn.activeSelf);
        Assert.False(panel.taskBoxList[0].canOpenObj.activeSelf);

        long gold = Role.Gold;
        login.OnRewardClick();
        Assert.True(Run(() => DailyTaskDatacenter.integral == 20, 300));
        Settle();
        Assert.Equal(gold + 1000, Role.Gold);
        Assert.Equal(5 * 6, Role.Exp);
        Assert.True(panel.superGrid.itemObjList.Last().GetComponent<UIDailyTaskItem>().gainedBtn.activeSelf);
        Assert.Equal("20", panel.integralLabel.text);
        Assert.True(panel.taskBoxList[0].canOpenObj.activeSelf);

        panel.taskBoxList[0].SendMessage("OnClick");
        Assert.True(Open<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel"));
        Panel<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel").OnBtnGetAwardClick();
        Assert.True(Run(() => panel.taskBoxList[0].openedObj.activeSelf, 300));
        Assert.Equal(gold + 3000, Role.Gold);
        Assert.Equal(new[] { 1 }, Role.DailyChests);
    }

    [Fact]
    public void J25_SigningInMarksTodayOnTheCalendarAndGivesItsSilver()
    {
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnSignInClicked");
        Assert.True(Open<SignInPanel>("City/SignInPanel"));
        Settle();
        SignInPanel panel = Panel<SignInPanel>("City/SignInPanel");
        Assert.Equal("七日签到 0/7", panel.lblSignInInfo.text);
        Assert.True(panel.btnSignIn.isEnabled);

        long gold = Role.Gold;
        Do("click City/SignInPanel/OnSignInBtnClicked");
        Assert.True(Run(() => SignInLogic.IsTodaySignIned(), 300));
        Settle();
        Assert.Equal("七日签到 1/7", panel.lblSignInInfo.text);
        Assert.False(panel.btnSignIn.isEnabled);
        Assert.Equal(gold + SignInArea.SilverPerDay, Role.Gold);
        Assert.Equal(1, DailyTaskDatacenter.GetDailyTaskList().Find(d => d.tmpl.id == TaskArea.DailySignIn).taskDailyData.count);
    }

    [Fact]
    public void J26_APaidRechargeCreditsDiamondsVipAndTheFirstRechargeGift()
    {
        Assert.True(ReachCity());
        long order = Buy(2, true);
        Assert.Equal(600, Role.Diamond);
        Assert.Equal(600, RoleDataCenter.roleInfoData.roleResBean.diamond);
        Assert.Equal(2, RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
        Assert.Equal(300, RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral);
        Assert.Equal(2, ChargeDataCenter.GetFirstChargeStatus());
        Assert.Empty(RechargeManager.GetInstance().orderNumLst);
        RechargeItemCtrl pack = Panel<UIRechargePanel>("City/RechargePanel").rechargeTab.gridCharge.itemObjList
            .Select(o => o.GetComponent<RechargeItemCtrl>()).First(i => i.rechargeItemData.chargeTempVO.ID == 2);
        Assert.Equal("额外赠送[5eff19] 30 [-]钻石", pack.lblDes.text);

        Do("click City/RechargePanel/CloseClick", "click City/MainCityUIPanel/OnFirstRechargeBtnClicked");
        Assert.True(Open<UIFirstRechargePanel>("City/FirstChargePanel"));
        UIFirstRechargePanel first = Panel<UIFirstRechargePanel>("City/FirstChargePanel");
        Assert.True(first.btnGetGiftBag.gameObject.activeSelf);
        first.OnGetGiftBagClick();
        Assert.True(Run(() => ChargeDataCenter.GetFirstChargeStatus() == 3, 300));
        Assert.Equal(700, Role.Diamond);
        Assert.False(first.btnGetGiftBag.gameObject.activeSelf);
    }

    [Fact]
    public void J31_ABetTakesItsCostAndWinsDiamondsThatTheListShows()
    {
        Given(role => { role.Lv = 20; role.Diamond = 100; });
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnBettingBtnClicked");
        Assert.True(Open<BettingPanel>("City/BettingPanel"));
        Settle();
        BettingPanel panel = Panel<BettingPanel>("City/BettingPanel");
        Assert.Equal("20", panel.labelCost.text);
        Assert.Equal("1", panel.labelRemainTimes.text);

        Do("click City/BettingPanel/OnPlayBtnClicked");
        Assert.True(Run(() => panel.rewardDialog.activeSelf, 1000));
        int won = Role.MammonWon;
        Assert.InRange(won, 20, 200);
        Assert.Equal(won.ToString(), panel.labelReward.text);
        Assert.Equal(100 - 20 + won, Role.Diamond);
        Assert.Equal(Role.Diamond, RoleDataCenter.roleInfoData.roleResBean.diamond);
        Do("click City/BettingPanel/OnRewardDialogClicked");
        Assert.True(Run(() => panel.listGrid.itemObjList.Count == 1, 300));
        Assert.Equal("Tester砸中了" + won + "钻石", panel.listGrid.itemObjList[0].GetComponent<BettingItemCtrl>().labelReward.text);
        Assert.Equal(0, BettingLogic.bettingData.surpluscount);
    }

    [Fact]
    public void J42_TheActivityCentreListsTheActivitiesAndAnExchangeTradesItsCost()
    {
        Given(role => role.Gold = 12000);
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnOperationActivityBtnClick");
        Assert.True(Open<UIOperationActivityPanel>("City/OperationActivity"));
        UIOperationActivityPanel panel = Panel<UIOperationActivityPanel>("City/OperationActivity");
        Assert.True(Run(() => panel.exchangePage.gameObject.activeSelf, 300));
        Assert.Equal("限时兑换\n财神到\n充值返利", panel.lblActivityList.text.Replace("\r", ""));
        Assert.Equal(2, panel.exchangePage.conditionGrid.itemInfoCount);

        OperationActiviyData exchange = OperationActivityDataCenter.GetAllOperationActiveityList().Find(a => a.activityListData.activityId == ActivityArea.ExchangeId);
        UIPanelManagerLocal.instance.OpenPanel("City/OperationActiviyMulBuy", exchange.activityListData, exchange.activityExchangeDetail.exchangeActivityItemList[0]);
        Assert.True(Open<UIOperationActivityMulExchange>("City/OperationActiviyMulBuy"));
        Do("click City/OperationActiviyMulBuy/OnAddClick", "click City/OperationActiviyMulBuy/OnConfirmClick");
        Assert.True(Run(() => Role.Diamond == 20, 300));
        Settle();
        Assert.Equal(2000, Role.Gold);
        Assert.Equal(2, exchange.activityExchangeDetail.exchangeActivityItemList.Find(e => e.itemId == 1).getExchangeTimes);

        Do("click City/OperationActivity/OnNextActivityClicked");
        Assert.True(Run(() => panel.jumpPage.gameObject.activeSelf, 300));
        Assert.Equal("财神到", panel.jumpPage.lblName.text);
        Assert.False(panel.exchangePage.gameObject.activeSelf);
    }

    [Fact]
    public void J43_TheLevelRedPacketGivesACashCodeAndARechargesRedPacketIsGrabbed()
    {
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnLvRedPacketClicked");
        Assert.True(Open<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_spokesperson"));
        UIRedPacketOpenCashPanel cash = Panel<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_spokesperson");
        Assert.True(Run(() => Role.FeeCode.Length > 0 && cash.cashCDKey.text == Role.FeeCode, 300));
        Assert.Equal((ChargefeeArea.Codes - 1).ToString(), cash.levelRedPacketCount.text);
        Do("click City/UIRedPacketOpenPanel_spokesperson/CloseClick");

        Buy(1, true);
        WorldOut packet = BroadcastState.Chat.Last(w => w.giftKey != 0 && w.uid == Role.Key);
        SystemDataCenter.curPickingRedInfo = packet;
        ChargefeeCGMessage.CG_Show_ChargeFee(packet.giftKey);
        Assert.True(Open<UIRedPacketOpenPanel>("City/UIRedPacketOpenPanel"));
        Assert.True(Panel<UIRedPacketOpenPanel>("City/UIRedPacketOpenPanel").objCanPick.activeSelf);
        int diamonds = Role.Diamond;
        Do("click City/UIRedPacketOpenPanel/OnOpenRedPacketClicked");
        Assert.True(Open<UIRedPacketResultPanel>("City/UIRedPacketResultPanel"));
        UIRedPacketResultPanel result = Panel<UIRedPacketResultPanel>("City/UIRedPacketResultPanel");
        ChargeFeeRewardBean mine = result.redPacketData.chargeFeeRewardList.Single();
        Assert.Equal(diamonds + mine.itemNum, Role.Diamond);
        Assert.Equal(mine.itemNum.ToString(), result.lblResourceNum.text);
        Assert.Equal("共5个红包，已被抢1个", result.lblResourceDes.text);
    }

    [Fact]
    public void Tasks_ATaskNotFinishedIsNotDeliveredAndDailyRewardsAndChestsAreTakenOnceWhenReached()
    {
        Assert.True(ReachCity());
        TaskCGMessage.CG_Task_CommitTask(1003);
        Assert.True(Refused(TaskArea.TaskNotFinished));
        Assert.DoesNotContain(1003, Role.TasksDone);

        TaskCGMessage.CG_TaskDaily_Reward(TaskArea.DailyBetting);
        Assert.True(Refused(TaskArea.DailyNotFinished));
        TaskCGMessage.CG_TaskDaily_IntegrationReward(1);
        Assert.True(Refused(TaskArea.ChestNotReached));
        TaskCGMessage.CG_TaskDaily_Reward(TaskArea.DailyLogin);
        Assert.True(Run(() => DailyTaskDatacenter.integral == 20, 300));
        long gold = Role.Gold;
        TaskCGMessage.CG_TaskDaily_Reward(TaskArea.DailyLogin);
        Assert.True(Refused(TaskArea.DailyTaken));
        Assert.Equal(20, Role.DailyPoints);
        Assert.Equal(gold, Role.Gold);
    }

    [Fact]
    public void SignIn_ASecondSignInADayIsRefusedAndTheEighthDayStartsTheCalendarAgain()
    {
        Given(role => { role.SignedDays = 7; role.LastSignDay = RoleState.Today.AddDays(-1); });
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnSignInClicked");
        Assert.True(Open<SignInPanel>("City/SignInPanel"));
        Assert.True(Run(() => Panel<SignInPanel>("City/SignInPanel").lblSignInInfo.text == "七日签到 0/7", 300));
        Do("click City/SignInPanel/OnSignInBtnClicked");
        Assert.True(Run(() => SignInLogic.IsTodaySignIned(), 300));
        Assert.Equal(1, SignInLogic.signInDataList[0].progress);

        long gold = Role.Gold;
        Assert.Equal(SignInArea.SilverPerDay, gold);
        SignInCGMessage.CG_SignIn((int)EmSignInType.sevenDays);
        Assert.True(Refused(SignInArea.AlreadySigned));
        Assert.Equal(8, Role.SignedDays);
        Assert.Equal(gold, Role.Gold);
    }

    [Fact]
    public void Charge_AnUnpaidPurchaseChangesNothingAndTheFirstRechargeGiftWaitsForAPayment()
    {
        Assert.True(ReachCity());
        long order = Buy(2, false);
        Settle(60);
        Assert.False(Role.Orders[order].Credited);
        Assert.Equal(0, Role.Diamond);
        Assert.Equal(0, RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
        Assert.Equal(1, ChargeDataCenter.GetFirstChargeStatus());

        ChargeCGMessage.CG_Charge_First_Draw();
        Assert.True(Refused(ChargeArea.FirstChargeCannotDraw));
        Assert.Equal(1, Role.FirstCharge);
    }

    [Fact]
    public void Charge_APackBoughtAgainGivesItsLaterBonusAndAMonthCardPaysOnceADay()
    {
        Assert.True(ReachCity());
        Buy(1, true);
        Assert.Equal(60 + 60, Role.Diamond);
        Do("click City/RechargePanel/CloseClick");
        Buy(1, true);
        Assert.Equal(120 + 60 + 6, Role.Diamond);
        Do("click City/RechargePanel/CloseClick");
        Buy(11, true);
        Assert.Equal(186 + 250, Role.Diamond);

        Do("click City/RechargePanel/CloseClick", "click City/MainCityUIPanel/OnMonthCardClick");
        Assert.True(Open<UIMonthCardPanel>("City/MonthCardPanel"));
        UIMonthCardPanel cards = Panel<UIMonthCardPanel>("City/MonthCardPanel");
        Assert.True(cards.monthcardCtrl25.btnGetReward.gameObject.activeSelf);
        Assert.Equal("剩余30天", cards.monthcardCtrl25.lblRemainDays.text);
        cards.monthcardCtrl25.OnBtnGetRewardClick();
        Assert.True(Run(() => cards.monthcardCtrl25.objAlreadyGetRewardNotice.activeSelf, 300));
        Assert.Equal(436 + 100, Role.Diamond);
        MonthCardCGMessage.CG_Get_MonthCard(11);
        Assert.True(Refused(MonthCardArea.CannotGet));
        Assert.Equal(536, Role.Diamond);
    }

    [Fact]
    public void Charge_TheVipDailyGiftIsTakenOnceADay()
    {
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnVipBtnClicked");
        Assert.True(Open<UIRechargePanel>("City/RechargePanel"));
        Settle();
        UIRechargePanel panel = Panel<UIRechargePanel>("City/RechargePanel");
        panel.tabCtrl.SelectTab(2);
        Assert.True(panel.vipGifTab.getBtn.isEnabled);
        panel.vipGifTab.OnGetBtnClicked();
        Assert.True(Run(() => ChargeDataCenter.hasGetDailyVipGifBag, 300));
        Assert.False(panel.vipGifTab.getBtn.isEnabled);
        Assert.Equal(1000, Role.Gold);
        Assert.Equal(10, Role.Diamond);
        VipCGMessage.CG_Draw_VipDailyGift();
        Assert.True(Refused(VipArea.GiftTaken));
        Assert.Equal(1000, Role.Gold);
    }

    [Fact]
    public void Charge_TheGrowthFundNeedsItsVipLevelAndItsTiersTheirLevels()
    {
        Given(role => role.Diamond = 2000);
        Assert.True(ReachCity());
        LevelupfundCGMessage.CG_Active_LevelUpFund();
        Assert.True(Refused(LevelupfundArea.VipTooLow));
        Do("click Global/UILogPanel/CloseClick");
        Buy(3, true);
        Do("click City/RechargePanel/CloseClick", "click City/MainCityUIPanel/OnGrowthFundBtnClicked");
        Assert.True(Open<UIGrowthFundPanel>("City/GrowthFundPanel"));
        Settle();
        UIGrowthFundPanel panel = Panel<UIGrowthFundPanel>("City/GrowthFundPanel");
        Assert.True(panel.activeBtn.gameObject.activeSelf);
        int diamonds = Role.Diamond;
        panel.OnActiveBtnClick();
        Assert.True(Open<GrowthFundResultPanel>("City/GrowthFundResultPanel"));
        Assert.Equal(diamonds - 1000, Role.Diamond);
        Assert.True(panel.activeLabel.gameObject.activeSelf);
        Assert.Equal("已有1人购买", panel.buyPersonCount.text);

        UIGrowthFundItemDetail tier = panel.grid.itemObjList[0].GetComponent<UIGrowthFundItemDetail>();
        Assert.True(tier.unreachObj.activeSelf);
        tier.OnRewardBtnClick();
        Assert.True(Refused(LevelupfundArea.LevelTooLow));
        Assert.Empty(Role.FundTaken);
    }

    [Fact]
    public void Mammon_ABetBeyondTheVipLevelsBetsIsRefused()
    {
        Given(role => { role.Diamond = 100; role.MammonBets = 1; });
        Assert.True(ReachCity());
        BettingLogic.ChangeRoleDiamond(-20);
        MammonCGMessage.CG_Mammon_Betting();
        Assert.True(Refused(MammonArea.NoBetsLeft));
        Assert.Equal(100, Role.Diamond);
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 100, 100));
    }

    [Fact]
    public void Activity_AnExchangeBeyondItsTimesOrItsCostIsRefused()
    {
        Given(role => role.Gold = 4000);
        Assert.True(ReachCity());
        ActivityCGMessage.CG_Get_ActivityReward(ActivityArea.ExchangeId, 1, 6);
        Assert.True(Refused(ActivityArea.NoTimesLeft));
        Do("click Global/UILogPanel/CloseClick");
        ActivityCGMessage.CG_Get_ActivityReward(ActivityArea.ExchangeId, 1, 1);
        Assert.True(Refused(ActivityArea.CostNotEnough));
        Assert.Equal(4000, Role.Gold);
        Assert.Equal(0, Role.Diamond);
    }

    [Fact]
    public void Chargefee_APacketIsGrabbedOnceAndOnlyAGrabberThanks()
    {
        Assert.True(ReachCity());
        Buy(1, true);
        long key = BroadcastState.Chat.Last(w => w.uid == Role.Key && w.giftKey != 0).giftKey;
        SystemDataCenter.curPickingRedInfo = BroadcastState.Chat.Last(w => w.giftKey == key);
        ChargefeeCGMessage.CG_Click_Best_ChargeFee(key, "谢谢");
        Assert.True(Refused(ChargefeeArea.NotRobbed));
        Do("click Global/UILogPanel/CloseClick");
        ChargefeeCGMessage.CG_Rob_ChargeFee(key, 1);
        Assert.True(Open<UIRedPacketResultPanel>("City/UIRedPacketResultPanel"));
        int diamonds = Role.Diamond;
        ChargefeeCGMessage.CG_Rob_ChargeFee(key, 1);
        Assert.True(Refused(ChargefeeArea.AlreadyRobbed));
        Assert.Equal(diamonds, Role.Diamond);
        ChargefeeCGMessage.CG_Click_Best_ChargeFee(key, "谢谢");
        Assert.True(Run(() => BroadcastState.Chat.Last().content == "谢谢", 300));
    }

    [Fact]
    public void Activity_TheRechargeBackPacketShowsItsShareOfWhatTheRoleChargedToday()
    {
        Assert.True(ReachCity());
        Buy(1, true);
        Do("click City/RechargePanel/CloseClick", "click City/MainCityUIPanel/OnSendPacketClicked");
        Assert.True(Open<UIRedPacket_backmoney>("City/UIRedPacket_backmoney"));
        UIRedPacket_backmoney packet = Panel<UIRedPacket_backmoney>("City/UIRedPacket_backmoney");
        Assert.True(Run(() => packet.rewardLabel.text == "12", 300));
        Assert.Equal("12", packet.AlldayList[0].rewardNum.text);
        Assert.Equal("第一天", packet.currentdayLabel.text);
        Assert.Equal(ActivityArea.Days, packet.AlldayList.Count(d => d.gameObject.activeSelf));
    }
}
