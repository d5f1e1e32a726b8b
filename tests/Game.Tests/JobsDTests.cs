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

    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    // What the new role has when it enters the city, given while it loads.
    void Given(Action<RoleState> give) => server.Loading.Insert(0, call =>
    {
        give(call.Role);
        call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
        call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = call.Role.ResBean() }.Write);
    });

    static void Click(UIButton button) => EventDelegate.Execute(button.onClick);

    // The notice the client shows for an error code of ErrorTemplateVO.
    bool Refused(int code)
    {
        string display = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        return Run(() => Panel<UILogPanel>("Global/UILogPanel") is UILogPanel log && log.GetComponentsInChildren<UILabel>().Any(l => l.text == display), 300);
    }

    // A recharge of the pack from the recharge panel, through the Juhe SDK channel: the order comes from the login server;
    // the payment, unless the test marks it paid, never arrives.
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
            if (paid)
            {
                Role.Orders[order].Paid = true;
                Main.GetInstance().GetComponent<JuheCallbackMessage>().OnJuheGameSdkCallback("{\"callbackType\":\"Pay\",\"code\":0,\"data\":\"00\"}");
                Assert.True(Run(() => Role.Orders[order].Credited, 300));
                Settle();
            }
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
        Given(role => role.Diamond = 100);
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
        Settle();
        UIOperationActivityPanel panel = Panel<UIOperationActivityPanel>("City/OperationActivity");
        Assert.Equal("限时兑换\n财神到\n充值返利", panel.lblActivityList.text.Replace("\r", ""));
        Assert.True(panel.exchangePage.gameObject.activeSelf);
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
        panel.jumpPage.OnJumpClick();
        Assert.True(Open<BettingPanel>("City/BettingPanel"));
    }

    [Fact]
    public void J43_TheLevelRedPacketGivesACashCodeAndARechargesRedPacketIsGrabbed()
    {
        Assert.True(ReachCity());
        Do("click City/MainCityUIPanel/OnLvRedPacketClicked");
        Assert.True(Open<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_spokesperson"));
        Assert.True(Run(() => Role.FeeCode.Length > 0, 300));
        Settle();
        UIRedPacketOpenCashPanel cash = Panel<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_spokesperson");
        Assert.Equal(Role.FeeCode, cash.cashCDKey.text);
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
}
