// Stand-in for the Unity player: the person at the screen. Steps run in order between frames:
//   tap PATH                             touches the object at PATH as NGUI's UICamera delivers a touch: OnPress(true),
//                                        OnPress(false), OnClick; only an active object with an enabled collider takes
//                                        the touch; on an object of the scene, outside the UI roots, the screen is
//                                        touched at its place, as touch does
//   touch PATH                           touches the screen at the place of an object of the scene, where no widget is:
//                                        the full-screen UI background takes OnPress(true), OnPress(false), OnClick and
//                                        passes them on to InputManager, which raycasts the scene there and passes them
//                                        on to the collider it hits (a building's part: OnPressEvent, OnMouseClickEvent;
//                                        in a PvE battle a tower, InputManager.ClickTower, or the ground: a selected hero
//                                        skill is cast at that point)
//   drag PATH PATH                       drags the first object onto the second: OnPress, OnDragStart, OnDrag, OnDragEnd,
//                                        OnPress(false), then OnDrop on the object under the finger; on an object of the
//                                        scene the finger is on the UI background (a skill's button dragged onto a point
//                                        of the ground; a swipe of the scene, its drag events passed on to InputManager)
//   click PANEL/[Component.]Method       calls a method of the panel's components once the panel is open
//   input PANEL/[Component.]field TEXT   sets the value of a field's control (a UIInput's text, a UIToggle's state);
//   input PATH TEXT                      or types into the UIInput (or sets the UIToggle) of the object at PATH
//                                        (each dropped with a note when its panel isn't open within a few seconds)
//   wait N                               lets N frames run
//   wait-panel PANEL                     waits until the panel is open
//   print PANEL                          prints the labels the panel shows, once it is open
//                                        (both give up with a note when it isn't open within half a minute or so)
//   quit                                 stops the player
// PANEL is a panel's path (as UIPanelDefine names it, e.g. City/MainCityUIPanel). PATH names an object as a person sees
// it: PANEL/name/name..., each name that of an object somewhere under the one before (a clone's "(Clone)" left off),
// name#N the N-th shown of that name (the 2nd row: Item#2); or ROOT/name... for an object of the loaded scene
// (City/Arena: the city's arena building) or of the UI root (UIMoneyPanel/...). A tap or drag waits for its objects
// to be shown, and is dropped with a note when they aren't within a few seconds. A step that throws is reported and
// dropped. The person's touches come one a frame. Each floating tip is printed as it shows ("tip: TEXT"), and a notice
// as it opens ("notice: TEXT"). The login answers (--guest, --account, --register) are given to the login panels each
// time one of them opens, through the panels' own handlers; the
// role's name (--name), if given, is typed into the rename panel each time it shows and saved with its OK. The device
// (Device.cs; --channel N) answers the game before the person acts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Script
{
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    readonly Queue<string> steps = new Queue<string>();
    readonly List<KeyValuePair<string, string[]>> answers = new List<KeyValuePair<string, string[]>>();
    readonly HashSet<string> answered = new HashSet<string>();
    string name;
    readonly Device device = new Device();
    int waitUntil = -1;
    public bool PrintAtEnd;
    public bool Quit;

    // The player's options; null when they are wrong.
    public static Script FromArgs(string[] args)
    {
        Script s = new Script();
        for (int i = 0; i < args.Length; i++)
        {
            string Next() => ++i < args.Length ? args[i] : throw new ArgumentException(args[i - 1] + " needs a value");
            switch (args[i])
            {
                case "--frames": Next(); break;
                case "--click": s.steps.Enqueue("click " + Next()); break;
                case "--script": foreach (string line in File.ReadAllLines(Next())) if (line.Trim().Length > 0 && !line.StartsWith("#")) s.steps.Enqueue(line.Trim()); break;
                case "--print": s.PrintAtEnd = true; break;
                case "--name": s.name = Next(); break;
                case "--channel": s.device.Channel = int.TryParse(Next(), out int channel) ? channel : throw new ArgumentException("--channel needs a number"); break;
                case "--guest":
                    s.Answer("Login/ChooseLoginTypePanel", "click YKLogin");
                    s.Answer("Global/GuestRegistNotice", "click OnYKLoginClicked");
                    break;
                case "--account":
                    string account = Next(), password = Next();
                    s.Answer("Login/ChooseLoginTypePanel", "click AccountLogin");
                    s.Answer("Login/LoginAndRegistpanel", "input UINormalLoginpanel.popupListAccount.inputAccount " + account,
                        "input UINormalLoginpanel.inputPassword " + password, "click UINormalLoginpanel.OnLoginClicked");
                    break;
                case "--register":
                    string user = Next(), secret = Next();
                    s.Answer("Login/ChooseLoginTypePanel", "click AccountLogin");
                    s.Answer("Login/LoginAndRegistpanel", "click UINormalLoginpanel.OnRegistClicked", "input UINormalRegistpanel.inputAccount " + user,
                        "input UINormalRegistpanel.inputPassword " + secret, "input UINormalRegistpanel.inputPhoneNumber 13800000000",
                        "input UINormalRegistpanel.toggleAgreenment true", "click UINormalRegistpanel.OnRegistClicked");
                    break;
                default: throw new ArgumentException("unknown option " + args[i]);
            }
        }
        if (s.answers.Count > 0)
        {
            s.Answer("Login/UILoginServerPanel", "click EnterGame");
            // A login asked for: the saved one is forgotten, so that the login panels open.
            foreach (string key in new[] { "FBLX_IsYKLogin", "FBLX_LoginAccount", "FBLX_LoginPassword" }) PlayerPrefs.DeleteKey(key);
        }
        return s;
    }

    // More steps, run after those already queued.
    public void Enqueue(params string[] lines) { foreach (string line in lines) steps.Enqueue(line); }

    void Answer(string panel, params string[] commands) => answers.Add(new KeyValuePair<string, string[]>(panel, commands));

    // After each frame: answers the panels that have opened since the last frame, then runs the steps that can run; not
    // while the game blocks the screen (the loading flower, the full-screen input blocker).
    public void Step()
    {
        device.Step();
        if (Blocked()) return;
        foreach (KeyValuePair<string, string[]> answer in answers)
        {
            bool open = Panel(answer.Key) != null;
            if (open && answered.Add(answer.Key)) foreach (string command in answer.Value) Run(answer.Key + " " + command);
            if (!open) answered.Remove(answer.Key);
        }
        if (Panel("Global/RenamePanel") == null) answered.Remove("Global/RenamePanel");
        else if (name != null && Find("Global/RenamePanel/Group/OK") is GameObject ok && ok.activeInHierarchy && answered.Add("Global/RenamePanel"))
        {
            Run("input Global/RenamePanel/Group/inputName " + name);
            Run("tap Global/RenamePanel/Group/OK");
        }
        WatchTips();
        // One touch (tap, drag, click, input) a frame, as a person's hand gives them; waits and prints take none.
        while (!Quit && steps.Count > 0)
        {
            string step = steps.Peek();
            try
            {
                if (!Run(step)) break;
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            steps.Dequeue();
            waited = 0;
            if (!step.StartsWith("wait") && !step.StartsWith("print") && !step.StartsWith("quit")) break;
        }
    }

    // Runs one step, or an answer given as "PANEL verb member [text]"; false while it has to wait.
    bool Run(string line)
    {
        string[] words = line.Split(' ', 2);
        string verb = words[0], rest = words.Length > 1 ? words[1] : "";
        string panelPath = null;
        if (verb.Contains('/'))
        {
            panelPath = verb;
            words = rest.Split(' ', 2);
            verb = words[0];
            rest = panelPath + "/" + (words.Length > 1 ? words[1] : "");
        }
        switch (verb)
        {
            case "wait":
                if (waitUntil < 0) waitUntil = Time.frameCount + int.Parse(rest);
                if (Time.frameCount < waitUntil) return false;
                waitUntil = -1;
                return true;
            case "wait-panel":
            case "print":
                Component shown = Panel(rest);
                if (shown == null)
                {
                    if (++waited < PanelWaitFrames) return false;
                    Console.Error.WriteLine("player: " + verb + " " + rest + ": the panel isn't open");
                    return true;
                }
                if (verb == "print") Print(rest, shown);
                return true;
            case "quit":
                Quit = true;
                return true;
            case "tap":
            case "touch":
            case "drag":
                string[] paths = verb == "drag" ? rest.Split(' ') : new[] { rest };
                GameObject[] objects = paths.Select(Find).ToArray();
                string missing = paths.Where((path, i) => objects[i] == null || !objects[i].activeInHierarchy).FirstOrDefault();
                if (missing != null)
                {
                    if (++waited < WaitFrames) return false;
                    Console.Error.WriteLine("player: " + verb + " " + rest + ": " + missing + " isn't shown");
                    return true;
                }
                Collider collider = objects[0].GetComponent<Collider>();
                if (verb != "touch" && !InScene(objects[0]) && (collider == null || !collider.enabled))
                {
                    Console.Error.WriteLine("player: " + verb + " " + rest + ": " + paths[0] + " takes no touch (" + (collider == null ? "no collider" : "its collider is off") + ")");
                    return true;
                }
                Console.Error.WriteLine("player: " + line);
                if (verb == "tap") Tap(objects[0]);
                else if (verb == "touch") TouchScreen(objects[0]);
                else Drag(objects[0], objects[1]);
                return true;
            case "click":
            case "input":
                string target = verb == "input" ? rest.Split(' ', 2)[0] : rest;
                if (verb == "input" && Find(target) is GameObject field && (field.GetComponent<UIInput>() != null || field.GetComponent<UIToggle>() != null))
                {
                    if (!field.activeInHierarchy) return false;
                    string typed = rest.Length > target.Length ? rest.Substring(target.Length + 1) : "";
                    Console.Error.WriteLine("player: input " + target + " " + typed);
                    TypeInto(field.GetComponent<UIInput>(), field.GetComponent<UIToggle>(), typed);
                    return true;
                }
                int slash = target.LastIndexOf('/');
                Component panel = Panel(target.Substring(0, slash));
                if (panel == null)
                {
                    if (++waited < WaitFrames) return false;
                    Console.Error.WriteLine("player: " + verb + " " + rest + ": " + target.Substring(0, slash) + " isn't open");
                    return true;
                }
                string member = target.Substring(slash + 1);
                object owner = Walk(panel, member, out string last);
                if (verb == "click")
                {
                    MethodInfo method = owner?.GetType().GetMethod(last, Members, null, Type.EmptyTypes, null);
                    if (method == null) throw new ArgumentException("no method " + member + " on " + target.Substring(0, slash));
                    Console.Error.WriteLine("player: click " + target);
                    method.Invoke(owner, null);
                }
                else
                {
                    string text = rest.Length > target.Length ? rest.Substring(target.Length + 1) : "";
                    object control = owner == null ? null : Get(owner, last);
                    PropertyInfo value = control?.GetType().GetProperty("value");
                    if (value == null) throw new ArgumentException("no control " + member + " on " + target.Substring(0, slash));
                    Console.Error.WriteLine("player: input " + target + " " + text);
                    if (control is UIInput || control is UIToggle) TypeInto(control as UIInput, control as UIToggle, text);
                    else value.SetValue(control, Convert.ChangeType(text, value.PropertyType));
                }
                return true;
            default:
                throw new ArgumentException("unknown step: " + line);
        }
    }

    // How long a tap waits for its object to show, and a wait-panel or print for its panel.
    const int WaitFrames = 300, PanelWaitFrames = 900;
    int waited;

    // A touch on the object, as UICamera delivers it to the object under the finger; on an object of the scene, the
    // screen touched at its place.
    static void Tap(GameObject target)
    {
        if (InScene(target))
        {
            TouchScreen(target);
            return;
        }
        Touch(target);
        target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        if (target != null) target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (target != null && target.activeInHierarchy) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        UICamera.currentTouch = null;
    }

    // The screen touched at the place of an object of the scene, where no widget is: the full-screen UI background takes
    // the touch (and passes it on to InputManager).
    static void TouchScreen(GameObject at)
    {
        GameObject background = UIScreenBackgroundMessage.backgroundGo;
        Touch(at);
        UICamera.currentTouch.current = background;
        background.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        background.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        background.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        UICamera.currentTouch = null;
    }

    // A finger pressed on one object, moved onto another and lifted there; on an object of the scene, the finger is on
    // the full-screen UI background.
    static void Drag(GameObject from, GameObject to)
    {
        GameObject background = UIScreenBackgroundMessage.backgroundGo;
        GameObject pressed = InScene(from) ? background : from;
        Vector2 start = Touch(from);
        UICamera.currentTouch.current = pressed;
        pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        pressed.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
        Vector2 end = Touch(to);
        UICamera.currentTouch.current = InScene(to) ? background : from;
        pressed.SendMessage("OnDrag", end - start, SendMessageOptions.DontRequireReceiver);
        pressed.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
        pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        (InScene(to) ? background : to).SendMessage("OnDrop", pressed, SendMessageOptions.DontRequireReceiver);
        UICamera.currentTouch = null;
    }

    // An object of the scene, outside the UI roots.
    static bool InScene(GameObject g) => g.GetComponentInParent<UIRoot>() == null;

    // Puts the finger on the object: the touch UICamera reports and the mouse position, in the screen points of the
    // camera that shows the object; returns that point.
    static Vector2 Touch(GameObject target)
    {
        Camera camera = Camera.allCameras.FirstOrDefault(c => (c.cullingMask & (1 << target.layer)) != 0 && c.GetComponent<UICamera>() != null) ?? Camera.main;
        Vector3 at = camera != null ? camera.WorldToScreenPoint(target.transform.position) : Vector3.zero;
        Input.mousePosition = at;
        UICamera.currentTouchID = -1;
        UICamera.currentTouch = new UICamera.MouseOrTouch { pos = at, current = target };
        return at;
    }

    // Typing into a field as a person does: it is selected (and shows what it holds), the text typed, then left.
    static void TypeInto(UIInput input, UIToggle toggle, string text)
    {
        if (toggle != null)
        {
            toggle.value = bool.Parse(text);
            return;
        }
        input.gameObject.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        input.value = text;
        input.gameObject.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
    }

    // The object a person sees at the path (see the top of this file), or null while it isn't there.
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject at = null;
        int next = 0;
        for (int n = parts.Length; n > 1 && at == null; n--)
        {
            at = Panel(string.Join("/", parts, 0, n))?.gameObject;
            next = n;
        }
        if (at == null)
        {
            List<GameObject> roots = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject).ToList();
            roots.AddRange(roots.Where(r => r.GetComponent<UIRoot>() != null).SelectMany(r => r.transform.Cast<Transform>()).Select(t => t.gameObject).ToList());
            at = Pick(roots, parts[0]);
            next = 1;
        }
        for (int i = next; at != null && i < parts.Length; i++)
            at = Pick(at.GetComponentsInChildren<Transform>(true).Where(t => t.gameObject != at).Select(t => t.gameObject), parts[i]);
        return at;
    }

    // Of these objects, the first shown one of that name (name#N: the N-th shown), or the first hidden one.
    static GameObject Pick(IEnumerable<GameObject> among, string part)
    {
        string[] nameAndNumber = part.Split('#');
        int number = nameAndNumber.Length > 1 ? int.Parse(nameAndNumber[1]) : 1;
        List<GameObject> named = among.Where(g => g.name.Replace("(Clone)", "").Trim() == nameAndNumber[0]).ToList();
        List<GameObject> shown = named.Where(g => g.activeInHierarchy).ToList();
        return number <= shown.Count ? shown[number - 1] : nameAndNumber.Length == 1 ? named.FirstOrDefault() : null;
    }

    static readonly HashSet<FlyTipsCtrl> tipsSeen = new HashSet<FlyTipsCtrl>();

    // The floating tips printed since the last TakeTips.
    public static readonly List<string> TipsShown = new List<string>();

    static string noticeSeen;

    // Prints the text of each floating tip (UIPopTipsManager's) once, without its colour tags, as it starts to rise,
    // and the notice's (UILogPanel's) as it opens.
    public static void WatchTips()
    {
        if (UIPopTipsManager.instance == null) return;
        foreach (FlyTipsCtrl tip in UIPopTipsManager.instance.GetComponentsInChildren<FlyTipsCtrl>(true))
            if (!tip.isActived) tipsSeen.Remove(tip);
            else if (tipsSeen.Add(tip))
            {
                string text = System.Text.RegularExpressions.Regex.Replace(tip.noticeST.text, @"^\[[0-9a-fA-F]{6}\]|\[-\]$", "");
                Console.Error.WriteLine("tip: " + text);
                TipsShown.Add(text);
            }
        UILogPanel notice = UILogPanel.GetInstance();
        string noticeText = Shown(notice) ? notice.logText.text : null;
        if (noticeText != null && noticeText != noticeSeen) Console.Error.WriteLine("notice: " + noticeText);
        noticeSeen = noticeText;
    }

    static bool Blocked()
    {
        Type global = Type.GetType("UIPanelManagerGlobal, Game"), blocker = Type.GetType("ForceInputCtrl, Game");
        if (global?.GetField("instance").GetValue(null) == null) return false;
        return (bool)global.GetProperty("isFlower").GetValue(null) || (bool)blocker.GetMethod("IsActive").Invoke(null, null);
    }

    // The open panel of that path (its UIPanelCtrlBase), in the global or the scene's panel manager; else null.
    static Component Panel(string path)
    {
        foreach (string manager in new[] { "UIPanelManagerGlobal", "UIPanelManagerLocal" })
        {
            Type type = Type.GetType(manager + ", Game");
            object instance = type?.GetField("instance")?.GetValue(null);
            IDictionary map = instance == null ? null : type.GetField("panelMap").GetValue(instance) as IDictionary;
            if (map != null && map.Contains(path) && map[path] is Component panel && Shown(panel)) return panel;
        }
        return null;
    }

    // A panel is shown while its object is active and the manager has not moved it aside (UIPanelCtrlBase.isUIActive).
    static bool Shown(Component panel) =>
        panel != null && panel.gameObject.activeInHierarchy && (bool)panel.GetType().GetProperty("isUIActive").GetValue(panel);

    // What a dotted member path leads to, up to its last part: the first part names one of the panel's components, or is
    // a member of the first of them (the active ones first) that has it.
    static object Walk(Component panel, string member, out string last)
    {
        string[] parts = member.Split('.');
        last = parts[parts.Length - 1];
        Component[] all = panel.GetComponentsInChildren<Component>(true).OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).ToArray();
        int i = 0;
        object owner = parts.Length > 1 ? all.FirstOrDefault(c => c.GetType().Name == parts[0]) : null;
        if (owner != null) i = 1;
        else owner = all.FirstOrDefault(c => c.GetType().GetMember(parts[0], Members).Length > 0);
        for (; owner != null && i < parts.Length - 1; i++) owner = Get(owner, parts[i]);
        return owner;
    }

    static object Get(object owner, string name)
    {
        for (Type t = owner.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, Members | BindingFlags.DeclaredOnly);
            if (field != null) return field.GetValue(owner);
            PropertyInfo property = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
            if (property != null) return property.GetValue(owner);
        }
        return null;
    }

    // The labels a panel shows: each active label with text, by its path under the panel.
    public static void Print(string path, Component panel)
    {
        Console.WriteLine("[" + path + "]");
        foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
        {
            // A label scaled to nothing (a result grid's unused cells) isn't seen.
            if (string.IsNullOrEmpty(label.text) || label.transform.lossyScale.x == 0) continue;
            string at = label.name;
            for (Transform t = label.transform.parent; t != null && t != panel.transform; t = t.parent) at = t.name + "/" + at;
            Console.WriteLine("  " + at + ": " + label.text.Replace("\n", "\\n"));
        }
    }

    // Prints the labels of every open panel.
    public static void PrintOpenPanels()
    {
        foreach (string manager in new[] { "UIPanelManagerGlobal", "UIPanelManagerLocal" })
        {
            Type type = Type.GetType(manager + ", Game");
            object instance = type?.GetField("instance")?.GetValue(null);
            if (instance == null) continue;
            foreach (DictionaryEntry entry in (IDictionary)type.GetField("panelMap").GetValue(instance))
                if (entry.Value is Component panel && Shown(panel)) Print((string)entry.Key, panel);
        }
    }
}
