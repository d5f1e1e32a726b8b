/*
 * Shows the app and resource version on the splash screen. A static instance is kept between Awake
 * and OnDestroy so other code can call SetBundleVersion.
 */
using UnityEngine;

public class UISplashPanel : UIPanelCtrlBase
{
    public static UISplashPanel instance = null;

    public UILabel lblBundleVersion;

    void Awake()
    {
        instance = this;
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        SetBundleVersion();
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Does nothing while no splash panel exists; otherwise it writes "App: x", and adds " Res: y"
    /// only when the resource version is not empty.
    /// </summary>
    public static void SetBundleVersion()
    {
        if (instance == null)
        {
            return;
        }

        string bundle = Main.GetInstance().BundleVersion;
        string res = ResourceManager.ResVersioncode;
        if (string.IsNullOrEmpty(res))
        {
            bundle = string.Format("App: {0}", bundle);
        }
        else
        {
            bundle = string.Format("App: {0} Res: {1}", bundle, res);
        }
        instance.lblBundleVersion.text = bundle;
    }
}
