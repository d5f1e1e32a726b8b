/*
 * Shows a red dot while the RedPointInfo list sent under eventkey is non-empty, and opens the task
 * panel from its button. Awake only hides the dot. Subscribing happens through Register, which
 * removes the handler before adding it again, and OnDestroy unsubscribes.
 */
using UnityEngine;
using FengBao_StaticData;
using System;
using System.Collections.Generic;

public class UIRedPointTask : MonoBehaviour {

    public GameObject redPointImage;
    public String eventkey = "";


    void Awake()
    {
        redPointImage.SetActive(false);
    }

    void OnDestroy()
    {
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
        }
    }

    public void HandleRedPoint(params System.Object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        // A payload that is not a List<RedPointInfo> yields null and hides the dot.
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

    public void OnBtnClick()
    {
        // The panel is opened with an empty argument array.
        UIPanelManagerLocal.instance.OpenPanel("City/TaskPanel", new object[0]);
    }

    public void Register()
    {
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }

}
