/*
 * Base view that shows itself on open and hides itself on close.
 */
using UnityEngine;

public class UISubView : MonoBehaviour
{
	public virtual void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
	{
		this.gameObject.SetActive(true);
	}
	
	public virtual void OnClose()
	{
		this.gameObject.SetActive(false);
	}
}
