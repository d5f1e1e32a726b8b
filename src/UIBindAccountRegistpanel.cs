/*
 * Account binding panel with two tabs. Opening selects the tab index passed in obj[0], or tab 0
 * without an argument. OnTabSelected opens normalRegistPanel and closes phoneRegistPanel for tab
 * 0, does the reverse for tab 1, and does nothing for other indices.
 */
using UnityEngine;


public class UIBindAccountRegistpanel : UIPanelCtrlBase
{
    public UITabCtrl uiTab;
    public UINormalRegistpanel normalRegistPanel;
    public UIPhoneRegistpanel phoneRegistPanel;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();

        if (obj != null && obj.Length > 0)
        {
            // obj[0] must be a boxed int.
            int index = (int)obj[0];
            uiTab.SelectTab(index);
        }
        else
        {
            uiTab.SelectTab(0);
        }
    }
    protected override void _OnClose()
    {
        base._OnClose();

    }

    public void OnTabSelected(int index)
    {
        switch (index)
        {
            case 0:
                normalRegistPanel.OnOpenPanel();
                phoneRegistPanel.OnClosePanel();
           
                break;
            case 1:
                normalRegistPanel.OnClosePanel();
                phoneRegistPanel.OnOpenPanel();
                break;
        }
    }

  
}
