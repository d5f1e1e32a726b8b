/*
 * Dialog that ShowPanel activates with a callback and that closes when the click listener wired in
 * Start fires.
 */
using UnityEngine;
using System;

public class HaremInteractDialog : MonoBehaviour
{
    public Transform topPanel;
    public Transform bomPanel;
    public UIAnimManager animg;
    public UIEventListener ClickHander;

    private Action callBack;

	// Use this for initialization
	void Start ()
    {
        ClickHander.onClick = ClosePanel;
    }

    public void ShowPanel(Action cb) {
        this.gameObject.SetActive(true);
        callBack = cb;
    }

    /// <summary>
    /// Runs the stored callback at most once per ShowPanel, since it is cleared after the call,
    /// then hides the dialog and puts both panels back at fixed positions.
    /// </summary>
    public void ClosePanel(GameObject go = null) {
        if (null != callBack)
        {
            callBack();
            callBack = null;
        }
        this.gameObject.SetActive(false);
        topPanel.localPosition = new Vector3(0, 90, 0);
        bomPanel.localPosition = new Vector3(-160, 0, 0);
    }

  

}
