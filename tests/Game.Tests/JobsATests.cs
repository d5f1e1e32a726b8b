using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServerStandIn;
using Xunit;

// Jobs J02-J05, J33, J34, J44 from the main city: the guide and new functions, the profile, settings, world chat, pets,
// the harem, invitations and gift codes.
public class JobsATests : GameSession
{
    RoleState Role => server.FindUser(1).Role;

    // The floating tips the code has asked for since the last call (UIPopTipsManager queues them).
    static List<string> Tips()
    {
        Queue<FlowTextData> queue = (Queue<FlowTextData>)typeof(UIPopTipsManager).GetField("dataList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        List<string> tips = queue.Select(t => t.text).ToList();
        queue.Clear();
        return tips;
    }

    bool Open<T>(string path) where T : UIPanelCtrlBase => Run(() => Panel<T>(path) != null, 300);

    // The main city, once the new role has its name.
    void City()
    {
        Assert.True(ReachCity());
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Tester", 500));
        Settle();
        Tips();
    }

    [Fact]
    public void J03_TheProfileShowsTheRoleAndTheHeadIconBecomesAnOwnedHero()
    {
        City();
        Do("click City/MainCityUIPanel/OnRoleDetailBtnClicked");
        Assert.True(Open<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel"));
        Settle();
        CharacterDetailsInfoPanel details = Panel<CharacterDetailsInfoPanel>("City/CharacterDetailsInfoPanel");
        Assert.Equal("Tester", details.labelName.text);
        Assert.Equal("Lv.1", details.labelLevel.text);
        Assert.Equal("UID:" + Role.Key, details.labelUID.text);

        int before = Role.Image;
        Do("click City/CharacterDetailsInfoPanel/OnBtnChangeIconClicked", "wait-panel City/ChangeIconPanel", "wait 5",
            "click City/ChangeIconPanel/HeroIconItemCtrl.OnClick", "click City/ChangeIconPanel/onChangeIconOKClick");
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.image != before, 300));
        List<int> owned = Role.Heroes.Select(h => HeroTemplateVODataCenter.GetTemplateVO(h.heroId).piture).ToList();
        Assert.Contains(RoleDataCenter.roleInfoData.roleInfoBean.image, owned);
        Assert.Equal(Role.Image, RoleDataCenter.roleInfoData.roleInfoBean.image);
    }

    [Fact]
    public void J04_SettingsSwitchTheMusicAndTheGuestBindsAnAccountThatLogsBackInToTheRole()
    {
        City();
        bool music = AudioMgr.GetMusicOnOff;
        Do("click City/MainCityUIPanel/OnRoleDetailBtnClicked", "click City/CharacterDetailsInfoPanel/OnSettingBtnClicked",
            "click City/SetUpPanel/SetMusic", "click City/SetUpPanel/AccountBind", "wait-panel Login/BindAccountRegistpanel",
            "input Login/BindAccountRegistpanel/UINormalRegistpanel.inputAccount tester01", "input Login/BindAccountRegistpanel/UINormalRegistpanel.inputPassword secret01",
            "input Login/BindAccountRegistpanel/UINormalRegistpanel.inputPhoneNumber 13800000000", "click Login/BindAccountRegistpanel/UINormalRegistpanel.OnRegistClicked");
        Assert.True(Run(() => server.FindUser(2)?.Role != null, 500));
        Assert.True(Run(() => Panel<UIBindAccountRegistpanel>("Login/BindAccountRegistpanel") == null, 100));
        Assert.Same(Role, server.FindUser(2).Role);
        Assert.False(LoginManager.isYKLogin);
        Assert.Contains(StormLocalization.GetGULK("Login_bindAccountSuccess"), Tips());
        Assert.NotEqual(music, AudioMgr.GetMusicOnOff);

        Do("click City/SetUpPanel/LogoutAccount", "wait-panel Login/LoginAndRegistpanel",
            "input Login/LoginAndRegistpanel/UINormalLoginpanel.popupListAccount.inputAccount tester01",
            "input Login/LoginAndRegistpanel/UINormalLoginpanel.inputPassword secret01", "click Login/LoginAndRegistpanel/UINormalLoginpanel.OnLoginClicked");
        Assert.True(Run(() => Main.curState == GameState.GS_LOGIN, 500), "state " + Main.curState);
        Assert.True(Run(() => Main.curState == GameState.GS_CITY && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 3000), "state " + Main.curState + " " + LoginManager.curLoginState);
        Assert.Equal("Tester", RoleDataCenter.roleInfoData.roleInfoBean.name);
        Assert.False(LoginManager.isYKLogin);
    }
}
