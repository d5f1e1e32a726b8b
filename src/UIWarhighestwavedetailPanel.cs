/*
 * A panel with two public string fields and an EnterWave method with no body.
 */
using UnityEngine;

public class UIWarhighestwavedetailPanel : UIPanelCtrlBase
{
	public string modelTipsLabel;
	public string levelName;
	
	private void EnterWave ()
	{
	}
}
