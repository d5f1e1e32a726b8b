using Xunit;

// The start (job J01): from Main through the splash, the settings, the center, login and game servers (the stand-in)
// to the main city, as `./start --guest --name NAME` plays it.
public class StartTests : GameSession
{
    [Fact]
    public void ANewGuestReachesTheMainCityWithItsNameAndLevel()
    {
        Assert.True(ReachCity("--guest", "--name", "Zhao Yun"), "state " + Main.curState);
        Assert.True(Run(() => RoleDataCenter.roleInfoData.roleInfoBean.name == "Zhao Yun"));
        Settle();

        MainCityUIPanel city = Panel<MainCityUIPanel>("City/MainCityUIPanel");
        Assert.Equal(GameState.GS_CITY, Main.curState);
        Assert.True(LoginManager.isYKLogin);
        Assert.Equal("Zhao Yun", city.labelName.text);
        Assert.Equal("1", city.labelLevel.text);
        Assert.NotNull(Panel<UIPanelCtrlBase>("City/SceneUIPanelCity"));
        Assert.NotNull(Panel<UIPanelCtrlBase>("City/UITalkPanel"));
        Assert.Null(Panel<UIPanelCtrlBase>("Global/RenamePanel"));
    }
}
