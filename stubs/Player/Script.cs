// Stand-in for the Unity player: the person at the screen. Steps run in order between frames:
//   click PANEL/[Component.]Method       calls a method of the panel's components once the panel is open
//   input PANEL/[Component.]field TEXT   sets the value of a field's control (a UIInput's text, a UIToggle's state)
//   wait N                               lets N frames run
//   wait-panel PANEL                     waits until the panel is open
//   print PANEL                          prints the labels the panel shows, once it is open
//   quit                                 stops the player
// PANEL is a panel's path (as UIPanelDefine names it, e.g. City/MainCityUIPanel). The login answers (--guest,
// --account, --register) and the new role's name (--name) are given to the login panels and the rename panel each time
// one of them opens, through the panels' own handlers.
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
        if (Blocked()) return;
        foreach (KeyValuePair<string, string[]> answer in answers)
        {
            bool open = Panel(answer.Key) != null;
            if (open && answered.Add(answer.Key)) foreach (string command in answer.Value) Run(answer.Key + " " + command);
            if (!open) answered.Remove(answer.Key);
        }
        Component rename = Panel("Global/RenamePanel");
        if (rename == null) answered.Remove("Global/RenamePanel");
        else if ((name != null || Label(rename, "inputName.label").Length > 0) && answered.Add("Global/RenamePanel"))
        {
            if (name != null) Run("Global/RenamePanel input inputName " + name);
            Run("Global/RenamePanel click OnSaveNameClicked");
        }
        while (!Quit && steps.Count > 0 && Run(steps.Peek())) steps.Dequeue();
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
                return Panel(rest) != null;
            case "quit":
                Quit = true;
                return true;
            case "print":
                Component shown = Panel(rest);
                if (shown != null) Print(rest, shown);
                return shown != null;
            case "click":
            case "input":
                string target = verb == "input" ? rest.Split(' ', 2)[0] : rest;
                int slash = target.LastIndexOf('/');
                Component panel = Panel(target.Substring(0, slash));
                if (panel == null) return false;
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
                    value.SetValue(control, Convert.ChangeType(text, value.PropertyType));
                }
                return true;
            default:
                throw new ArgumentException("unknown step: " + line);
        }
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

    static string Label(Component panel, string member) => (Walk(panel, member, out string last) is object owner ? Get(owner, last) as UILabel : null)?.text ?? "";

    // The labels a panel shows: each active label with text, by its path under the panel.
    public static void Print(string path, Component panel)
    {
        Console.WriteLine("[" + path + "]");
        foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
        {
            if (string.IsNullOrEmpty(label.text)) continue;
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
