/*
 * Each test plays one job of the game client against the server that GameSession hosts: it reaches
 * the main city, taps through panels by their scene paths, and waits with Run until both the
 * client's data centres and the server's role show the result. Refusals are checked by sending a
 * client message directly, bypassing the buttons that would hide the case. The notice text for the
 * expected error code is then looked up. The role, the client's static data centres and the open
 * panels are shared by every step of a test. So each helper waits for its panel or state before
 * the next tap, and the constructor clears data callbacks left over from an earlier test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using UnityEngine;
using Xunit;

// Jobs J17 (free stamina), J23-J26, J31, J42-J44 (invitations and shares) played by taps from the main city: main and
// daily tasks, sign-in, recharge and its gifts, the god of wealth, the activity centre and hub, the cash red packets and
// star gift bags, invitations and shares; then the rules and refusals they rest on.
public class JobsDTests : GameSession
{
    /// <summary>
    /// The server-side state of user 1, the role these tests play (its redeemed codes and orders
    /// follow the taps). It is looked up again on every use, so a Role object replaced on the
    /// server is still seen.
    /// </summary>
    RoleState Role => server.FindUser(1).Role;

    // A new program: the data callbacks of the last test's panels, which its scene's end left registered, go (as a logout
    // clears them).
    public JobsDTests() => DynamicDataCenter.RemoveAllData();

    /// <summary>
    /// True once a panel of type T is found at the path within Run's limit of 300; false if it
    /// never appears. Tests assert on it so that a missing panel fails at that step.
    /// </summary>
    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    /// <summary>
    /// Every path becomes one "tap" command, and all of them go to Do in a single call in the order
    /// given.
    /// </summary>
    void Tap(params string[] paths) => Do(paths.Select(p => "tap " + p).ToArray());

    // The main city on the Juhe channel's device, then each gift code redeemed from the profile; a level reached is noted
    // (its note and the tips of the functions it opens closed).
    void City(params string[] codes)
    {
        // The Juhe channel is the one whose SDK callback Buy answers through JuheCallbackMessage,
        // so every test reaches the city on it.
        Assert.True(ReachCity("--guest", "--name", "Tester", "--channel", PlatformType.PTT_JUHESDK.ToString()));
        foreach (string code in codes)
        {
            // The profile opens from the role's portrait, and its Cdk button opens the code panel.
            Tap("City/MainCityUIPanel/roleImg", "City/CharacterDetailsInfoPanel/Cdk");
            Do("input City/CDKPanel/inputExchange " + code);
            Tap("City/CDKPanel/Exchange", "City/CDKPanel/Close", "City/CharacterDetailsInfoPanel/Close");
            // Waits for the server to record the code and for the profile to close, so the next
            // code starts again from the main city.
            Assert.True(Run(() => Role.RedeemedCodes.Contains(code) && Panel<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel") == null, 500));
        }
        // With no code redeemed, nothing is settled or closed and the test starts at once.
        if (codes.Length == 0) return;
        // Gives the level-up note time to appear before the loop looks for it.
        Settle(60);
        // One note or function tip is closed per pass, and the loop ends only when neither is
        // left.
        for (int i = 0; Panel<LevelUpNotePanel>("City/LevelUpNotepanel") != null || BeginnersGuideLogic.HasNewFunctionTipToShow(); i++)
        {
            // A note that never closes fails the test after 200 passes instead of hanging it.
            Assert.True(i < 200);
            if (Panel<LevelUpNotePanel>("City/LevelUpNotepanel") != null) Tap("City/LevelUpNotepanel/OK");
            else if (Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel") != null) Tap("City/OpenNewFunctionPanel");
            Settle(30);
        }
    }

    // The shown row (name#N) of a grid whose data the condition picks.
    static string Row(UISuperGrid grid, string name, Func<GameObject, bool> picks) => name + "#" + (grid.itemObjList.FindIndex(o => picks(o)) + 1);

    // The texts of the labels of that name (in the view) that a widget shows.
    static string[] Shown(Component c, string label) => c.GetComponentsInChildren<UILabel>().Where(l => l.name == label).Select(l => l.text).ToArray();

    // The notice the client shows for an error code of ErrorTemplateVO.
    bool Refused(int code)
    {
        // The display text comes from the client's own table row whose errorCode equals the code
        // (compared as strings), so the check follows the table, not a copy of the text.
        string display = Tables.Rows("ErrorTemplateVODataCenter").Find(r => r["errorCode"] == code.ToString())["display"];
        // The notice stays up until its Sure is tapped, which is why tests tap
        // Global/UILogPanel/Sure between two refusals: otherwise the first notice could satisfy
        // the second check.
        return Run(() => Panel<UILogPanel>("Global/UILogPanel") is UILogPanel log && log.GetComponentsInChildren<UILabel>().Any(l => l.text == display), 300);
    }

    // A recharge of the pack, tapped in the recharge panel (opened from the VIP button, on its VIP tab; then the recharge
    // tab): the order comes from the login server, the channel's SDK answers the payment unpaid and the screen comes
    // back; a paid one is the test's own: it marks the order paid on the payment platform's side and reports the SDK's
    // success.
    long Buy(int chargeId, bool paid)
    {
        // The recharge panel is opened only when no earlier step left it up. From the VIP button
        // it opens on the VIP tab, so the Recharge tab tap follows.
        if (Panel<UIRechargePanel>("City/RechargePanel") == null) Tap("City/MainCityUIPanel/Vip", "City/RechargePanel/Recharge");
        Assert.True(Open<UIRechargePanel>("City/RechargePanel"));
        // The charge grid fills after the panel opens; the row can only be searched for once it
        // has items.
        Assert.True(Run(() => Panel<UIRechargePanel>("City/RechargePanel").rechargeTab.gridCharge.itemObjList.Count > 0, 300));
        Settle();
        // The order count is taken before the tap, so the new order is recognised by the count
        // growing.
        int orders = Role.Orders.Count;
        // The pack's row is found by its charge template ID, not by its place in the grid.
        Tap("City/RechargePanel/" + Row(Panel<UIRechargePanel>("City/RechargePanel").rechargeTab.gridCharge, "ChargeItem",
            o => o.GetComponent<RechargeItemCtrl>().rechargeItemData.chargeTempVO.ID == chargeId) + "/Buy");
        // Both sides must react: the server holds a new order and the client's RechargeManager has
        // its order list.
        Assert.True(Run(() => Role.Orders.Count > orders && RechargeManager.GetInstance().orderNumLst != null, 300));
        // The new order is taken to be the largest key, which relies on order keys growing.
        long order = Role.Orders.Keys.Max();
        // Waits until ForceInputCtrl no longer reports active, so later taps reach the screen.
        Assert.True(Run(() => !ForceInputCtrl.IsActive(), 300));
        // Placing an order alone never credits it.
        Assert.False(Role.Orders[order].Credited);
        if (paid)
        {
            // The server credits only a paid order, so Paid is set before the SDK's success is
            // reported.
            Role.Orders[order].Paid = true;
            // The success reaches the client as a Pay callback with code 0, handed to the
            // JuheCallbackMessage component on Main as the SDK would.
            Main.GetInstance().GetComponent<JuheCallbackMessage>().OnJuheGameSdkCallback("{\"callbackType\":\"Pay\",\"code\":0,\"data\":\"00\"}");
            // Credit follows only after both the payment mark and the callback.
            Assert.True(Run(() => Role.Orders[order].Credited, 300));
        }
        // Lets the client finish what the credit sets off, such as the red packet panel J43
        // expects after a purchase.
        Settle();
        // Returns the order's key so that a test of an unpaid purchase can check it stays
        // uncredited.
        return order;
    }

    [Fact]
    public void J17_TheActivityHubsFreeStaminaIsEatenBunByBun()
    {
        // With no codes the role starts fresh.
        City();
        Tap("City/MainCityUIPanel/Activity");
        Assert.True(Open<UIActivityPanel>("City/ActivityPanel"));
        Settle();
        // The three activities come in this order, so ActivityItem#1 is free stamina, #2
        // invitations and #3 shares.
        Assert.Equal(new[] { "免费体力", "邀请好友", "分享有礼" }, Panel<UIActivityPanel>("City/ActivityPanel").grid.itemObjList.Select(o => o.GetComponent<UIActivityItem>().nameLabel.text));
        int physical = Role.Physical;
        // The two taps on the panel while it is opening give no stamina, as the next asserts show;
        // only a tap on the settled panel claims.
        Tap("City/ActivityPanel/ActivityItem#1", "City/StrengthRaise", "City/StrengthRaise");
        Assert.True(Open<UIStrengthRaisePanel>("City/StrengthRaise"));
        Settle();
        Assert.Equal(physical, Role.Physical);
        Tap("City/StrengthRaise");
        // A claim both closes the panel and adds 50 stamina.
        Assert.True(Run(() => Panel<UIStrengthRaisePanel>("City/StrengthRaise") == null && Role.Physical == physical + 50, 300));
        Assert.Contains(StormLocalization.Get("strengthRaisePrompt"), TakeTips());
        // Opened again, the claimed period's panel stays open: the first claim's answer isn't taken for a second one.
        Tap("City/MainCityUIPanel/Activity", "City/ActivityPanel/ActivityItem#1");
        Assert.True(Open<UIStrengthRaisePanel>("City/StrengthRaise"));
        Settle();
        Assert.NotNull(Panel<UIStrengthRaisePanel>("City/StrengthRaise"));
        // TakeTips already took the first claim's tip, so an empty list means nothing new was
        // shown.
        Assert.Empty(TakeTips());
    }

    [Fact]
    public void J23_AFinishedMainTaskIsDeliveredForItsRewardsAndTheNextTaskFollows()
    {
        City();
        Tap("City/MainCityUIPanel/Task");
        Assert.True(Open<UITaskPanel>("City/TaskPanel"));
        Settle();
        UITaskPanel panel = Panel<UITaskPanel>("City/TaskPanel");
        List<UITaskListItemCtrl> items = panel.itemList.itemObjList.Select(o => o.GetComponent<UITaskListItemCtrl>()).ToList();
        // Both level tasks are listed, and the second shows its unlock condition instead of
        // progress.
        Assert.Equal(new[] { "主公等级达到1级", "主公等级达到10级" }, items.Select(i => i.taskNameLabel.text));
        Assert.Equal("10级开启", items[1].taskConditionLabel.text);
        // Names and numbers pair up by position: 100 diamonds and 2000 silver.
        Assert.Equal(new[] { "钻石", "银币" }, Shown(items[0].awardGrid, "Name"));
        Assert.Equal(new[] { "100", "2000" }, Shown(items[0].awardGrid, "Number"));

        int diamonds = Role.Diamond;
        Tap("City/TaskPanel/TaskItem#1/Commit");
        // Delivery is seen when the client's task list holds task 1002, the one that follows.
        Assert.True(Run(() => TaskDataCenter.GetAllTasks().ContainsKey(1002), 300));
        Settle();
        Assert.Equal(diamonds + 100, Role.Diamond);
        // The client's diamond count must match the server's, not just the displayed reward.
        Assert.Equal(Role.Diamond, RoleDataCenter.roleInfoData.roleResBean.diamond);
        UITaskListItemCtrl next = panel.itemList.itemObjList[0].GetComponent<UITaskListItemCtrl>();
        Assert.Equal("主公等级达到5级", next.taskNameLabel.text);
        // The new first task shows 1/5 in NGUI red colour markup.
        Assert.Equal("[ff0000]1/5", next.taskProgressLabel.text);
        // Its Go button is visible, and the next tap uses it to reach the stage panel.
        Assert.True(next.goBtn.gameObject.activeSelf);
        Tap("City/TaskPanel/TaskItem#1/Go");
        Assert.True(Open<UIFbLevelPanel>("City/UIFbLevelPanel"));
    }

    [Fact]
    public void J24_ADailyTasksRewardAddsItsPointsAndThePointsOpenAChest()
    {
        City("GROWUP25");
        Tap("City/MainCityUIPanel/DailyTask");
        Assert.True(Open<UIDailyTaskPanel>("City/DailyTaskPanel"));
        Settle();
        UIDailyTaskPanel panel = Panel<UIDailyTaskPanel>("City/DailyTaskPanel");
        // Before any points, the first chest is not openable.
        Assert.False(panel.taskBoxList[0].canOpenObj.activeSelf);
        Assert.Equal(new[] { "1000", "银币" }, Shown(panel.superGrid.itemObjList[0].transform, "Number").Concat(Shown(panel.superGrid.itemObjList[0].transform, "Name")));

        long gold = Role.Gold;
        int exp = Role.Exp;
        // The DailyLogin task's row is found by its template id, since the rows' order isn't
        // fixed.
        Tap("City/DailyTaskPanel/" + Row(panel.superGrid, "TaskItem", o => o.GetComponent<UIDailyTaskItem>().taskData.tmpl.id == TaskArea.DailyLogin) + "/Deliver");
        // Points are read on the client; delivering the login task brings them to 20.
        Assert.True(Run(() => DailyTaskDatacenter.integral == 20, 300));
        Settle();
        Assert.Equal(gold + 1000, Role.Gold);
        // The expected exp gain is 5 × 25 = 125.
        Assert.Equal(exp + 5 * 25, Role.Exp);
        Assert.Equal("20", panel.integralLabel.text);
        // Twenty points are enough to open the first chest.
        Assert.True(panel.taskBoxList[0].canOpenObj.activeSelf);

        Tap("City/DailyTaskPanel/Box1");
        Assert.True(Open<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel"));
        Settle();
        Assert.Equal(new[] { "银币" }, Shown(Panel<UIDailyTaskBoxAwardPanel>("City/DailyTaskBoxAwardPanel"), "Name"));
        Tap("City/DailyTaskBoxAwardPanel/GetAward");
        Assert.True(Run(() => panel.taskBoxList[0].openedObj.activeSelf, 300));
        // The task gave 1000 and the total is now 3000 above the start, so the chest's silver is
        // 2000.
        Assert.Equal(gold + 3000, Role.Gold);
        // The server records chest 1 as taken.
        Assert.Equal(new[] { 1 }, Role.DailyChests);
    }

    [Fact]
    public void J25_SigningInMarksTodayOnTheCalendarAndGivesItsSilver()
    {
        City();
        Tap("City/MainCityUIPanel/SignIn");
        Assert.True(Open<SignInPanel>("City/SignInPanel"));
        Settle();
        SignInPanel panel = Panel<SignInPanel>("City/SignInPanel");
        // No day is signed before the tap.
        Assert.Equal("七日签到 0/7", panel.lblSignInInfo.text);

        long gold = Role.Gold;
        Tap("City/SignInPanel/SignIn");
        // Waits for the client's today-signed flag before reading the panel.
        Assert.True(Run(() => SignInLogic.IsTodaySignIned(), 300));
        Settle();
        Assert.Equal("七日签到 1/7", panel.lblSignInInfo.text);
        // The button is disabled for the rest of the day.
        Assert.False(panel.btnSignIn.isEnabled);
        Assert.Equal(gold + SignInArea.SilverPerDay, Role.Gold);
        // Signing in also counts once toward the DailySignIn daily task.
        Assert.Equal(1, DailyTaskDatacenter.GetDailyTaskList().Find(d => d.tmpl.id == TaskArea.DailySignIn).taskDailyData.count);
    }

    [Fact]
    public void J26_APaidRechargeCreditsDiamondsVipAndTheFirstRechargeGift()
    {
        City();
        Tap("City/MainCityUIPanel/FirstRecharge");
        Assert.True(Open<UIFirstRechargePanel>("City/FirstChargePanel"));
        Settle();
        Assert.Equal(new[] { "钻石", "银币", "体力" }, Shown(Panel<UIFirstRechargePanel>("City/FirstChargePanel"), "Name"));
        // This tap opens the recharge panel itself, so Buy finds it up and doesn't tap the VIP
        // button.
        Tap("City/FirstChargePanel/Recharge");
        Buy(2, true);
        // Pack 2 brings a fresh role from 0 to 600 diamonds, on the server and the client alike.
        Assert.Equal(600, Role.Diamond);
        Assert.Equal(600, RoleDataCenter.roleInfoData.roleResBean.diamond);
        Assert.Equal(2, RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
        Assert.Equal(300, RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral);
        // The first recharge status goes from 1 to 2 after a paid purchase, and to 3 once its gift
        // is drawn.
        Assert.Equal(2, ChargeDataCenter.GetFirstChargeStatus());
        // The client drops the order from its list once it is credited.
        Assert.Empty(RechargeManager.GetInstance().orderNumLst);
        RechargeItemCtrl pack = Panel<UIRechargePanel>("City/RechargePanel").rechargeTab.gridCharge.itemObjList
            .Select(o => o.GetComponent<RechargeItemCtrl>()).First(i => i.rechargeItemData.chargeTempVO.ID == 2);
        // After its first purchase, pack 2's label shows an extra 30 diamonds.
        Assert.Equal("额外赠送[5eff19] 30 [-]钻石", pack.lblDes.text);

        Tap("City/RechargePanel/Close", "City/MainCityUIPanel/FirstRecharge", "City/FirstChargePanel/GetGiftBag");
        Assert.True(Run(() => ChargeDataCenter.GetFirstChargeStatus() == 3, 300));
        // 600 before the gift and 700 after, so the gift's diamonds are 100.
        Assert.Equal(700, Role.Diamond);
        Assert.False(Panel<UIFirstRechargePanel>("City/FirstChargePanel").btnGetGiftBag.gameObject.activeSelf);
        // The recharge button takes the first recharge's place.
        Tap("City/FirstChargePanel/Close", "City/MainCityUIPanel/Recharge");
        Assert.True(Open<UIRechargePanel>("City/RechargePanel"));
    }

    [Fact]
    public void J31_ABetTakesItsCostAndWinsDiamondsAndABetBeyondTheVipLevelsBetsIsRefused()
    {
        // Both codes are redeemed first; the diamond check below shows the role then holds 100.
        City("STARTER2025", "WELCOME2025");
        Tap("City/MainCityUIPanel/Betting");
        Assert.True(Open<BettingPanel>("City/BettingPanel"));
        Settle();
        BettingPanel panel = Panel<BettingPanel>("City/BettingPanel");
        Assert.Equal("20", panel.labelCost.text);
        // One bet is left before playing.
        Assert.Equal("1", panel.labelRemainTimes.text);

        Tap("City/BettingPanel/Play");
        // The result dialog waits up to 1000, longer than other waits.
        Assert.True(Run(() => panel.rewardDialog.activeSelf, 1000));
        int won = Role.MammonWon;
        Assert.InRange(won, 20, 200);
        Assert.Equal(won.ToString(), panel.labelReward.text);
        // Worked: if the bet wins 50, the role holds 100 − 20 + 50 = 130.
        Assert.Equal(100 - 20 + won, Role.Diamond);
        Assert.Equal(Role.Diamond, RoleDataCenter.roleInfoData.roleResBean.diamond);
        Tap("City/BettingPanel/Reward");
        // Closing the dialog adds the bet to the list as its only row.
        Assert.True(Run(() => panel.listGrid.itemObjList.Count == 1, 300));
        Assert.Equal("Tester砸中了" + won + "钻石", panel.listGrid.itemObjList[0].GetComponent<BettingItemCtrl>().labelReward.text);
        Assert.Equal(0, BettingLogic.bettingData.surpluscount);

        int diamonds = Role.Diamond;
        // The bet is sent directly because the panel offers no bet once none is left.
        MammonCGMessage.CG_Mammon_Betting();
        Assert.True(Refused(MammonArea.NoBetsLeft));
        // A refused bet costs nothing.
        Assert.Equal(diamonds, Role.Diamond);
    }

    [Fact]
    public void J42_TheActivityCentreListsTheActivitiesAndAnExchangeTradesItsCost()
    {
        City("WELCOME2025");
        // At login the running activities' advert figures show one by one, then the sign-in.
        Assert.True(Open<AdvActivityPanel>("City/AdvActivityPanel"));
        UITexture advert = Panel<AdvActivityPanel>("City/AdvActivityPanel").textureCtr.uiTexture;
        List<string> adverts = new List<string>();
        // Each tap on the picture moves to the next advert; Settle(2) lets the texture change
        // before it is read.
        for (int i = 0; i < 4; i++)
        {
            adverts.Add(advert.mainTexture.name);
            Tap("City/AdvActivityPanel/Picture");
            Settle(2);
        }
        Assert.Equal(new[] { "ad_exchange", "ad_gambling", "ad_rechargeback", "ad_stargiftbag" }, adverts);
        // After the last advert the sign-in panel opens, and it is closed before the activity
        // centre is opened.
        Assert.True(Open<SignInPanel>("City/SignInPanel"));
        Tap("City/SignInPanel/Close", "City/MainCityUIPanel/OperationActivity");
        Assert.True(Open<UIOperationActivityPanel>("City/OperationActivity"));
        UIOperationActivityPanel panel = Panel<UIOperationActivityPanel>("City/OperationActivity");
        // The exchange page is the first one shown.
        Assert.True(Run(() => panel.exchangePage.gameObject.activeSelf, 300));
        // Carriage returns are removed so only the list's line breaks are compared.
        Assert.Equal("限时兑换\n财神到\n星级礼包\n充值返利", panel.lblActivityList.text.Replace("\r", ""));
        Assert.Equal(new[] { "钻石", "银币", "体力丹", "钻石" }, Shown(panel.exchangePage.conditionGrid, "Name"));
        Assert.Equal("今日还可兑换5次", panel.exchangePage.conditionGrid.itemObjList[0].GetComponent<UIOperationActivityExchangeItem>().timesLabel.text);

        // Add raises the exchange to two at once: the times left drop from 5 to 3.
        Tap("City/OperationActivity/ConditionItem#1/Exchange", "City/OperationActiviyMulBuy/Add", "City/OperationActiviyMulBuy/Confirm");
        // The role holds 120 diamonds and 10000 silver after the double exchange.
        Assert.True(Run(() => Role.Diamond == 120, 300));
        Settle();
        Assert.Equal(10000, Role.Gold);
        Assert.Equal("今日还可兑换3次", panel.exchangePage.conditionGrid.itemObjList[0].GetComponent<UIOperationActivityExchangeItem>().timesLabel.text);

        // Next steps through the pages in the list's order: exchange, god of wealth, star gift
        // bags.
        Tap("City/OperationActivity/Next");
        Assert.True(Run(() => panel.jumpPage.gameObject.activeSelf, 300));
        Assert.Equal("财神到", panel.jumpPage.lblName.text);
        Tap("City/OperationActivity/Next");
        Assert.True(Run(() => panel.commonPage.gameObject.activeSelf, 300));
        Assert.Equal("活动期间每天可领取一个星级礼包，共3个", panel.commonPage.conditionGrid.itemObjList[0].GetComponent<UIOperationActivityConditionItem>().progressLabel.text);
        // The star bag page's Go leads to the star gift bag panel.
        Tap("City/OperationActivity/CommonPage/ConditionItem#1/Go");
        Assert.True(Open<UIRedPacket_star>("City/UIRedPacket_star"));
    }

    [Fact]
    public void J43_TheLevelRedPacketGivesACashCodeAndARechargesRedPacketIsGrabbedFromTheChat()
    {
        City("GROWUP25");
        Tap("City/MainCityUIPanel/LvRedPacket");
        Assert.True(Open<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_spokesperson"));
        UIRedPacketOpenCashPanel cash = Panel<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_spokesperson");
        // Waits until the server has issued a fee code and the panel shows that same code.
        Assert.True(Run(() => Role.FeeCode.Length > 0 && cash.cashCDKey.text == Role.FeeCode, 300));
        // One code given out leaves ChargefeeArea.Codes − 1.
        Assert.Equal((ChargefeeArea.Codes - 1).ToString(), cash.levelRedPacketCount.text);
        Assert.Equal("领取了5.00元", cash.rollList.GetComponentInChildren<UIRedPacketOpenItemName>().infoLabel.text);
        // A tap on the panel closes it.
        Tap("City/UIRedPacketOpenPanel_spokesperson");

        // A paid pack 1 raises the cash red packet panel under the role's own name.
        Buy(1, true);
        Assert.True(Open<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_cash"));
        Assert.Equal("Tester", Panel<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_cash").ownName.text);
        // The cash code shown there is 12 characters long.
        Assert.Equal(12, Panel<UIRedPacketOpenCashPanel>("City/UIRedPacketOpenPanel_cash").cashCDKey.text.Length);
        Tap("City/UIRedPacketOpenPanel_cash");
        // The chat asks for what is new once a minute (hornrequesttime).
        Assert.True(Run(() => SystemDataCenter.redPacketList.Count > 0, 3500));
        // The chat's strip, or its tab once the strip has folded, then its red packets.
        Tap("City/RechargePanel/Close");
        Settle();
        UseHornSlideTab talk = Panel<UITalkPanel>("City/UITalkPanel").useHornTab;
        // The strip is tapped when its middle window shows, otherwise the small tab, opening the
        // big window.
        Tap("City/UITalkPanel/" + (talk.middleWindow.activeSelf ? "MiddleWindow" : "SmallWindow"));
        Settle();
        Tap("City/UITalkPanel/BigWindow/tabCtrl/RedPacket");
        Assert.True(Run(() => talk.grid.itemObjList.Count > 0, 300));
        // The row is the one whose red packet icon is visible, wherever the chat put it.
        Tap("City/UITalkPanel/" + Row(talk.grid, "WorldOutItem", o => o.GetComponent<UIUseHornListItem>().objRedPacket.activeSelf) + "/RedPacket");
        Assert.True(Open<UIRedPacketOpenPanel>("City/UIRedPacketOpenPanel"));
        // The packet opens as one the role can still pick.
        Assert.True(Panel<UIRedPacketOpenPanel>("City/UIRedPacketOpenPanel").objCanPick.activeSelf);
        int diamonds = Role.Diamond;
        Tap("City/UIRedPacketOpenPanel/Open");
        Assert.True(Open<UIRedPacketResultPanel>("City/UIRedPacketResultPanel"));
        UIRedPacketResultPanel result = Panel<UIRedPacketResultPanel>("City/UIRedPacketResultPanel");
        // Single fails the test unless exactly one reward entry came back.
        ChargeFeeRewardBean mine = result.redPacketData.chargeFeeRewardList.Single();
        // The diamonds rise by exactly that entry's amount.
        Assert.Equal(diamonds + mine.itemNum, Role.Diamond);
        Assert.Equal(mine.itemNum.ToString(), result.lblResourceNum.text);
        // The packet holds 5 shares, and this grab is the first.
        Assert.Equal("共5个红包，已被抢1个", result.lblResourceDes.text);
    }

    [Fact]
    public void J44_AnInvitationCodeGivesItsGiftOnceAndCountsForTheInviter()
    {
        City();
        // A second user whose invitation code the role enters.
        User inviter = server.NewUser(false);
        inviter.Role = new RoleState { Key = 1000777, Name = "Inviter" };
        Tap("City/MainCityUIPanel/Activity", "City/ActivityPanel/ActivityItem#2");
        Assert.True(Open<InviteMainUIPanel>("City/InviteActivePanel"));
        Settle();
        InviteMainUIPanel panel = Panel<InviteMainUIPanel>("City/InviteActivePanel");
        // The role's own code is shown on the invite page.
        Assert.Equal(Role.InvitationCode, panel.inviteFriendPage.lblinviteCode.text);
        Tap("City/InviteActivePanel/CodeTab");
        Do("input City/InviteActivePanel/EnterCode/Input " + inviter.Role.InvitationCode);
        Tap("City/InviteActivePanel/EnterCode/Ok");
        // The client's invitation status turns to 1 once the code is accepted.
        Assert.True(Run(() => InviteDataCenter.inviteActiveData.invitationstatus == 1, 300));
        // The server records the role among the inviter's invited.
        Assert.Contains(Role, inviter.Role.Invited);
        // The gift is one of item 60.
        Assert.Equal(1, Role.ItemCount(60));
        Settle();
        // The Ok button hides after a code is accepted.
        Assert.False(panel.enterCodePage.btnOk.gameObject.activeSelf);

        // A second use of the code is sent directly, since the button is hidden.
        ShareCGMessage.CG_Invitation(inviter.Role.InvitationCode);
        Assert.True(Refused(ShareArea.CodeRefused));
        // A refused second code adds nothing to the inviter's count.
        Assert.Single(inviter.Role.Invited);
    }

    [Fact]
    public void J44_AnInvitationTierReachedGivesItsRewardsOnce()
    {
        // A friend has entered the role's code.
        server.Loading.Insert(0, call => call.Role.Invited.Add(new RoleState { Key = 1000778, Name = "Friend" }));
        City();
        Tap("City/MainCityUIPanel/Activity", "City/ActivityPanel/ActivityItem#2");
        Assert.True(Open<InviteMainUIPanel>("City/InviteActivePanel"));
        Settle();
        // Reads the grid anew on each call, so rows rebuilt after a claim are seen.
        InviteFriendItemCtrl[] Tiers() => Panel<InviteMainUIPanel>("City/InviteActivePanel").inviteFriendPage.inviteFriendGrid.itemObjList.Select(o => o.GetComponent<InviteFriendItemCtrl>()).ToArray();
        // With one friend, only the first tier is claimable.
        Assert.Equal(new[] { true, false, false }, Tiers().Select(t => t.objGetAwardBtn.activeSelf));
        Assert.Equal(new[] { "50" }, Shown(Tiers()[0], "Number"));
        Tap("City/InviteActivePanel/InviteFriendItem#1/Get");
        Assert.True(Run(() => Tiers()[0].objAlreadyGetAwardBtn.activeSelf, 300));
        Assert.Equal(50, Role.Diamond);
        // Tier 1 again, already taken, and tier 2, not reached, both get the same refusal; Sure is
        // tapped in between so the second notice is a new one.
        ShareCGMessage.CG_Get_InvitationReward(1);
        Assert.True(Refused(ShareArea.NoSuchInviteReward));
        Tap("Global/UILogPanel/Sure");
        ShareCGMessage.CG_Get_InvitationReward(2);
        Assert.True(Refused(ShareArea.NoSuchInviteReward));
        // Neither refusal pays anything.
        Assert.Equal(50, Role.Diamond);
    }

    [Fact]
    public void J44_ATaskALevelUnlocksIsOfferedAndASharedTaskGivesItsRewardsOnce()
    {
        City("STARTER2025", "GROWUP35");
        // The level the codes reach unlocks share task 2, which is offered at once in the jump
        // panel.
        Assert.True(Open<UIShareJumpPanel>("City/ShareJumpPanel"));
        Assert.Equal(StormLocalization.Get("Share_Name_2"), Panel<UIShareJumpPanel>("City/ShareJumpPanel").GetComponent<UIShareFundItem>().prompt.text);
        Assert.Equal(new[] { "100", "10000" }, Shown(Panel<UIShareJumpPanel>("City/ShareJumpPanel"), "Number"));
        // The jump panel closes on a tap, and the shares page is opened from the activity hub's
        // third item.
        Tap("City/ShareJumpPanel", "City/MainCityUIPanel/Activity", "City/ActivityPanel/ActivityItem#3");
        Assert.True(Open<UIShareFundPanel>("City/ShareFundPanel"));
        Settle();
        UISuperGrid grid = Panel<UIShareFundPanel>("City/ShareFundPanel").grid;
        // The task's row is found by its prompt, so its place in the grid doesn't matter.
        string task = "City/ShareFundPanel/" + Row(grid, "Task", o => o.GetComponent<UIShareFundItem>().prompt.text == StormLocalization.Get("Share_Name_2"));
        Tap(task + "/Share");
        // Sharing moves the client's task 2 to REWARD.
        Assert.True(Run(() => ShareDataCenter.shareList.Find(t => t.shareid == 2).status == (int)ShareStatu.REWARD, 300));
        int diamonds = Role.Diamond;
        // The reward button's row is searched for again, since the grid may have moved it.
        Tap("City/ShareFundPanel/" + Row(grid, "Task", o => o.GetComponent<UIShareFundItem>().rewardObj.activeSelf) + "/Reward");
        // The server marks task 2 as GAIN once its reward is given.
        Assert.True(Run(() => Role.ShareStatus[2] == (int)ShareStatu.GAIN, 300));
        Assert.Equal(diamonds + 100, Role.Diamond);
        // A second reward is sent directly and refused, without paying twice.
        ShareCGMessage.CG_Give_ShareReward(2);
        Assert.True(Refused(ShareArea.ShareRefused));
        Assert.Equal(diamonds + 100, Role.Diamond);
    }

    [Fact]
    public void Tasks_ATaskNotFinishedIsNotDeliveredAndDailyRewardsAndChestsAreTakenOnceWhenReached()
    {
        City();
        // Task 1003 isn't finished for a new role, so its delivery is refused and it is not marked
        // done.
        TaskCGMessage.CG_Task_CommitTask(1003);
        Assert.True(Refused(TaskArea.TaskNotFinished));
        Assert.DoesNotContain(1003, Role.TasksDone);

        TaskCGMessage.CG_TaskDaily_Reward(TaskArea.DailyBetting);
        Assert.True(Refused(TaskArea.DailyNotFinished));
        // With no points, the first chest is not reached.
        TaskCGMessage.CG_TaskDaily_IntegrationReward(1);
        Assert.True(Refused(TaskArea.ChestNotReached));
        // The first login reward succeeds; the silver is read only after its points arrive, so the
        // next check sees only the second request.
        TaskCGMessage.CG_TaskDaily_Reward(TaskArea.DailyLogin);
        Assert.True(Run(() => DailyTaskDatacenter.integral == 20, 300));
        long gold = Role.Gold;
        TaskCGMessage.CG_TaskDaily_Reward(TaskArea.DailyLogin);
        // A second reward for the same task is refused and changes neither the points nor the
        // silver.
        Assert.True(Refused(TaskArea.DailyTaken));
        Assert.Equal(20, Role.DailyPoints);
        Assert.Equal(gold, Role.Gold);
    }

    [Fact]
    public void SignIn_ASecondSignInADayIsRefusedAndTheEighthDayStartsTheCalendarAgain()
    {
        // Seven days signed before today.
        server.Loading.Insert(0, call => { call.Role.SignedDays = 7; call.Role.LastSignDay = RoleState.Today.AddDays(-1); });
        City();
        Tap("City/MainCityUIPanel/SignIn");
        Assert.True(Open<SignInPanel>("City/SignInPanel"));
        // With seven days signed and yesterday the last one, the calendar starts again at 0/7.
        Assert.True(Run(() => Panel<SignInPanel>("City/SignInPanel").lblSignInInfo.text == "七日签到 0/7", 300));
        Tap("City/SignInPanel/SignIn");
        Assert.True(Run(() => SignInLogic.IsTodaySignIned(), 300));
        // The first day of the new round is signed.
        Assert.Equal(1, SignInLogic.signInDataList[0].progress);

        long gold = Role.Gold;
        // The silver equals one day's pay, so the role had none before.
        Assert.Equal(SignInArea.SilverPerDay, gold);
        SignInCGMessage.CG_SignIn((int)EmSignInType.sevenDays);
        Assert.True(Refused(SignInArea.AlreadySigned));
        // The server's count keeps growing past seven to 8; only the calendar restarts.
        Assert.Equal(8, Role.SignedDays);
        Assert.Equal(gold, Role.Gold);
    }

    [Fact]
    public void Charge_AnUnpaidPurchaseChangesNothingAndTheFirstRechargeGiftWaitsForAPayment()
    {
        City();
        long order = Buy(2, false);
        // Sixty settles give any late credit time to show, yet none comes.
        Settle(60);
        Assert.False(Role.Orders[order].Credited);
        Assert.Equal(0, Role.Diamond);
        Assert.Equal(0, RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
        // The first recharge status stays at 1.
        Assert.Equal(1, ChargeDataCenter.GetFirstChargeStatus());

        // The gift is asked for directly, as the client won't offer it here.
        ChargeCGMessage.CG_Charge_First_Draw();
        Assert.True(Refused(ChargeArea.FirstChargeCannotDraw));
        // The server's first-charge state stays 1.
        Assert.Equal(1, Role.FirstCharge);
    }

    [Fact]
    public void Charge_APackBoughtAgainGivesItsLaterBonusAndAMonthCardPaysOnceADay()
    {
        City();
        Buy(1, true);
        // The first purchase of pack 1 gives 60 and another 60, 120 in all.
        Assert.Equal(60 + 60, Role.Diamond);
        Buy(1, true);
        // Bought again it gives 60 + 6, so 120 + 66 = 186.
        Assert.Equal(120 + 60 + 6, Role.Diamond);
        Buy(11, true);
        // Pack 11 adds 250, making 436, and starts the month card shown below.
        Assert.Equal(186 + 250, Role.Diamond);

        Tap("City/RechargePanel/Close", "City/MainCityUIPanel/MonthCard");
        Assert.True(Open<UIMonthCardPanel>("City/MonthCardPanel"));
        UIMonthCardPanel cards = Panel<UIMonthCardPanel>("City/MonthCardPanel");
        // The card bought with pack 11 shows 30 days remaining.
        Assert.Equal("剩余30天", cards.monthcardCtrl25.lblRemainDays.text);
        Tap("City/MonthCardPanel/Card25/GetReward");
        Assert.True(Run(() => cards.monthcardCtrl25.objAlreadyGetRewardNotice.activeSelf, 300));
        // The day's card reward is 100 diamonds: 436 + 100 = 536.
        Assert.Equal(436 + 100, Role.Diamond);
        MonthCardCGMessage.CG_Get_MonthCard(11);
        // A second daily take is refused and the diamonds stay at 536.
        Assert.True(Refused(MonthCardArea.CannotGet));
        Assert.Equal(536, Role.Diamond);
    }

    // J26: the VIP button opens the recharge panel on its VIP privileges, as its caller asks (the recharge tab is a tap
    // away).
    [Fact]
    public void Charge_TheVipButtonOpensTheVipPrivilegesTab()
    {
        City();
        Tap("City/MainCityUIPanel/Vip");
        Assert.True(Open<UIRechargePanel>("City/RechargePanel"));
        Settle();
        UIRechargePanel panel = Panel<UIRechargePanel>("City/RechargePanel");
        // Tab 0 is the VIP privileges tab, and the title sprite is named as it stands.
        Assert.Equal(0, panel.tabCtrl.curSelect);
        Assert.Equal("tital_vip", panel.titleSprite.spriteName);
    }

    [Fact]
    public void Charge_TheVipDailyGiftIsTakenOnceADay()
    {
        City();
        // The VIP button opens the recharge panel and its Gift tap selects the gift tab.
        Tap("City/MainCityUIPanel/Vip", "City/RechargePanel/Gift");
        Assert.True(Open<UIRechargePanel>("City/RechargePanel"));
        Settle();
        UIRechargePanel panel = Panel<UIRechargePanel>("City/RechargePanel");
        // The daily gift is available before the first take.
        Assert.True(panel.vipGifTab.getBtn.isEnabled);
        Tap("City/RechargePanel/GiftTab/Get");
        // Waits for the client's taken flag; the get button then disables.
        Assert.True(Run(() => ChargeDataCenter.hasGetDailyVipGifBag, 300));
        Assert.False(panel.vipGifTab.getBtn.isEnabled);
        Assert.Equal(new[] { "1000", "10" }, Shown(panel.vipGifTab.dailyGifAwardGrid, "Number"));
        Assert.Equal(new[] { "50", "5000", "1" }, Shown(panel.vipGifTab.shopGifAwardGrid, "Number"));
        // A fresh role gets exactly the daily grid's amounts: 1000 silver and 10 diamonds.
        Assert.Equal(1000, Role.Gold);
        Assert.Equal(10, Role.Diamond);
        // Sent directly because the button is disabled; the refusal keeps the silver at 1000.
        VipCGMessage.CG_Draw_VipDailyGift();
        Assert.True(Refused(VipArea.GiftTaken));
        Assert.Equal(1000, Role.Gold);
    }

    [Fact]
    public void Charge_TheGrowthFundNeedsItsVipLevelAndItsTiersTheirLevels()
    {
        City();
        // A new role's VIP level is too low to activate the fund, so it is refused.
        LevelupfundCGMessage.CG_Active_LevelUpFund();
        Assert.True(Refused(LevelupfundArea.VipTooLow));
        // The notice is closed before Buy taps through the city.
        Tap("Global/UILogPanel/Sure");
        // Pack 3, paid, raises the VIP level enough to activate the fund.
        Buy(3, true);
        Tap("City/RechargePanel/Close", "City/MainCityUIPanel/GrowthFund");
        Assert.True(Open<UIGrowthFundPanel>("City/GrowthFundPanel"));
        Settle();
        UIGrowthFundPanel panel = Panel<UIGrowthFundPanel>("City/GrowthFundPanel");
        int diamonds = Role.Diamond;
        Tap("City/GrowthFundPanel/Active");
        Assert.True(Open<GrowthFundResultPanel>("City/GrowthFundResultPanel"));
        // Activation costs 1000 diamonds.
        Assert.Equal(diamonds - 1000, Role.Diamond);
        Assert.True(panel.activeLabel.gameObject.activeSelf);
        // The role is the one buyer.
        Assert.Equal("已有1人购买", panel.buyPersonCount.text);

        UIGrowthFundItemDetail tier = panel.grid.itemObjList[0].GetComponent<UIGrowthFundItemDetail>();
        // The first tier shows as not reached at the role's level.
        Assert.True(tier.unreachObj.activeSelf);
        // The first tier is claimed directly at its own level and refused.
        LevelupfundCGMessage.CG_Award_LevelUpFund(tier.growthFundData.growthTmplData.lv);
        Assert.True(Refused(LevelupfundArea.LevelTooLow));
        // No tier is recorded as taken.
        Assert.Empty(Role.FundTaken);
    }

    [Fact]
    public void Activity_AnExchangeBeyondItsTimesOrItsCostIsRefused()
    {
        City();
        // With 6 as its last argument the exchange is refused for times; with 1 it is refused for
        // cost. A new role holds no silver or diamonds, as the last asserts show.
        ActivityCGMessage.CG_Get_ActivityReward(ActivityArea.ExchangeId, 1, 6);
        Assert.True(Refused(ActivityArea.NoTimesLeft));
        Tap("Global/UILogPanel/Sure");
        ActivityCGMessage.CG_Get_ActivityReward(ActivityArea.ExchangeId, 1, 1);
        Assert.True(Refused(ActivityArea.CostNotEnough));
        Assert.Equal(0, Role.Gold);
        Assert.Equal(0, Role.Diamond);
    }

    [Fact]
    public void StarBag_ABagIsTakenOnceAndOnlyFromItsDay()
    {
        City();
        Tap("City/MainCityUIPanel/StarPacket");
        Assert.True(Open<UIRedPacket_star>("City/UIRedPacket_star"));
        UISuperGrid bags = Panel<UIRedPacket_star>("City/UIRedPacket_star").grid;
        // Three bags are listed, and only the first, today's, has a get button.
        Assert.True(Run(() => bags.itemObjList.Count == 3, 300));
        Assert.Equal(new[] { true, false, false }, bags.itemObjList.Select(o => o.GetComponent<UIRedPacketStarItem>().getBtn.gameObject.activeSelf));
        Tap("City/UIRedPacket_star/BagItem#1/Get");
        Assert.True(Run(() => bags.itemObjList[0].GetComponent<UIRedPacketStarItem>().gainedObj.activeSelf, 300));
        // The role holds one of the first bag's item.
        Assert.Equal(1, Role.ItemCount(ActivityArea.StarBags[0]));
        // The first bag, taken again, is refused; Sure is closed before the next request.
        ActivityCGMessage.CG_GET_STARGIFTBAG(ActivityArea.StarBags[0]);
        Assert.True(Refused(ActivityArea.BagTaken));
        Tap("Global/UILogPanel/Sure");
        // The second bag's day hasn't come, so it is refused and not given.
        ActivityCGMessage.CG_GET_STARGIFTBAG(ActivityArea.StarBags[1]);
        Assert.True(Refused(ActivityArea.BagNotYet));
        Assert.Equal(0, Role.ItemCount(ActivityArea.StarBags[1]));
    }

    [Fact]
    public void Chargefee_APacketIsGrabbedOnceAndOnlyAGrabberThanks()
    {
        City();
        Buy(1, true);
        // The purchase put the role's own red packet in the chat; its gift key comes from the
        // role's latest chat entry that has one.
        long key = BroadcastState.Chat.Last(w => w.uid == Role.Key && w.giftKey != 0).giftKey;
        // The client is given the packet being picked, as opening it from the chat would, before
        // the messages are sent directly.
        SystemDataCenter.curPickingRedInfo = BroadcastState.Chat.Last(w => w.giftKey == key);
        // Thanking before grabbing is refused.
        ChargefeeCGMessage.CG_Click_Best_ChargeFee(key, "谢谢");
        Assert.True(Refused(ChargefeeArea.NotRobbed));
        Tap("Global/UILogPanel/Sure");
        // The first grab succeeds and opens the result panel.
        ChargefeeCGMessage.CG_Rob_ChargeFee(key, 1);
        Assert.True(Open<UIRedPacketResultPanel>("City/UIRedPacketResultPanel"));
        int diamonds = Role.Diamond;
        // A second grab by the same role is refused and gives nothing.
        ChargefeeCGMessage.CG_Rob_ChargeFee(key, 1);
        Assert.True(Refused(ChargefeeArea.AlreadyRobbed));
        Assert.Equal(diamonds, Role.Diamond);
        // Once grabbed, the thanks goes out and becomes the chat's last entry.
        ChargefeeCGMessage.CG_Click_Best_ChargeFee(key, "谢谢");
        Assert.True(Run(() => BroadcastState.Chat.Last().content == "谢谢", 300));
    }

    [Fact]
    public void Activity_TheRechargeBackPacketShowsItsShareOfWhatTheRoleChargedToday()
    {
        City();
        Buy(1, true);
        Tap("City/RechargePanel/Close", "City/MainCityUIPanel/SendRedPacket");
        Assert.True(Open<UIRedPacket_backmoney>("City/UIRedPacket_backmoney"));
        UIRedPacket_backmoney packet = Panel<UIRedPacket_backmoney>("City/UIRedPacket_backmoney");
        // Pack 1's purchase shows a reward of 12, and the first day's entry shows the same.
        Assert.True(Run(() => packet.rewardLabel.text == "12", 300));
        Assert.Equal("12", packet.AlldayList[0].rewardNum.text);
        Assert.Equal("第一天", packet.currentdayLabel.text);
        // Exactly ActivityArea.Days day entries are shown.
        Assert.Equal(ActivityArea.Days, packet.AlldayList.Count(d => d.gameObject.activeSelf));
    }
}
