/*
 * Keeps a scene-local panel manager singleton. Its static helpers act on the current instance's
 * panels and root, and SetUIActive needs an instance to exist.
 */
using UnityEngine;

public class UIPanelManagerLocal : UIPanelManagerBase 
{
	public static UIPanelManagerLocal instance = null;
	
	private void Awake()
	{
		instance = this;
	}
	
	private void OnDestroy()
	{
		instance = null;
	}
	
	public static void Release()
	{
		if (instance != null) {
			instance.ReleasePanelMap();
		}
	}
	
	public static void SetUIActive(bool tf)
	{
		instance._root.SetActive(tf);
	}

}
