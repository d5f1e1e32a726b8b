using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using ServerStandIn;
using UnityEngine;

// The program as a person meets it: a copy of Assets/ whose setting file names a free port, the server stand-in on that
// port in this process, the player's start scene, and the player's person (Script) answering the panels. A job's test
// derives from it, reaches the main city, then plays the job's steps.
public abstract class GameSession : IDisposable
{
    readonly string assets = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    readonly string assetsBefore = Environment.GetEnvironmentVariable("UNITY_ASSETS");
    protected readonly StandIn server;
    // One port for the whole run: the client keeps the addresses it was given in statics, as the program does from
    // one login to the next, so each test's server takes the same port.
    static readonly int port = FreePort();
    protected Script person;
    // What a person would see go wrong in the run: an exception, or a table row, text or file the code looks up and
    // doesn't find. The session fails on them when it ends.
    protected readonly List<string> faults = new List<string>();

    protected GameSession(bool guideFinished = true)
    {
        string real = Application.dataPath;
        Directory.CreateDirectory(Path.Combine(assets, "StreamingAssets"));
        Directory.CreateSymbolicLink(Path.Combine(assets, "Resources"), Path.Combine(real, "Resources"));
        foreach (string entry in Directory.GetDirectories(Path.Combine(real, "StreamingAssets")))
            Directory.CreateSymbolicLink(Path.Combine(assets, "StreamingAssets", Path.GetFileName(entry)), entry);
        foreach (string entry in Directory.GetFiles(Path.Combine(real, "StreamingAssets")))
            if (Path.GetFileName(entry) != "setting.txt") File.CreateSymbolicLink(Path.Combine(assets, "StreamingAssets", Path.GetFileName(entry)), entry);
        string setting = File.ReadAllText(Path.Combine(real, "StreamingAssets", "setting.txt"));
        File.WriteAllText(Path.Combine(assets, "StreamingAssets", "setting.txt"), setting.Replace(":" + StandIn.SettingPort() + "/", ":" + port + "/"));
        Environment.SetEnvironmentVariable("UNITY_ASSETS", assets);
        // The test's own device: its saved settings and the game's error file stay with the test.
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT", Path.Combine(assets, "persistent"));
        server = new StandIn(port, guideFinished);
        server.Start();
        Application.logMessageReceived += NoteFault;
    }

    void NoteFault(string text, string trace, LogType type)
    {
        if (type == LogType.Exception || text.Contains("isn't found") || text.Contains("Load Failed")) faults.Add(text);
    }

    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int free = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return free;
    }

    public void Dispose()
    {
        // The game's statics outlive the scene, as they do in the program from one login to the next: the session
        // ends as a person's does, logging out through the program's own path, so that the next test starts from
        // what a logout leaves.
        PlayerLoopHost.RunUntil(() => !LoadingManager.IsLoading() && AssetBundleLoader.IsLoadAssetOver(), 500, 0.02f);
        if (Main.curState != GameState.GS_NONE && Main.curState != GameState.GS_SPLASH && Main.curState != GameState.GS_LOGIN)
        {
            Main.ReturnTOLogin(true, true);
            PlayerLoopHost.RunUntil(() => !LoadingManager.IsLoading() && LoginManager.curLoginState == LoginState.LS_CHOOSE_LOGIN_TYPE, 500, 0.02f);
        }
        PlayerLoopHost.Reset();
        server.Dispose();
        Environment.SetEnvironmentVariable("UNITY_ASSETS", assetsBefore);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT", null);
        Directory.Delete(assets, true);
        Application.logMessageReceived -= NoteFault;
        Xunit.Assert.Empty(faults);
    }

    // Starts the program with the player's options (a new guest by default) and runs it until the main city is open.
    protected bool ReachCity(params string[] args)
    {
        person = Script.FromArgs(args.Length > 0 ? args : new[] { "--guest", "--name", "Tester" });
        if (global::Program.StartScene() == null) return false;
        return Run(() => Main.curState == GameState.GS_CITY && Panel<MainCityUIPanel>("City/MainCityUIPanel") != null, 5000);
    }

    // Plays the person's steps, one frame at a time, until the condition holds; the server answers in real time, and the
    // condition is read between two of its answers.
    protected bool Run(Func<bool> until, int maxFrames = 2000)
    {
        return PlayerLoopHost.RunUntil(() =>
        {
            person.Step();
            Thread.Sleep(2);
            lock (server) return until();
        }, maxFrames, 0.02f);
    }

    // Runs a few frames more, so that the replies of what was asked last have arrived.
    protected void Settle(int frames = 20) => Run(() => false, frames);

    // Queues the person's steps (the player's script lines: "tap PATH", "input PATH TEXT", "wait N" ...).
    protected void Do(params string[] steps) => person.Enqueue(steps);

    // The floating tips shown, then those still queued, since the last call.
    protected static List<string> TakeTips()
    {
        Script.WatchTips();
        Queue<FlowTextData> queue = (Queue<FlowTextData>)typeof(UIPopTipsManager).GetField("dataList", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        List<string> tips = new List<string>(Script.TipsShown);
        foreach (FlowTextData queued in queue) tips.Add(queued.text);
        Script.TipsShown.Clear();
        queue.Clear();
        return tips;
    }

    // The open panel at the path, or null.
    protected static T Panel<T>(string path) where T : UIPanelCtrlBase
    {
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance != null ? UIPanelManagerLocal.instance.GetPanelSimply(path) : null;
        if (panel == null && UIPanelManagerGlobal.instance != null) panel = UIPanelManagerGlobal.instance.GetPanelSimply(path);
        return panel != null && panel.isUIActive ? panel as T : null;
    }
}
