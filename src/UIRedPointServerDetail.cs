/*
 * Shows a red dot only when the RedPointInfo list sent under eventkey has an entry whose five
 * params all equal this component's param1 to param5. isEnabled decides in Awake whether to
 * subscribe at all, and OnDestroy unsubscribes only when it was on. SetDetail changes the five
 * params for a reused entry. The dot is not re-evaluated until the next event arrives.
 */
using UnityEngine;
using FengBao_StaticData;
using System;
using System.Collections.Generic;

public class UIRedPointServerDetail : MonoBehaviour
{
    public bool isEnabled = false;
    public GameObject redPointImage;
    public String eventkey = "";
    public String panelName = "";

    /// <summary>
    /// Compared one-to-one with RedPointInfo.param1 to param5. Positions left at 0 must also be 0
    /// in a matching entry.
    /// </summary>
    public long param1 = 0;
    public long param2 = 0;
    public long param3 = 0;
    public long param4 = 0;
    public long param5 = 0;

    /// <summary>
    /// While false, every event is ignored and the dot keeps its current state.
    /// </summary>
    [HideInInspector]
    public bool canHandleRedPoint = true;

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

    public void Register()
    {
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
            // The event handler is removed before being added, but OnPanelClose is only added, so
            // each call appends one more copy to the delegate.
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

    public void HandleRedPoint(params System.Object[] paras)
    {
        if (!canHandleRedPoint) return;

        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        List<RedPointInfo> list = paras[0] as List<RedPointInfo>;
        if (list != null)
        {
            bool hadRedPoint = false;
            // Params (3, 12, 0, 0, 0) match an entry (3, 12, 0, 0, 0) but not (3, 11, 0, 0, 0). An
            // empty list hides the dot. The loop scans every entry even after a match.
            foreach (RedPointInfo info in list)
            {
                if (info.param1 == param1 && info.param2 == param2 && info.param3 == param3
                    && info.param4 == param4 && info.param5 == param5)
                {
                    hadRedPoint = true;
                }
            }
            redPointImage.SetActive(hadRedPoint);
        }
        else
        {
            redPointImage.SetActive(false);
        }
    }

    public void SetDetail(long obj1 = 0, long obj2 = 0, long obj3 = 0, long obj4 = 0,long obj5 = 0)
    {
        param1 = obj1;
        param2 = obj2;
        param3 = obj3;
        param4 = obj4;
        param5 = obj5;
    }
    public void OnPanelClose(params object[] paras)
    {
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
