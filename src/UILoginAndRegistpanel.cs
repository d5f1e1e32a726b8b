/*
 * Tab container for login, account registration and phone registration. _OnOpen selects the tab
 * passed as the first open argument, or tab 0. OnTabSelected opens the matching sub-panel and
 * closes the other two.
 */
using UnityEngine;

public class UILoginAndRegistpanel : UIPanelCtrlBase
{
    public UITabCtrl uiTab;
	public UINormalLoginpanel normalLoginPanel;
    public UINormalRegistpanel normalRegistPanel;
	public UIPhoneRegistpanel phoneRegistPanel;
    public UILoginAndRegistpanel thisPanel;
    void Awake()
    {
        thisPanel = GetComponent<UILoginAndRegistpanel>();
    }

    public void OnReturnLoginRegistClicked()
    {
        
        UIPanelManagerLocal.instance.OpenPanel("Login/ChooseLoginTypePanel");
        
    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        if (obj != null && obj.Length > 0)
        {
            // The first argument must be a boxed int; any other type throws on this cast.
            int type = (int)obj[0];
            uiTab.SelectTab(type);
            return;
        }

        uiTab.SelectTab(0);
    }
	
	protected override void _OnClose(){
		base._OnClose();
	}
	
	public void OnTabSelected(int index){
		switch (index){
			case 0: //login
					// Only the login sub-panel receives this container, which it uses to switch to
					// the register tab.
					normalLoginPanel.OnOpenPanel(thisPanel);
            		normalRegistPanel.OnClosePanel();
					phoneRegistPanel.OnClosePanel();
					break;
			case 1:	//normal regist
					normalLoginPanel.OnClosePanel ();
            		normalRegistPanel.OnOpenPanel();
					phoneRegistPanel.OnClosePanel();
					break;
			case 2:	//phone regist
					normalLoginPanel.OnClosePanel ();
            		normalRegistPanel.OnClosePanel();
					phoneRegistPanel.OnOpenPanel();
					break;
		}
	}
}
