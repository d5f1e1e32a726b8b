/*
 * Bind-account prompt: opening it sets a flag. The bind button marks binding as in progress, opens
 * the bind registration panel and closes this panel.
 */
using UnityEngine;

public class UIBindAccountPanel : UIPanelCtrlBase
{
    protected override void _OnOpen(params object[] obj)
    {
        LoginManager.everOpendBindAccountPanel = true;
    }
    public void OnBindAccountClicked()
    {
        LoginManager.isBindAccountIng = true;

        UIPanelManagerLocal.instance.OpenPanel("Login/BindAccountRegistpanel");
        CloseClick();
    }

    void OnClick()
    {
        CloseClick();
    }
}
