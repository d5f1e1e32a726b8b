/*
 * Handles the security notice shown before guest login: going back returns to the login choice
 * screen that matches the UI setting, and continuing clears the notice flag and starts a guest
 * login.
 */
using UnityEngine;

//安全提醒界面
public class UIProtectNoticePanel : UIPanelCtrlBase
{
    public void Back()
    {
        if (Config.useNewLoginUI)
        {
            LoginManager.GetInstance().SetLoginState(LoginState.LS_NEW_LOGIN_REGIST);
        }
        else
        {
            LoginManager.GetInstance().SetLoginState(LoginState.LS_CHOOSE_LOGIN_TYPE);
        }
    }

    public void ContinueExperience()
    {
        // The flag is cleared before the guest login starts.
        LoginManager.IsShowProtectNotice = false;
        
        //登录体验账号的方式“闯”
        LoginManager.GetInstance().SetLoginState(LoginState.LS_LOING_CENTERSERVER, new object[] { LoginCenterOpType.LOGIN_OP_GUESTLOGIN });

    }
}
