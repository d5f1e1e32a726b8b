/*
 * Swaps between a red dot and a task object with its button for one event key. A positive count
 * shows the dot, hides taskGo and disables the button. An empty payload, or a count of 0 or less,
 * does the reverse. Awake hides the dot and subscribes when eventkey is set, and OnDestroy
 * unsubscribes under the same condition.
 */
using UnityEngine;
using FengBao_StaticData;
using System;

public class UIRedPointNewFunction : MonoBehaviour
{
    public GameObject taskGo;
    public GameObject redPointImage;
    public UIButton3 button;
    public String eventkey = "";

    void Awake()
    {
        redPointImage.SetActive(false);
        if (!String.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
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
            taskGo.SetActive(true);
            button.isEnabled = true;
            return;
        }
        // With a count of 2, the dot is on, the task object is hidden and the button is off.
        int num = (int)paras[0];
        if (num > 0)
        {
            redPointImage.SetActive(true);
            taskGo.SetActive(false);
            button.isEnabled = false;
        }
        else
        {
            redPointImage.SetActive(false);
            taskGo.SetActive(true);
            button.isEnabled = true;
        }
    }
}
