/*
 * Controls the red dot on an ornament pack entry. A two-argument event carries a list of ornament
 * templates in its second slot. The dot shows when the template of this entry's ornament, read
 * through the OrnamentPackItemCtrl on the same object, is in that list. Because templates are
 * compared, every entry sharing a template gets the same state. Start hides the dot and OnDestroy
 * unsubscribes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_StaticData;
/// <summary>
/// 佩物背包的红点
/// </summary>
public class UIRedPointOrnementPackItem : MonoBehaviour
{
    public GameObject redPointImage;
    public String eventkey = "";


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
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        if (paras.Length == 2)
        {
            OrnamentPackItemCtrl ornamentCtrl = gameObject.GetComponent<OrnamentPackItemCtrl>();
            List<OrnamentsTemplateVO> redOrnamentList = (List<OrnamentsTemplateVO>)paras[1];
            // A missing component, list or ornament hides the dot rather than keeping its state.
            // Other argument counts leave the dot unchanged.
            if (ornamentCtrl == null || redOrnamentList == null)
            {
                redPointImage.SetActive(false);
                return;
            }
            if (ornamentCtrl.ornamentData == null)
            {
                redPointImage.SetActive(false);
                return;
            }
            if (redOrnamentList.Contains(ornamentCtrl.ornamentData.ornamentsTempVO))
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }
    }

}
