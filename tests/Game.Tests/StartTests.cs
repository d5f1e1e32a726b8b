/*
 * Plays whole sessions against GameSession's server, with a script of taps and inputs (person)
 * driving the client while the tests wait on game state and panels. The start tests reach the main
 * city as a guest and try password recovery on an unknown account. The logout test switches users
 * twice in one run. The rename test checks the diamond cost of a second and a third naming against
 * the server's record of the role.
 */
using System.Collections.Generic;
using System.Linq;
using ServerStandIn;
using Xunit;

// The start (job J01): from Main through the splash, the settings, the center, login and game servers (the stand-in)
// to the main city, as `./start --guest` plays it.
public class StartTests : GameSession
{
    [Fact]
    public void ANewGuestReachesTheMainCityAndTypesItsOwnNameAndHasItsLevel()
    {
        // The failure message carries the state reached, so a stuck start shows where it stopped.
        Assert.True(ReachCity("--guest"), "state " + Main.curState);
        // The rename panel offers a name before the player types, so the test waits for a
        // non-empty label before typing over it.
        Assert.True(Run(() => Panel<UIRenamePanel>("Global/RenamePanel")?.inputName.label.text.Length > 0, 300));
        Do("input Global/RenamePanel/Group/inputName Zhao Yun", "tap Global/RenamePanel/Group/OK");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Zhao Yun"));
        Settle();

        MainCityUIPanel city = Panel<MainCityUIPanel>("City/MainCityUIPanel");
        Assert.Equal(GameState.GS_CITY, Main.curState);
        Assert.True(LoginManager.isYKLogin);
        Assert.Equal("Zhao Yun", city.labelName.text);
        // A new role starts at level 1.
        Assert.Equal("1", city.labelLevel.text);
        Assert.NotNull(Panel<UIPanelCtrlBase>("City/SceneUIPanelCity"));
        Assert.NotNull(Panel<UIPanelCtrlBase>("City/UITalkPanel"));
        Assert.Null(Panel<UIPanelCtrlBase>("Global/RenamePanel"));
    }

    [Fact]
    public void J01_ForgotPasswordOnAnUnknownAccountShowsTheServersUserUnknownNotice()
    {
        // An empty script, so only the steps below drive the login screen.
        person = Script.FromArgs(new string[0]);
        Assert.NotNull(global::Program.StartScene());
        Do("tap Login/ChooseLoginTypePanel/AccountLogin", "tap Login/LoginAndRegistpanel/ForgetPassword", "input Login/FindPasswordpanel/inputAccount nobody01",
            "input Login/FindPasswordpanel/inputPhoneNumber 13800000000", "tap Login/FindPasswordpanel/FindPassword");
        string key = EmErrorNotice.FINDPASSWORD_USER_ISNULL.ToString();
        Assert.True(Run(() => Panel<UIFindPasswordpanel>("Login/FindPasswordpanel")?.lblErrorNotice.text == StormLocalization.Get(key), 500));
        // Get gives back the key when no text exists. This check proves the awaited notice was a
        // real text and not the bare key.
        Assert.NotEqual(key, StormLocalization.Get(key));
    }
}

// Switching the user (job J04: the settings' switch-user button) and logging in again, in one run of the program.
public class LogoutTests : GameSession
{
    /// <summary>
    /// Logging in again goes through the whole start, so it gets up to 3000 frames.
    /// </summary>
    bool InCity() => Run(() => Main.curState == GameState.GS_CITY && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 3000);

    [Fact]
    public void AGuestSwitchesBackToItselfThenToANewAccountWithItsOwnRole()
    {
        List<string> thrown = new List<string>();
        // Exceptions logged during both switches are collected, and there must be none at the end.
        UnityEngine.Application.logMessageReceived += (text, trace, type) => { if (type == UnityEngine.LogType.Exception) thrown.Add(text); };
        Assert.True(ReachCity("--guest", "--name", "Zhao Yun"));
        long guest = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
        Do("tap City/MainCityUIPanel/roleImg", "tap City/CharacterDetailsInfoPanel/Setting", "tap City/SetUpPanel/SwitchUser");
        Assert.True(Run(() => Main.curState == GameState.GS_LOGIN, 500));
        // The person is still the guest script, so this login returns to the same guest role.
        Assert.True(InCity(), "state " + Main.curState);
        Assert.Equal(guest, RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        Assert.True(LoginManager.isYKLogin);

        Do("tap City/MainCityUIPanel/roleImg", "tap City/CharacterDetailsInfoPanel/Setting", "tap City/SetUpPanel/SwitchUser");
        Assert.True(Run(() => Main.curState == GameState.GS_LOGIN, 500));
        // Swapping the script while at the login screen makes the next login register a new
        // account named Ma Chao.
        person = Script.FromArgs(new[] { "--register", "machao01", "secret01", "--name", "Ma Chao" });
        Assert.True(InCity(), "state " + Main.curState);
        Assert.True(Run(() => Panel<MainCityUIPanel>("City/MainCityUIPanel").labelName.text == "Ma Chao"));
        Assert.NotEqual(guest, RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        Assert.False(LoginManager.isYKLogin);
        // The server then holds two users with a role: the guest's and the new account's.
        Assert.Equal(2, server.Users.Count(u => u.Role != null));
        Assert.Empty(thrown);
    }
}

// Naming the role (job J03): the first naming is free, a later one costs PlayerRenameTemplateVO's diamonds.
public class RenameTests : GameSession
{
    [Fact]
    public void ARenameAfterTheFirstNamingCostsDiamondsAndOneBeyondThemIsNotSent()
    {
        // Inserted at the front of loading, so the role gets 150 diamonds and its resources are
        // sent before the other loading steps.
        server.Loading.Insert(0, call => { call.Role.Diamond = 150; Goods.SendRes(call); });
        Assert.True(ReachCity("--guest", "--name", "Zhao Yun"));
        RoleState role = server.FindUser(1).Role;
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Zhao Yun"));
        // The first naming left the 150 diamonds whole, and renamecount counts it as 1.
        Assert.Equal(150, role.Diamond);
        Assert.Equal(1, RoleDataCenter.roleInfoData.roleInfoBean.renamecount);

        person = Script.FromArgs(new[] { "--name", "Ma Chao" });
        Do("tap City/MainCityUIPanel/roleImg", "tap City/CharacterDetailsInfoPanel/ChangeName");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Ma Chao", 500));
        // The second naming took 100 on the server (150 - 100 = 50), and the client's own count
        // follows.
        Assert.Equal(50, role.Diamond);
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleResBean.diamond == 50));
        Assert.Equal(2, RoleDataCenter.roleInfoData.roleInfoBean.renamecount);

        person = Script.FromArgs(new[] { "--name", "Guan Yu" });
        Do("tap City/MainCityUIPanel/roleImg", "tap City/CharacterDetailsInfoPanel/ChangeName");
        // The third naming would cost 200 against the 50 held, so the client opens
        // MaterialOriginPanel instead of sending it. The server's name and diamonds stay as they
        // were.
        Assert.True(Run(() => Panel<MaterialOriginPanel>("City/MaterialOriginPanel") != null, 500));
        Assert.Equal("200", Panel<UIRenamePanel>("Global/RenamePanel").lblConsumeDiamond.text);
        Settle();
        Assert.Equal("Ma Chao", role.Name);
        Assert.Equal(50, role.Diamond);
    }
}
