using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServerStandIn;
using Xunit;

// Jobs J02-J05, J33, J34, J44 from the main city, played by taps: the guide and new functions, the profile, settings,
// world chat, pets, the harem, invitations and gift codes.
public class JobsATests : GameSession, IDisposable
{
    RoleState Role => server.FindUser(1).Role;

    // The program's logout cleanup (Main.ClearLastUserData): the role's data, the callbacks of this test's panels and
    // the requests still queued go with its scene, as they go before the next login.
    void IDisposable.Dispose()
    {
        typeof(Main).GetMethod("ClearLastUserData", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        Dispose();
    }

    readonly List<string> tips = new List<string>(), thrown = new List<string>();

    public JobsATests() => UnityEngine.Application.logMessageReceived += (text, trace, type) => { if (type == UnityEngine.LogType.Exception) thrown.Add(text); };

    // The floating tips the code has shown or queued since Tips was last cleared.
    List<string> Tips(bool clear = false)
    {
        tips.AddRange(TakeTips());
        if (clear) tips.Clear();
        return tips;
    }

    bool Tip(string key) => Tips().Contains(StormLocalization.Get(key));

    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    // Taps the objects at these paths, one after the other.
    void Tap(params string[] paths) => Do(paths.Select(p => "tap " + p).ToArray());

    // The main city with a starter pack redeemed: level 25, and the goods the jobs take.
    void Starter()
    {
        City();
        Redeem("STARTER2025");
        Assert.True(Run(() => Panel<LevelUpNotePanel>("City/LevelUpNotepanel")?.labelLevelTo.text == "25" && Role.ItemCount(30004) == 5, 500));
        NewFunctions();
        Tips(true);
    }

    // Past the level-up note and each new function's tip, as a person taps them away.
    void NewFunctions()
    {
        Tap("City/LevelUpNotepanel/OK");
        while (Run(() => Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel") != null, 100))
        {
            NewFunctionTemplateVO tip = BeginnersGuideLogic.GetCurNewFunctionTip();
            Tap("City/OpenNewFunctionPanel");
            Assert.True(Run(() => Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel") == null || BeginnersGuideLogic.GetCurNewFunctionTip() != tip, 500));
        }
        Assert.False(BeginnersGuideLogic.HasNewFunctionTipToShow());
    }

    // The role's gift code, from the profile.
    void Redeem(string code)
    {
        Tap("City/MainCityUIPanel/roleImg", "City/CharacterDetailsInfoPanel/Cdk");
        Do("input City/CDKPanel/inputExchange " + code, "tap City/CDKPanel/Exchange", "wait 10");
    }

    // The heroines the open harem panel lists.
    static HaremItemData[] Heroines() => Panel<UIHaremPanel>("Harem/HaremPanel")?.GetComponentsInChildren<HaremItemData>() ?? new HaremItemData[0];

    static string Error(int code) => ErrorTemplateVODataCenter.GetTemplateVO(code, true).display;

    static string Notice() => Panel<UILogPanel>("Global/UILogPanel")?.logText.text;

    // The main city, once the new role has its name.
    void City()
    {
        Assert.True(ReachCity());
        Assert.True(Run(() => server.FindUser(1)?.Role?.Name == "Tester" && RoleDataCenter.roleInfoData.roleInfoBean.name == "Tester", 500));
        Settle();
        Tips(true);
    }

    [Fact]
    public void J03_TheProfileShowsTheRoleAndTheHeadIconBecomesAnOwnedHero()
    {
        City();
        Tap("City/MainCityUIPanel/roleImg");
        Assert.True(Open<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel"));
        Settle();
        CharacterDetailsInfoPanel details = Panel<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel");
        Assert.Equal("Tester", details.labelName.text);
        Assert.Equal("Lv.1", details.labelLevel.text);
        Assert.Equal("UID:" + Role.Key, details.labelUID.text);

        int before = Role.Image;
        Tap("City/CharacterDetailsInfoPanel/ChangeIcon", "City/ChangeIconPanel/HeroIcon", "City/ChangeIconPanel/OK");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.image != before, 300));
        List<int> owned = Role.Heroes.Select(h => HeroTemplateVODataCenter.GetTemplateVO(h.heroId).piture).ToList();
        Assert.Contains(RoleDataCenter.roleInfoData.roleInfoBean.image, owned);
        Assert.Equal(Role.Image, RoleDataCenter.roleInfoData.roleInfoBean.image);
    }

    [Fact]
    public void J04_SettingsSwitchTheMusicAndTheGuestBindsAnAccountThatTheNextLoginUses()
    {
        City();
        bool music = AudioMgr.GetMusicOnOff;
        Tap("City/MainCityUIPanel/roleImg", "City/CharacterDetailsInfoPanel/Setting", "City/SetUpPanel/Music", "City/SetUpPanel/AccountBind");
        Do("input Login/BindAccountRegistpanel/normalRegistPanel/inputAccount tester01", "input Login/BindAccountRegistpanel/normalRegistPanel/inputPassword secret01",
            "input Login/BindAccountRegistpanel/normalRegistPanel/inputPhoneNumber 13800000000", "tap Login/BindAccountRegistpanel/normalRegistPanel/Regist");
        Assert.True(Run(() => server.FindUser(2)?.Role != null, 500));
        Assert.True(Run(() => Panel<UIBindAccountRegistpanel>("Login/BindAccountRegistpanel") == null, 100));
        Assert.Same(Role, server.FindUser(2).Role);
        Assert.False(LoginManager.isYKLogin);
        Assert.Contains(StormLocalization.GetGULK("Login_bindAccountSuccess"), Tips());
        Assert.NotEqual(music, AudioMgr.GetMusicOnOff);

        // The log-out button shows to an account, once the settings open again.
        Tap("City/SetUpPanel/Close", "City/CharacterDetailsInfoPanel/Setting", "City/SetUpPanel/Logout");
        Assert.True(Run(() => Main.curState == GameState.GS_LOGIN && Panel<UILoginAndRegistpanel>("Login/LoginAndRegistpanel") != null, 500));
        Assert.Equal("tester01", LoginManager.loginAccount);
        Assert.False(LoginManager.isYKLogin);
    }

    [Fact]
    public void J04_TheAnnouncementsSecondNoticeOpensWhenTapped()
    {
        // title&text&sort index&NoticeType, two notices: the higher index is listed first, and none is open.
        server.Page("clientNotice.py", page => "First&The first notice.&2&0|Second&The second notice.&1&0");
        City();
        Tap("City/MainCityUIPanel/roleImg", "City/CharacterDetailsInfoPanel/Setting", "City/SetUpPanel/Announcement");
        Assert.True(Open<UIAnnouncement>("Global/Announcement"));
        Settle();
        Tap("Global/Announcement/NoticeItem#2");
        Assert.True(Run(() => Panel<UIAnnouncement>("Global/Announcement").listCtrl.itemList[1].content.activeSelf, 100), "the tapped notice didn't open");
    }

    [Fact]
    public void J02_TheLevelReachedOpensItsFunctionsTipByTipAndALockedBuildingTellsItsLevel()
    {
        City();
        // A finger on the arena building: the screen touched at its place, where no panel is.
        Do("touch City/Arena");
        Assert.True(Run(() => Notice() == StormLocalization.Get("NewFunction_Tips_12"), 300));
        Tap("Global/UILogPanel/Sure");
        Redeem("GROWUP25");
        Assert.True(Run(() => Panel<LevelUpNotePanel>("City/LevelUpNotepanel")?.labelLevelTo.text == "25", 300));
        Assert.Equal(25, Role.Lv);
        Assert.Equal(0, Role.Exp);
        Assert.True(RoleDataCenter.IsFunctionOpened(94));
        Tap("City/LevelUpNotepanel/OK");
        Assert.True(Open<OpenNewFunctionPanel>("City/OpenNewFunctionPanel"));
        NewFunctionTemplateVO first = BeginnersGuideLogic.GetCurNewFunctionTip();
        Assert.Equal(1, first.isPrompt);
        Assert.Equal(StormLocalization.Get(first.functionNameLang), Panel<OpenNewFunctionPanel>("City/OpenNewFunctionPanel").funcName.text);
        NewFunctions();

        Tap("City/MainCityUIPanel/Pet");
        Assert.True(Open<PetPanel>("City/PetPanel"));
        Tap("City/PetPanel/Close", "City/Club");
        Assert.True(Run(() => Notice() == StormLocalization.Get("NewFunction_Tips_47"), 300));
        Assert.False(RoleDataCenter.IsFunctionOpened(47));
        Assert.Empty(thrown);
    }

    [Fact]
    public void J05_AHornMessageGoesToTheWorldChatForAFreeMessageThenAHorn()
    {
        server.Loading.Insert(0, call => { call.Role.Diamond = 20; Goods.SendRes(call); });
        Starter();
        UseHornSlideTab chat = Panel<UITalkPanel>("City/UITalkPanel").useHornTab;
        Tap("City/UITalkPanel/" + (chat.smallWindows.activeInHierarchy ? "SmallWindow" : "MiddleWindow"));
        for (int i = 1; i <= 4; i++)
        {
            Tap("City/UITalkPanel/Send");
            Do("input City/UseHornPanel/inputWords hello " + i, "tap City/UseHornPanel/Send");
            Assert.True(Run(() => SystemDataCenter.worldChatList.Count > 0 && SystemDataCenter.worldChatList[^1].content == "hello " + i, 300));
            Assert.True(Run(() => Panel<UseHornPanel>("City/UseHornPanel") == null, 100));
        }
        Assert.Equal(0, SystemDataCenter.freeChatTimes);
        Assert.Equal(0, Role.ItemCount(30003));
        Assert.Equal("Tester", SystemDataCenter.worldChatList[^1].name);
        Assert.True(Run(() => chat.grid.GetComponentsInChildren<UIUseHornListItem>().Last().contentLabel.text == "hello 4"));

        // Out of messages and horns, the send button offers a horn at the day's VIP limit.
        Tap("City/UITalkPanel/Send");
        Assert.True(Open<StrengthEnergyBuyPanel>("City/StrengthEnergyBuyPanel"));
        StrengthEnergyBuyPanel buy = Panel<StrengthEnergyBuyPanel>("City/StrengthEnergyBuyPanel");
        Assert.Equal(string.Format(StormLocalization.Get("id_item_vip_buytime"), 3), buy.labelVip.text);
        Assert.Equal(StormLocalization.Get("Shop_Desc_3007"), buy.labelTip.text);
        Assert.NotEqual("Shop_Desc_3007", buy.labelTip.text);
        // A horn bought there is used in the horn panel.
        Tap("City/StrengthEnergyBuyPanel/Buy");
        Assert.True(Run(() => BagDataCenter.GetItemNumByID(30003) == 1, 300));
        Tap("City/StrengthEnergyBuyPanel/Use");
        Assert.True(Open<UseHornPanel>("City/UseHornPanel"));

        // Logged out (the settings' log-out; a guest's next start) and in again, the chat is shown as it was.
        Main.ReturnTOLogin(true, true);
        Assert.True(Run(() => Main.curState == GameState.GS_LOGIN && SystemDataCenter.worldChatList.Count == 0, 500));
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && SystemDataCenter.worldChatList.Count == 4, 5000));
        Assert.Equal("hello 1", SystemDataCenter.worldChatList[0].content);
    }

    [Fact]
    public void J05_BelowTheHornsLevelTheChatBarIsClosed()
    {
        City();
        Assert.False(Panel<UITalkPanel>("City/UITalkPanel").useHornTab.gameObject.activeSelf);
    }

    [Fact]
    public void J44_AGiftCodeGivesItsRewardsOnce()
    {
        City();
        Redeem("WELCOME2025");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 100 && Tip("CDKError1"), 300));
        Assert.Equal(20000, Role.Gold);
        Assert.NotNull(Panel<CommonRewardPanel>("Global/CommonRewardPanel"));

        Do("input City/CDKPanel/inputExchange welcome2025", "tap City/CDKPanel/Exchange");
        Assert.True(Run(() => Tip("CDKError3"), 300));
        Do("input City/CDKPanel/inputExchange NOSUCHCODE", "tap City/CDKPanel/Exchange");
        Assert.True(Run(() => Tip("CDKError2"), 300));
        Assert.Equal(100, Role.Diamond);
    }

    [Fact]
    public void J33_ThePetTakesOfferingsAndRisesAtItsBlessingThreshold()
    {
        Starter();
        // A fresh offering in the bag counts down its day, its Use shown.
        Do("tap City/MainCityUIPanel/Bag", "wait-panel City/UIBagPanel", "tap City/UIBagPanel/BagItem#2");
        Assert.True(Run(() => Panel<UIBagPanel>("City/UIBagPanel")?.itemDetail.GetComponent<ItemDetailTab>() is ItemDetailTab essence
            && essence.timeRemain.text.StartsWith("23:") && essence.useButton.gameObject.activeSelf, 300));
        Tap("City/UIBagPanel/Close");
        Tap("City/MainCityUIPanel/Pet");
        Assert.True(Open<PetPanel>("City/PetPanel"));
        Assert.True(Run(() => Panel<PetPanel>("City/PetPanel").petName.text == "青鸾", 300));
        Assert.Equal(101, PetDataCenter.curPetID);
        for (int wish = 10; wish <= 30; wish += 10)
        {
            int expected = wish;
            Tap("City/PetPanel/AdvanceBtn");
            Assert.True(Run(() => PetDataCenter.openWishValue == expected, 300));
            Settle(40);
        }
        Assert.True(Open<PetUpSuccessPanel>("City/PetUpSuccessPanel"));
        // The new stage's stats show once the panel's animation ends.
        Assert.True(Run(() => Panel<PetUpSuccessPanel>("City/PetUpSuccessPanel").labelHpTo.GetComponent<UILabel>().text == "1200", 300));
        Assert.Equal(102, Role.PetId);
        Assert.Equal(0, Role.PetWish);
        Assert.Equal(2, Role.ItemCount(30004));
        Tap("City/PetUpSuccessPanel");
        Assert.True(Run(() => PetDataCenter.curPetID == 102, 300));
        // Out of offerings, the advance shows where they are got.
        for (int left = 1; left >= 0; left--)
        {
            int expected = left;
            Settle(40);
            Tap("City/PetPanel/AdvanceBtn");
            Assert.True(Run(() => Role.ItemCount(30004) == expected, 300));
        }
        Settle(40);
        Tap("City/PetPanel/AdvanceBtn");
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel"));
    }

    [Fact]
    public void J33_ASkinIsUnlockedWithItsItemsThenWorn()
    {
        Starter();
        Tap("City/MainCityUIPanel/Pet", "City/PetPanel/Unreal", "City/PetUnrealPanel/ChangeBeastUnreal");
        Assert.True(Run(() => PetDataCenter.ownPetUnrealList.Contains(201), 300));
        Assert.Equal(0, Role.ItemCount(30007));
        Tap("City/PetUnrealPanel/ChangeBeastUnreal");
        Assert.True(Run(() => PetDataCenter.curUnrealID == 201, 300));
        Assert.Equal(201, Role.PetDress);

        // A skin the pet's stage unlocks names that stage, and its icon finds its item.
        List<string> errors = new List<string>();
        UnityEngine.Application.logMessageReceived += (text, trace, type) => { if (type == UnityEngine.LogType.Error) errors.Add(text); };
        Tap("City/PetUnrealPanel/Skin#2");
        Assert.True(Run(() => Panel<PetUnrealPanel>("City/PetUnrealPanel").unlockAutoLabel.text == string.Format(StormLocalization.Get("Pet_Unreal_UnlockLevel"), 2), 100));
        Assert.DoesNotContain(errors, e => e.Contains("isn't found"));
    }

    // The god beast's screen holds the soul slots and the way to compose them.
    [Fact]
    public void J33_ASoulIsInstalledInItsSlotAndThreeMakeOneOfTheNextLevelAndAShortOneIsBought()
    {
        Starter();
        Redeem("WELCOME2025");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 100, 300));
        Tap("City/MainCityUIPanel/Pet", "City/PetPanel/Soul2", "City/ChooseBeastSoulPanel/Select", "City/ChooseBeastSoulPanel/OK");
        Assert.True(Run(() => Role.SoulSlots[1] == 1001, 300));
        // The slot shows the soul installed in it.
        GodBeastEquipSoulCtrl slot = Panel<PetPanel>("City/PetPanel").soulList[1];
        Assert.True(Run(() => slot.attributeLabel.text == "1%", 300));
        // The installed soul leaves the bag: of the four, the three left make one of the next level.
        Assert.True(Run(() => GodBeastDataCenter.GetSoulCount(1001) == 3, 300));

        Tap("City/PetPanel/CompoundSoul", "City/CompoundBeastSoulPanel/Compound");
        Assert.True(Run(() => GodBeastDataCenter.GetSoulCount(1002) == 1, 300));
        Assert.Equal(0, GodBeastDataCenter.GetSoulCount(1001));
        // A missing one of the three tells where the soul is got.
        Tap("City/CompoundBeastSoulPanel/Stuff/Two");
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel"));
        // The new soul takes the slot (the installed one listed first): the one it held goes back to the bag, one short
        // of three bought.
        Tap("City/MaterialOriginPanel/Close", "City/CompoundBeastSoulPanel/Close");
        Do("wait 20", "tap City/PetPanel/Soul2");
        Assert.True(Open<ChooseBeastSoulPanel>("City/ChooseBeastSoulPanel"));
        Assert.Equal(1001, Panel<ChooseBeastSoulPanel>("City/ChooseBeastSoulPanel").listGrid.itemObjList[0].GetComponent<ChooseBeastSoulItemCtrl>().soulData?.tmpl.ID);
        Tap("City/ChooseBeastSoulPanel/Select#2", "City/ChooseBeastSoulPanel/OK");
        Assert.True(Run(() => Role.SoulSlots[1] == 1002 && GodBeastDataCenter.GetSoulCount(1001) == 1 && slot.attributeLabel.text == "2%", 300));
        Assert.Equal(0, GodBeastDataCenter.GetSoulCount(1002));
        Tap("City/PetPanel/CompoundSoul");
        Do("wait 5", "tap City/CompoundBeastSoulPanel/Buy");
        Assert.True(Run(() => GodBeastDataCenter.GetSoulCount(1002) == 1, 300));
        Assert.Equal(0, GodBeastDataCenter.GetSoulCount(1001));
        Assert.Equal(100 - 2 * 20, Role.Diamond);
    }

    [Fact]
    public void J34_AGiftAndAnInteractionRaiseTheFavorOfAHeroineTheRoleOwns()
    {
        Starter();
        Tap("City/Harem");
        Assert.True(Run(() => Heroines().Length == 2, 300));
        Settle();
        Assert.Equal("3/3", Panel<UIHaremPanel>("Harem/HaremPanel").interactLabel.text);
        Tap("Harem/HaremPanel/Picture");
        Assert.True(Open<UIHaremSinglePanel>("Harem/HaremSinglePanel"));
        Assert.Equal(1002, Panel<UIHaremSinglePanel>("Harem/HaremSinglePanel").currentData.haremdata.heroID);
        Tap("Harem/HaremSinglePanel/Reward");
        Assert.True(Run(() => Role.Favor[1002] == 150, 300));
        Assert.Equal(0, Role.ItemCount(50));
        Assert.True(Run(() => HaremDataCenter.HaremListdata.Exists(h => h.haremId == 1002 && h.favor == 150), 300));

        // With no gift left (its favor counted up), the gift shows where it is got.
        Assert.True(Run(() => Panel<UIHaremSinglePanel>("Harem/HaremSinglePanel").rateNum.text.StartsWith("[00ff00]150[-]"), 500));
        Tap("Harem/HaremSinglePanel/Reward");
        Assert.True(Open<MaterialOriginPanel>("City/MaterialOriginPanel"));
        Tap("City/MaterialOriginPanel/Close");

        // The dice pick the sleep event or the touch game; the touch game is won with ten red bubbles, each tapped once
        // while it floats (a bubble comes back to life after it died).
        Settle(100);
        Tap("Harem/HaremSinglePanel/Interact");
        HashSet<UIHaremGameTouchBubble> tapped = new HashSet<UIHaremGameTouchBubble>();
        List<UIHaremGameTouchBubble> Reds()
        {
            tapped.RemoveWhere(b => !b.isActive);
            UIHaremGameTouchPanel game = Panel<UIHaremGameTouchPanel>("Harem/UIHaremGameTouchPanel");
            return game == null ? new List<UIHaremGameTouchBubble>() : game.GetComponentsInChildren<UIHaremGameTouchBubble>().Where(b => b.bubbleType == UIHaremGameTouchBubble.EmBubbleType.Red).ToList();
        }
        while (Run(() => Role.Favor[1002] == 170 || Reds().Any(b => b.isActive && !tapped.Contains(b)), 3000) && Role.Favor[1002] != 170)
        {
            List<UIHaremGameTouchBubble> shown = Reds();
            UIHaremGameTouchBubble red = shown.First(b => b.isActive && !tapped.Contains(b));
            tapped.Add(red);
            Tap("Harem/UIHaremGameTouchPanel/Red#" + (shown.IndexOf(red) + 1));
        }
        Assert.Equal(170, Role.Favor[1002]);
        Assert.Equal(1, Role.Interactions);
    }

    // A heroine's hero drawn at the recruit is announced when the city shows again, the announcement flying to the harem.
    [Fact]
    public void J34_AHeroinesHeroDrawnAtTheRecruitIsAnnouncedBackInTheCity()
    {
        City();
        Redeem("HEROES2025");
        Tap("City/JuXianTai", "City/RecruitUIpanel/Junior/Ten");
        Assert.True(Open<UIRecruitResultPanel>("City/RecruitResultUIpanel"));
        if (!Role.OwnsHero(1004)) return; // ten draws of three heroes left her out (1.7%)
        Do(Enumerable.Repeat("tap City/RecruitResultUIpanel/Hero", 10).Append("tap City/RecruitResultUIpanel/Buttons/Ok").Append("tap City/RecruitUIpanel/Close").ToArray());
        Assert.True(Open<GetNewHaremHeroPanel>("City/GetNewHaremHeroPanel"));
        Tap("City/GetNewHaremHeroPanel");
        Settle(150);
        Assert.Empty(thrown);
    }

    [Fact]
    public void J34_ALockedHaremAndALockedHeroineShowTheirTips()
    {
        City();
        Tap("City/Harem");
        Assert.True(Run(() => Notice() == StormLocalization.Get("NewFunction_Tips_95"), 300));
        Assert.Null(Panel<UIHaremPanel>("Harem/HaremPanel"));

        Redeem("GROWUP25");
        Assert.True(Run(() => Role.Lv == 25 && RoleDataCenter.IsFunctionOpened(95), 300));
        NewFunctions();
        Tap("City/Harem");
        Assert.True(Run(() => Heroines().Length == 2, 300));
        Settle();
        int locked = Array.FindIndex(Heroines(), i => !i.activityData.isUnlock);
        Tap("Harem/HaremPanel/Picture#" + (locked + 1));
        Assert.True(Run(() => Tip("Harem_unHaveHaremTips"), 100));
        Assert.Null(Panel<UIHaremSinglePanel>("Harem/HaremSinglePanel"));
    }
}

// Job J02 from a new role's start: the beginners' guide's newbie battles with their story dialogues, then the main city.
public class GuideTests : GameSession
{
    public GuideTests() : base(guideFinished: false) { }

    [Fact]
    public void J02_ANewGuestPlaysTheNewbieBattlesAndTheirDialoguesAndReachesTheCityWithTheGuideSaved()
    {
        person = Script.FromArgs(new[] { "--guest", "--name", "Tester" });
        Assert.NotNull(global::Program.StartScene());
        foreach ((int dialogue, int wave) in new[] { (1001, 100000), (1002, 100000), (1003, 100001), (1004, 100001) })
        {
            Assert.True(Run(() => DialogueLogic.curDialogue?.dialogueID == dialogue && Panel<DialoguePanel>("Global/DialoguePanel") != null, 3000), "dialogue " + dialogue);
            // The words shown are the line's text, not its key.
            string key = DialogueLogic.GetDialogueTemplateVOByIndex(DialogueLogic.curDialogue.curContentIndex).textID;
            Assert.True(Run(() => string.Concat(Panel<DialoguePanel>("Global/DialoguePanel").dialogueShowCtrl.expressWords.GetComponentsInChildren<UILabel>()
                .Where(l => l.gameObject.activeInHierarchy).Select(l => l.text)) == StormLocalization.Get(key) && StormLocalization.Get(key) != key, 100), key);
            Assert.Equal(wave, Main.waveID);
            Do("tap Global/DialoguePanel/Words");
        }
        Assert.True(Run(() => Panel<FbJieSuanUIpanel>("Battle/FbJieSuanUIpanel") != null, 3000));
        Assert.True(LevelManagerBattle.isBattleWin);
        RoleState role = server.FindUser(1).Role;
        Assert.True(Run(() => (role.GuideStep, role.GuideDetailedStep) == (520, 2), 100));
        // The win panel's rewards (5 lord exp, 10 diamonds) are the role's.
        Assert.True(Run(() => (RoleDataCenter.roleInfoData.roleInfoBean.curExp, RoleDataCenter.roleInfoData.roleResBean.diamond) == (5, 10), 100));
        Assert.Equal((5, 10), (role.Exp, role.Diamond));

        Do("tap Battle/FbJieSuanUIpanel/winPanel/backBtn");
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null && role.Name == "Tester", 3000));
        Assert.True(Run(() => role.GuideDetailedStep == 3, 100));
        Assert.Equal(520, role.GuideStep);
        Assert.True(BeginnersGuideLogic.IsBeginnersGuideFinished());
    }

    [Fact]
    public void J02_ADialogueWhoseFirstLineHasABackgroundShowsIt()
    {
        person = Script.FromArgs(new[] { "--guest", "--name", "Tester" });
        Assert.NotNull(global::Program.StartScene());
        Assert.True(Run(() => DialogueLogic.curDialogue?.dialogueID == 1001 && Panel<DialoguePanel>("Global/DialoguePanel") != null, 3000));
        DialogueTemplateVODataCenter.instance.array.First(d => d.dialogueID == 1002).backGroundID = 9000046;
        Do("tap Global/DialoguePanel/Words");
        Assert.True(Run(() => DialogueLogic.curDialogue?.dialogueID == 1002 && Panel<DialoguePanel>("Global/DialoguePanel") != null, 3000));
        Assert.True(Panel<DialoguePanel>("Global/DialoguePanel").dialogueBackGround.gameObject.activeSelf);
    }
}
