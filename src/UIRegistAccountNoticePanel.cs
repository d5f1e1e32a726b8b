/*
 * Two-choice notice. Register clears the login info and moves to account login, and continue moves
 * to guest login. Both send their tracking point and close the panel, and any other click on the
 * panel closes it.
 */
using UnityEngine;

public class UIRegistAccountNoticePanel : UIPanelCtrlBase
{
    public void OnRegistAccountClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLoginToRegister);

        LoginManager.SetLoginInfo(false, string.Empty, string.Empty);
        LoginManager.GetInstance().SetLoginState(LoginState.LS_LOING_CENTERSERVER, LoginCenterOpType.LOGIN_OP_ACCOUTLOGIN);
        CloseClick();
    }
    public void OnYKLoginClicked()
    {
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLoginToContinue);

        LoginManager.GetInstance().SetLoginState(LoginState.LS_LOING_CENTERSERVER, LoginCenterOpType.LOGIN_OP_GUESTLOGIN);
        CloseClick();
    }

    void OnClick()
    {
        CloseClick();
    }
}
