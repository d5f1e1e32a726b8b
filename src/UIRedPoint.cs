/*
 * Shows or hides one red-dot image from a count published under eventkey. It also hides the image
 * when a panel named panelName is reported closed. With isEnabled off, Awake just hides the image
 * and OnDestroy does nothing. With it on, Awake subscribes both handlers and OnDestroy removes
 * them.
 */
using System;
using UnityEngine;
using FengBao_StaticData;

public class UIRedPoint : MonoBehaviour
{
    public bool isEnabled = false;
    public GameObject redPointImage;
    public String eventkey = "";
    public String panelName = "";
    void Awake()
    {
        if (!isEnabled)
        {
            redPointImage.gameObject.SetActive(false);
        }
        else
        {
            Register();
        }
    }
    /// <summary>
    /// Public so code can subscribe later. Each call adds OnPanelClose to the static delegate once
    /// more.
    /// </summary>
    public void Register()
    {
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate += OnPanelClose;
        }
    }

    void OnDestroy()
    {
        if (!isEnabled) return;
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate -= OnPanelClose;
        }
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        // Only a non-int first argument is logged, together with the key and the object names; the
        // value is then read as an int either way.
        if (paras[0].GetType().ToString() == "System.Int32")
        {
        }
        else
        {
            Debug.LogError(paras[0].GetType().ToString() + " eventkey " + eventkey + " gameObject " + gameObject.name + " " + gameObject.transform.parent.name);
        }
        int num = (int)paras[0];
        // A count of 3 shows the dot; 0 or a negative value hides it.
        if (num > 0)
        {
            redPointImage.SetActive(true);
        }
        else
        {
            redPointImage.SetActive(false);
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        // An empty panelName ignores every close report. A match only hides the dot; the
        // subscription stays in place.
        if (!String.IsNullOrEmpty(panelName))
        {
            string name = (string)paras[0];

            if (name == panelName)
            {
                redPointImage.gameObject.SetActive(false);
            }
        }
    }
}
