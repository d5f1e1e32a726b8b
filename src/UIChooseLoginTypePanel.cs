/*
 * Login type chooser. When a platform controller exists it shows only the third-party button;
 * otherwise it shows only the quick and account buttons. QQ and Weixin stay hidden in both cases.
 * Each click handler moves the login flow on and sends a tracking point.
 */
using UnityEngine;

public class UIChooseLoginTypePanel : UIPanelCtrlBase
{

    public UIButton3 btnThirdPlatformLogin;
    public UIButton3 btnQuickLogin;
    public UIButton3 btnAccountLogin;
    public UIButton3 btnQQ;
    public UIButton3 btnWeixin;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        BasePlatform pPlatform = PlatformManager.GetInstance().GetCurrentPlatformController();
        if (null != pPlatform)
        {
            btnThirdPlatformLogin.gameObject.SetActive(true);
            btnQQ.gameObject.SetActive(false);
            btnWeixin.gameObject.SetActive(false);
            btnQuickLogin.gameObject.SetActive(false);
            btnAccountLogin.gameObject.SetActive(false);
        }
        else
        {
            btnQuickLogin.gameObject.SetActive(true);
            btnAccountLogin.gameObject.SetActive(true);
            btnQQ.gameObject.SetActive(false);
            btnWeixin.gameObject.SetActive(false);
            btnThirdPlatformLogin.gameObject.SetActive(false);
        }
    }

    public void AccountLogin()
    {
        LoginManager.GetInstance().SetLoginState(LoginState.LS_LOING_CENTERSERVER, LoginCenterOpType.LOGIN_OP_ACCOUTLOGIN);
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickAccountLogin);
    }

    public void YKLogin()
    {
        // Quick login opens a notice panel rather than changing the login state directly.
        UIPanelManagerGlobal.instance.OpenPanel("Global/GuestRegistNotice");
        Main.GetInstance().SendMarkPointInfo(Config.EmMarkPoint.ClickQuickLogin);
    }

    void Awake()
    {
        // Awake shows both buttons first; _OnOpen then sets the final visibility each time the
        // panel opens.
        btnQuickLogin.gameObject.SetActive(true);
        btnAccountLogin.gameObject.SetActive(true);
    }
}
