/*
 * Shows a red dot on an entry when an event reports a positive count and its list of selected ids
 * includes this entry's containId. For example, count 1 with ids {3, 7} shows the dot for
 * containId 7 and hides it for 5. A count of 0 hides it for both.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;
using System;

public class UIRedPointListContains : MonoBehaviour {

    public GameObject redPointImage;
    public String eventkey = "";
    public int containId;


    // Use this for initialization
    void Start()
    {
        redPointImage.SetActive(false);
    }

    void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
    }

    public void HandleRedPoint(params System.Object[] paras)
    {

        // 清空时，关掉所有红点
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // 正常操作时，如果左侧选中容器Id包含当前Item事件Id，则显示这个红点
        if (paras.Length == 2)
        {
            // Argument 0 is the count and argument 1 the list of selected ids. Any other non-zero
            // argument count leaves the dot as it was.
            int num = (int)paras[0];
            
            List<int> selectIdList = (List<int>)paras[1];

            if (num > 0)
            {
                if (selectIdList.Contains(containId))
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
                redPointImage.SetActive(false);
            }


        }


    }
}
