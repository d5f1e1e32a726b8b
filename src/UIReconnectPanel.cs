/*
 * Shows a reconnect dialog that resends the failed network package on each click. Once three
 * resends have been made, it returns to login. The counter and the open flag are static, so they
 * carry over between openings.
 */
using UnityEngine;

public class UIReconnectPanel : UIPanelCtrlBase
{

	public UILabel lblDes;
	
	public static bool panelIsOpen = false;
	public static int reconnectTimes = 0;
	
	//初始调用
	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

		if (obj != null && obj.Length > 0)
		{
			lblDes.text = (string)obj[0];
		}
	}


	//重连事件处理
	public void Reconnect()
	{
		// With resends at 0, 1 and 2, the fourth click goes to login and resets the count.
		if (reconnectTimes >= 3)
		{
			Main.ReturnTOLogin(false, false);
			reconnectTimes = 0;
		}
		else
		{
			NetService.ResendExceptionPackage();
			reconnectTimes++;
		}
		
		CloseClick();
		panelIsOpen = false;
	}
	
	public static void OpenReconnectPanel(string str)
	{
		UIPanelManagerGlobal.instance.OpenPanel("Global/ReconnectPanel", str);
		panelIsOpen = true;
	}
}
