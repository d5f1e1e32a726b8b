// Stand-in for the Unity player: makes what the start scene holds (the main camera, high above the levels' ground (y = 0)
// looking down on it, with its building filter camera, the UI roots carrying UIPanelManagerGlobal (with the floating
// tips' UIPopTipsManager and the full-screen UI background, UIScreenBackgroundMessage) and UIPanelManagerLocal with their
// cameras, the object carrying Main and the game's managers that no code adds: TDDebug, AssetBundleLoader,
// ResourceManager, DownloadCondition, GameSettingData, SplashManager) and runs the frame loop until --frames N have
// run or it is stopped (Ctrl-C, or the quit step); between frames the person at the screen acts (Script.cs).
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = -1;
        int at = Array.IndexOf(args, "--frames");
        if (at >= 0 && (at + 1 >= args.Length || !int.TryParse(args[at + 1], out frames)))
        {
            Console.Error.WriteLine(Usage);
            return 1;
        }
        Script script;
        try { script = Script.FromArgs(args); }
        catch (Exception e) when (e is ArgumentException || e is System.IO.IOException)
        {
            Console.Error.WriteLine(e.Message + "\n" + Usage);
            return 1;
        }

        Type main = StartScene();
        if (main == null) return 2;

        bool stop = false;
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop = true; };
        int run = 0;
        while (!stop && !script.Quit && !PlayerLoopHost.QuitRequested && (frames < 0 || run < frames))
        {
            PlayerLoopHost.Frame();
            run++;
            try { script.Step(); }
            catch (ArgumentException e) { Console.Error.WriteLine("player: " + e.Message); break; }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
            Thread.Sleep(1000 / fps);
        }

        if (script.PrintAtEnd) Script.PrintOpenPanels();
        object state = main.GetField("curState", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
        Console.Error.WriteLine("player: " + run + " frames run" + (state != null ? ", game state " + state : "") + ".");
        return 0;
    }

    // Makes what the start scene holds; the type of Main, or null while Main is left out of the build.
    public static Type StartScene()
    {
        Assembly game = Assembly.Load("Game");
        Type main = game.GetTypes().FirstOrDefault(t => t.Name == "Main" && t.Namespace == null);
        if (main == null)
        {
            Console.Error.WriteLine("player: class Main is still left out of the build (src/NotYetBuilding.props); nothing to start.");
            return null;
        }

        int ui = LayerMask.NameToLayer("UI");
        GameObject mainCamera = Make("Main Camera", "MainCamera", 0, null, typeof(Camera));
        mainCamera.GetComponent<Camera>().cullingMask = ~(1 << ui);
        mainCamera.transform.position = new Vector3(0f, 4000f, 0f);
        mainCamera.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
        // Its first child: the camera that draws a building being unlocked (IrregularObjectBorderGlint), shown only then.
        Make("Building Filter Camera", "Untagged", 0, mainCamera.transform, typeof(Camera)).SetActive(false);

        Type manager = game.GetTypes().FirstOrDefault(t => t.Name == "UIPanelManagerGlobal");
        if (manager == null) Console.Error.WriteLine("player: UIPanelManagerGlobal is left out of the build; the scene has no UI root.");
        else
        {
            GameObject root = Make("UI Root", "Untagged", ui, null, Ngui("UIRoot"), Ngui("UIPanel"), manager);
            // The loading flower and the full-screen input blocker wait hidden until the game shows them.
            Component global = root.GetComponent(manager);
            ((GameObject)manager.GetField("flowerGo").GetValue(global)).SetActive(false);
            ((Component)manager.GetField("forceInputCtrl").GetValue(global)).gameObject.SetActive(false);
            Camera uiCamera = Make("Camera", "Untagged", ui, root.transform, typeof(Camera), Ngui("UICamera")).GetComponent<Camera>();
            uiCamera.orthographic = true;
            uiCamera.orthographicSize = 1f;
            uiCamera.cullingMask = 1 << ui;
            uiCamera.clearFlags = CameraClearFlags.Depth;
            // Behind the panels, the full-screen background that takes the touches no widget takes.
            Make("Background", "Untagged", ui, root.transform, typeof(BoxCollider), game.GetType("UIScreenBackgroundMessage"));
            // The money bar that the pages show above themselves (UIMoneyPanel.ShowMoney).
            UnityEngine.Object.Instantiate(Resources.Load("GameCtrl/UIMoneyPanel"), root.transform);

            // The floating tips, made from the fly-tip template as they rise above the panels.
            Type tips = game.GetType("UIPopTipsManager");
            GameObject pop = new GameObject("PopTips");
            pop.SetActive(false);
            pop.layer = ui;
            pop.transform.SetParent(root.transform, false);
            Component popTips = pop.AddComponent(tips);
            tips.GetField("flyTipsPrefab").SetValue(popTips, Resources.Load("GameCtrl/FlyTips"));
            PlayerLoopHost.FillEmptyFields(pop);
            ((Component)tips.GetField("popTipsCtrl").GetValue(popTips)).gameObject.SetActive(false);
            pop.SetActive(true);
        }

        Type local = game.GetTypes().FirstOrDefault(t => t.Name == "UIPanelManagerLocal");
        if (local != null)
        {
            // The scenes' panels: it outlives the levels, whose managers only release its panels.
            GameObject root = Make("UI Root (Local)", "Untagged", ui, null, Ngui("UIRoot"), Ngui("UIPanel"), local);
            Camera localCamera = Make("Camera", "Untagged", ui, root.transform, typeof(Camera), Ngui("UICamera")).GetComponent<Camera>();
            localCamera.orthographic = true;
            localCamera.orthographicSize = 1f;
            localCamera.cullingMask = 1 << ui;
            localCamera.clearFlags = CameraClearFlags.Depth;
            localCamera.depth = -1f;
        }

        GameObject mainObject = Make("Main", "Untagged", 0, null, game.GetType("TDDebug"), game.GetType("AssetBundleLoader"),
            game.GetType("ResourceManager"), game.GetType("DownloadCondition"), game.GetType("GameSettingData"), main);
        main.GetField("BundleVersion").SetValue(mainObject.GetComponent(main), BundleVersion);

        // The splash object makes the loading and download managers from their templates, and leaves the input, atlas
        // and audio managers to the Resources prefabs it falls back to.
        Type splashType = game.GetType("SplashManager");
        GameObject splash = new GameObject("Splash");
        splash.SetActive(false);
        Component splashManager = splash.AddComponent(splashType);
        splashType.GetField("loadingMgrPrefab").SetValue(splashManager, Resources.Load("GameCtrl/LoadingMgr"));
        splashType.GetField("downloadMgrPrefab").SetValue(splashManager, Resources.Load("GameCtrl/DownloadMgr"));
        splash.SetActive(true);
        return main;
    }

    // The app's version, as the start scene's Main holds it.
    const string BundleVersion = "2.5.0";

    const string Usage = "usage: Player [--frames N] [--guest | --account NAME PASSWORD | --register NAME PASSWORD] [--name ROLE]\n" +
        "              [--channel N] [--click PANEL/METHOD]... [--script FILE] [--print]";

    static Type Ngui(string name) => Type.GetType(name + ", Stubs");

    // An object as a scene file holds it: its components added while it is inactive, its empty serialized
    // fields filled as Instantiate fills them (and those of the objects that gives them: the blocker's label ...), then
    // activated (Awake, OnEnable).
    static GameObject Make(string name, string tag, int layer, Transform parent, params Type[] components)
    {
        GameObject g = new GameObject(name);
        g.SetActive(false);
        g.tag = tag;
        g.layer = layer;
        if (parent != null) g.transform.SetParent(parent, false);
        foreach (Type t in components) if (t != null) g.AddComponent(t);
        PlayerLoopHost.FillEmptyFields(g);
        PlayerLoopHost.FillEmptyFields(g);
        g.SetActive(true);
        return g;
    }
}
