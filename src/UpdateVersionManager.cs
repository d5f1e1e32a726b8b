/*
 * Decides whether the installed app is older than a version passed in and, if so, pauses the game
 * and opens an update panel. SetUpdateInfo stores the values in static fields,
 * CheckIfAppShouldUpdate compares them with Main's bundle version, and the panel is given this
 * GameObject and the names of UpdateNewVersion and CancelUpdateNewVersion. Both of those choices
 * end by quitting the application.
 */
using UnityEngine;
public class UpdateVersionManager : MonoBehaviour
{
    /// <summary>
    /// Values of updateState: no choice, update chosen, cancelled.
    /// </summary>
    private const int UPDATE_NOSTATE = 0;
    private const int UPDATE_UPDATESTATE = 1;
    private const int UPDATE_CANCELSTATE = 2;

    public static string appVersion;
    public static bool forceUpdate = false;
    public static string forceUpdateDesc;

    public static string packageSize;
    public static string downloadPackageUrl;

    public static int updateState = UPDATE_NOSTATE;
    private static UpdateVersionManager instance;

    public static UpdateVersionManager GetInstance()
    {
        return instance;
    }
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Stores the values, sets forceUpdate to true on every call, and returns whether the panel was
    /// shown.
    /// </summary>
    public bool SetUpdateInfo(string version, string size, string downloadUrl, string desc = "")
    {
        appVersion = version;
        forceUpdate = true;
        packageSize = size;
        downloadPackageUrl = downloadUrl;
        forceUpdateDesc = desc;


        bool showDialog = CheckIfAppShouldUpdate();

        if (showDialog)
        {
            Main.Pause();
            if (MUtils.HaveWifi())
            {
                UIPanelManagerGlobal.instance.OpenPanel("Global/UIUpdateVersionPanel", new object[]
                { string.Format(StormLocalization.GetGULK("UpdateVersion_Wifi_Des"), appVersion, forceUpdateDesc),
                this.gameObject,"UpdateNewVersion","CancelUpdateNewVersion" });
            }
            else
            {
                // Without Wi-Fi the message also includes the package size.
                UIPanelManagerGlobal.instance.OpenPanel("Global/UIUpdateVersionPanel", new object[]
                { string.Format(StormLocalization.GetGULK("UpdateVersion_No_Wifi_Des"), packageSize, appVersion, forceUpdateDesc),
                this.gameObject, "UpdateNewVersion", "CancelUpdateNewVersion" });
            }

            
        }

        return showDialog;
    }

    public void SetLoadPackageSize(string size, string downloadUrl)
    {
    }

    public bool IsChoosedUpdateState()
    {
        return updateState != UPDATE_NOSTATE;
    }

    public bool ChoosedUpdate()
    {
        return updateState == UPDATE_UPDATESTATE;
    }

    private void UpdateNewVersion()
    {
        // Opens the download address and then quits, so the update happens outside the app.
        updateState = UPDATE_UPDATESTATE;
        Application.OpenURL(downloadPackageUrl);
        Application.Quit();
    }

    private void CancelUpdateNewVersion()
    {
        updateState = UPDATE_CANCELSTATE;
        Application.Quit();
    }

    /// <summary>
    /// Compares major.minor.build numerically, part by part. Example: local 1.2.9 and server 1.10.0
    /// have equal majors, then 2 &lt; 10 returns true. A part that fails to parse counts as 0. A
    /// version without exactly three parts, an empty appVersion, or a missing Main instance or
    /// BundleVersion returns false.
    /// </summary>
    public bool CheckIfAppShouldUpdate()
    {
        if (string.IsNullOrEmpty(appVersion))
        {
            return false;
        }

        if (Main.GetInstance() != null && !string.IsNullOrEmpty(Main.GetInstance().BundleVersion))
        {
            string[] _localVerisonSplit = Main.GetInstance().BundleVersion.Split('.');
            string[] _serverVersionSplit = appVersion.Split('.');

            if (_localVerisonSplit.Length == 3 && _serverVersionSplit.Length == 3)
            {
                int _loaclVersion = 0;
                int.TryParse(_localVerisonSplit[0], out _loaclVersion);

                int _localMinorVerison = 0;
                int.TryParse(_localVerisonSplit[1], out _localMinorVerison);

                int _loaclBuildVerison = 0;
                int.TryParse(_localVerisonSplit[2], out _loaclBuildVerison);


                int _serverVerison = 0;
                int.TryParse(_serverVersionSplit[0], out _serverVerison);

                int _serverMinorVerison = 0;
                int.TryParse(_serverVersionSplit[1], out _serverMinorVerison);

                int _serverBuildVerison = 0;
                int.TryParse(_serverVersionSplit[2], out _serverBuildVerison);


                if (_loaclVersion < _serverVerison)
                {
                    return true;
                }
                else if (_loaclVersion > _serverVerison)
                {
                    return false;
                }
                else
                {
                    if (_localMinorVerison < _serverMinorVerison)
                    {
                        return true;
                    }
                    else if (_localMinorVerison > _serverMinorVerison)
                    {
                        return false;
                    }
                    else
                    {
                        // Equal builds fall through to false, so only a strictly newer server
                        // version prompts an update.
                        if (_loaclBuildVerison < _serverBuildVerison)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

        }
        return false;
    }
}
