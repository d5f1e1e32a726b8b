/*
 * Shows the help text passed as the first open parameter; with no parameters the label is
 * unchanged.
 */
using UnityEngine;

public class UIHelpPanel: UIPanelCtrlBase {
	public UILabel lblHelpInfo;
	
	protected override void _OnOpen(params object[] obj)
	{
		if(obj != null && obj.Length > 0)
			lblHelpInfo.text = (string)obj[0];
	}
}
