using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ServerStandIn;
using UnityEngine;
using Xunit;

// The start (job J01): from Main through the splash, the settings, the center, login and game servers (the stand-in,
// in this process) to the main city, answered as the player answers `./start --guest --name NAME`.
public class StartTests : IDisposable
{
    readonly string assets = Path.Combine(Path.GetTempPath(), "start-tests-" + Guid.NewGuid().ToString("N"));
    readonly string assetsBefore = Environment.GetEnvironmentVariable("UNITY_ASSETS");
    readonly StandIn server;

    // The client finds the server through the packaged setting file: the test runs on a copy of Assets/ whose setting
    // names a free port, and the server takes its port from that setting as it does by default.
    public StartTests()
    {
        string real = Application.dataPath;
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        Directory.CreateDirectory(Path.Combine(assets, "StreamingAssets"));
        Directory.CreateSymbolicLink(Path.Combine(assets, "Resources"), Path.Combine(real, "Resources"));
        foreach (string entry in Directory.GetDirectories(Path.Combine(real, "StreamingAssets")))
            Directory.CreateSymbolicLink(Path.Combine(assets, "StreamingAssets", Path.GetFileName(entry)), entry);
        string setting = File.ReadAllText(Path.Combine(real, "StreamingAssets", "setting.txt"));
        File.WriteAllText(Path.Combine(assets, "StreamingAssets", "setting.txt"), setting.Replace(":" + StandIn.SettingPort() + "/", ":" + port + "/"));
        Environment.SetEnvironmentVariable("UNITY_ASSETS", assets);
        server = new StandIn(StandIn.SettingPort());
        server.Start();
    }

    public void Dispose()
    {
        PlayerLoopHost.Reset();
        server.Dispose();
        Environment.SetEnvironmentVariable("UNITY_ASSETS", assetsBefore);
        Directory.Delete(assets, true);
    }

    [Fact]
    public void ANewGuestReachesTheMainCityWithItsNameAndLevel()
    {
        Script person = Script.FromArgs(new[] { "--guest", "--name", "Zhao Yun" });
        Assert.NotNull(global::Program.StartScene());

        bool named = PlayerLoopHost.RunUntil(() =>
        {
            person.Step();
            Thread.Sleep(2);
            return Main.curState == GameState.GS_CITY && RoleDataCenter.roleInfoData.roleInfoBean.name == "Zhao Yun";
        }, 5000, 0.02f);
        PlayerLoopHost.RunUntil(() => false, 10, 0.02f);

        Assert.True(named, "state " + Main.curState + ", role \"" + RoleDataCenter.roleInfoData.roleInfoBean.name + "\"");
        MainCityUIPanel city = UIPanelManagerLocal.instance.GetPanelSimply("City/MainCityUIPanel") as MainCityUIPanel;
        Assert.True(city != null && city.isUIActive);
        Assert.Equal("Zhao Yun", city.labelName.text);
        Assert.Equal("1", city.labelLevel.text);
        Assert.True(UIPanelManagerLocal.instance.GetPanelSimply("City/SceneUIPanelCity").isUIActive);
        Assert.True(UIPanelManagerLocal.instance.GetPanelSimply("City/UITalkPanel").isUIActive);
        Assert.True(LoginManager.isYKLogin);
    }
}
