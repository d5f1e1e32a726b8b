/*
 * Shows a red dot for one event key whose payload is either a count or a list of RedPointInfo. It
 * hides the dot when the panel named panelName is reported closed. Awake subscribes right away
 * through Register, which can also be called again later, and OnDestroy removes both handlers.
 */
using FengBao_StaticData;
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointServer : MonoBehaviour
{
    public GameObject redPointImage;
    public String eventkey = "";
    public String panelName = "";

    void Awake()
    {
        Register();
    }
    public void Register()
    {
        if (!String.IsNullOrEmpty(eventkey))
        {
            // Unregister-before-register keeps one event subscription and one
            // panel-close handler.
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate -= OnPanelClose;
            RedPointManager.panelCloseDelegate += OnPanelClose;
        }
    }

    void OnDestroy()
    {
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.panelCloseDelegate -= OnPanelClose;
        }
    }
    public void HandleRedPoint(params System.Object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        // Compares the first argument's runtime type name with that of an int literal,
        // "System.Int32". A boxed 3 shows the dot and a boxed 0 hides it. Anything else is treated
        // as a list: a list of two entries shows the dot, while an empty list or an object of
        // another type (the as cast yields null) hides it.
        if (paras[0].GetType().ToString() == 1.GetType().ToString())
        {
            int num = (int)paras[0];
            if (num > 0)
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }
        else
        {
            List<RedPointInfo> list = paras[0] as List<RedPointInfo>;
            if (list != null && list.Count > 0)
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }
    }

    public void OnPanelClose(params object[] paras)
    {
        // An empty panelName ignores close reports, and a match only hides the dot.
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
