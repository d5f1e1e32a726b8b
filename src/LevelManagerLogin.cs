/*
 * Drives the login scene. StartLevel shows the login background and closes the splash. It then
 * starts login setup when coming from the splash, or otherwise goes straight to choosing the login
 * type.
 */
using UnityEngine;

public class LevelManagerLogin: LevelManagerBase
{
    public override void StartLevel()
    {
        UIPanelManagerLocal.instance.OpenPanelIndependent("Login/UILoginBgPanel");    //Immediately load loginBg
        UIPanelManagerGlobal.instance.ClosePanel("Login/UISplashPanel");             //Close splash

        if (Main.prevState == GameState.GS_SPLASH)
            Main.GetInstance().InitLoginGame();
        else
            LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }

    /// <summary>
    /// Left empty, so the base Release is not called.
    /// </summary>
    public override void Release(bool half = false)
    {

    }
}
