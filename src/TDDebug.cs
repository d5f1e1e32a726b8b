/*
 * Logging front with a tag per category. Level-gated methods compare the message level with a
 * per-category DebugLevel threshold held on the scene instance that Awake stores. Flag-gated
 * methods log at Info only when their private static bool is true. All output goes through Log,
 * which picks Unity's error, warning or plain log by level and prefixes the tag and Time.time.
 * WriteFile appends text lines to a file under persistentDataPath and is used for resource-load
 * logging.
 */
using System;
using System.IO;
using UnityEngine;

public class TDDebug : MonoBehaviour
{
    public const bool SHOWDEBUG = true;
    private static bool debugUI = false;
    // 选项面板的参数
    public  bool freeSkill;
    public DebugLevel debugNet;
    public DebugLevel debugAI;
    public DebugLevel debugPVP;
    public DebugLevel debugPVE;
    public DebugLevel debugSound;
    public DebugLevel debugCompetition;
    public DebugLevel debugNewGuide;

    public DebugLevel debugLoad;
    public DebugLevel debugPath;
    public bool donotCheckRes_WorkOffline = false;
    public bool writeFileLogRemainInPackage = false;

    private static bool debugAttack = false;
    private static bool debugSkill = false;
    private static bool debugEffect = false;
    private static bool debugTask = false;
    private static bool debugXcode = false;
    private static bool debugClub = false;
    private static bool debugLogin = false;
    private static bool debugXiaoLaBa = false;
    public DebugLevel debugT = DebugLevel.Info;
    public static TDDebug instance;

    public static bool DonotCheckRes_WorkOffline
    {
        get
        {
            // Always returns false, whatever the instance field donotCheckRes_WorkOffline holds.
            return false;
        }
    }
    void Awake()
    {
        // The level-gated methods read their thresholds through instance, so a TDDebug component
        // must have run Awake before they are called; otherwise instance is null and the read
        // throws.
        instance = this;
    }
    /// <summary>
    /// 未最终加的 Debug
    /// </summary>
    /// <param name="text"></param>
    public static void LogT(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        // A message passes when its level is at or below the category threshold in DebugLevel's
        // declared order.
        if (level <= instance.debugT)
            Log("T", text, level);
    }

    #region API
    public static void LogNet(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugNet)
            Log("NET", text, level);
    }
    public static void LogAI(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugAI)
            Log("AI", text, level);
    }
    public static void LogAnim(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        // Gated by the debugAI threshold; there is no separate animation field.
        if (level <= instance.debugAI)
            Log("Anim", text, level);
    }
    public static void LogPVP(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugPVP)
            Log("PVP", text, level);
    }
    public static void LogPVE(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugPVE)
            Log("PVE", text, level);
    }
    public static void LogSound(string text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugSound)
            Log("Sound", text, level);
    }
    public static void LogCompetition(string text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugCompetition)
            Log("Competition", text, level);
    }
    public static void LogNewGuide(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugNewGuide)
            Log("Guide", text, level);
    }

    public static void LogLoad(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugLoad)
            Log("Load", text, level);
    }
    public static void LogPath(System.Object text, DebugLevel level = DebugLevel.Info)
    {
        if (level <= instance.debugPath)
            Log("Path", text, level);
    }

    private static void Log(string title, System.Object text, DebugLevel level)
    {
        if (level == DebugLevel.Error)
        {
            // {1,6:N2} right-aligns Time.time in six characters with two decimals; for example,
            // 3.5 becomes "  3.50".
            UnityEngine.Debug.LogError(string.Format("[{0}]  {1,6:N2}  {2}", title, Time.time, text));
        } else if (level == DebugLevel.Warning)
        {
            UnityEngine.Debug.LogWarning(string.Format("[{0}]  {1,6:N2}  {2}", title, Time.time, text));
        }
        else
        {
            UnityEngine.Debug.Log(string.Format("[{0}]  {1,6:N2}  {2}", title, Time.time, text));
        }
    }
    /// <summary>
    /// The static flags below are fixed in code and have no inspector fields, so these categories
    /// are switched only by editing the initialisers.
    /// </summary>
    public static void LogClub(System.Object text)
    {
        if (debugClub)
            Log("CLUB", text, DebugLevel.Info);
    }
    public static void LogUI(System.Object text)
    {
        if (debugUI)
            Log("UI", text, DebugLevel.Info);
    }
    public static void LogAttack(System.Object text)
    {
        if (debugAttack)
            Log("Attack", text, DebugLevel.Info);
    }
    public static void LogSkill(System.Object text)
    {
        if (debugSkill)
            Log("Skill", text, DebugLevel.Info);
    }
    public static void LogEffect(System.Object text)
    {
        if (debugEffect)
            Log("Effect", text, DebugLevel.Info);
    }
    public static void LogTask(string text)
    {
        if (debugTask)
            Log("Task", text, DebugLevel.Info);
    }
    public static void LogXcode(System.Object text)
    {
        if (debugXcode)
            Log("Xcode", text, DebugLevel.Info);
    }
    public static void LogLogin(string text)
    {
        if (debugLogin)
            Log("Login", text, DebugLevel.Info);
    }
    public static void LogXiaoLaba(object text, DebugLevel level = DebugLevel.Info)
    {
        // The level argument is not used here; when the flag is set, the message is always logged
        // at Info.
        if (debugXiaoLaBa)
            Log("XiaoLaBa", text, DebugLevel.Info);
    }

    #endregion
    #region @收集资源加载错误的debug
    /// <summary>
    /// Does nothing unless an instance exists and writeFileLogRemainInPackage is on; each call adds
    /// fileName as one line to LoadFileLog.txt.
    /// </summary>
    public static void WriteLoadFileLog(string fileName)
    {
        if (instance == null)
            return;
        if (instance.writeFileLogRemainInPackage == false)
            return;
        WriteFile(fileName, "LoadFileLog.txt", false);
    }

    public static void WriteFile(string data, string name, bool delete)
    {
        string path = Application.persistentDataPath;
        FileInfo t = new FileInfo(path + "/" + name);

        // Creates the file on first use and appends afterwards, so lines build up across runs; the
        // using blocks close the writer after each line.
        if (!t.Exists)
        {
            using (StreamWriter sw = t.CreateText())
            {
                sw.WriteLine(data);
            }
        }
        else
        {
            using (StreamWriter sw = t.AppendText())
            {
                sw.WriteLine(data);
            }
        }
    }
    #endregion
}
