/*
 * Checks two parts of the engine loop against game code. TimerSchedule must fire a callback once,
 * timed by the wall clock while PlayerLoopHost runs frames. UIPanelManagerGlobal must open a panel
 * from a prefab text file that the test writes into a temporary Assets folder named by
 * UNITY_ASSETS.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class EngineTests
{
    [Fact]
    public void TimerScheduleCallsBackOnceWhenTheLoopReachesItsTime()
    {
        PlayerLoopHost.Reset();
        new GameObject("Main").AddComponent<TimerSchedule>();
        PlayerLoopHost.Frame(0.02f);

        int calls = 0;
        long firedAt = -1;
        Stopwatch clock = Stopwatch.StartNew();
        TimerSchedule.GetInstance().AddSchedule("engine", () => { calls++; firedAt = clock.ElapsedMilliseconds; }, 200);
        // A frame run right after scheduling must not fire the callback yet.
        PlayerLoopHost.Frame();
        Assert.Equal(0, calls);

        // Frames run with no time argument while the thread sleeps 10 ms between them, so the 200
        // passes in real time, measured by the stopwatch; the loop gives up after 5 s.
        while (calls == 0 && clock.ElapsedMilliseconds < 5000)
        {
            Thread.Sleep(10);
            PlayerLoopHost.Frame();
        }
        // Five more frames after the call show that it fired once and did not repeat.
        for (int i = 0; i < 5; i++) PlayerLoopHost.Frame();

        Assert.Equal(1, calls);
        Assert.InRange(firedAt, 200, 5000);
    }

    // A panel view as Resources holds it: the reference set in the view points at the clone's own child, and the
    // serialized field the view leaves empty gets a blank child, so that the panel's code runs.
    [Fact]
    public void PanelOpenedFromItsViewRunsWithTheFieldsTheViewLeavesEmpty()
    {
        string assets = Path.Combine(Path.GetTempPath(), "engine-tests-" + Guid.NewGuid().ToString("N"), "Assets");
        Directory.CreateDirectory(Path.Combine(assets, "Resources", "PanelPrefab", "Test"));
        // Indentation makes children, a "- field = value" line sets a serialized field, and
        // @Frame/Info refers to the child at that path.
        File.WriteAllText(Path.Combine(assets, "Resources", "PanelPrefab", "Test", "UIHelpPanel.prefab"),
            "UIHelpPanel : UIPanel, UIHelpPanel\n" +
            "  - _nLayer = 3\n" +
            "  - lblHelpInfo = @Frame/Info\n" +
            "  Frame\n" +
            "    Info : UILabel\n");
        // The old value is restored in finally, and the whole temp folder, the parent of Assets,
        // is deleted, so neither outlives the test.
        string before = Environment.GetEnvironmentVariable("UNITY_ASSETS");
        Environment.SetEnvironmentVariable("UNITY_ASSETS", assets);
        try
        {
            PlayerLoopHost.Reset();
            UIPanelManagerGlobal manager = PlayerLoopHost.Spawn("UI Root", typeof(UIPanelManagerGlobal)).GetComponent<UIPanelManagerGlobal>();

            // Test/UIHelpPanel is looked up under Resources/PanelPrefab, where the file was
            // written; the second argument becomes the label's text.
            UIHelpPanel panel = (UIHelpPanel)manager.OpenPanel("Test/UIHelpPanel", "How to play");

            Assert.Equal(manager._root.transform, panel.transform.parent);
            Assert.Equal(3, panel._nLayer);
            Assert.Same(panel.transform.Find("Frame/Info").GetComponent<UILabel>(), panel.lblHelpInfo);
            Assert.Equal("How to play", panel.lblHelpInfo.text);
            // The prefab does not list closeAnim, so it is the blank child, named after the field
            // and parented to the panel.
            Assert.Equal("closeAnim", panel.closeAnim.name);
            Assert.Equal(panel.transform, panel.closeAnim.parent);
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_ASSETS", before);
            Directory.Delete(Path.GetDirectoryName(assets), true);
        }
    }
}
