/*
 * Controls the red dot on an equipment-fragment list entry. An event with two arguments carries a
 * list of fragments in its second slot. The dot is shown when the entry's own FragmentDataInfo,
 * read from the EquipFragmentListItemCtrl on the same object, is in that list. Start hides the
 * dot, and OnDestroy removes HandleRedPoint under eventkey.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIRedPointEquipFragment : MonoBehaviour
{
    public GameObject redPointImage;
    public String eventkey = "";


	// Use this for initialization
	void Start () {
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

        // A payload of any other non-zero length, or an entry with no fragment data, leaves the
        // dot as it was.
        if (paras.Length == 2)
        {
            EquipFragmentListItemCtrl equipFragmentCtrl = gameObject.GetComponent<EquipFragmentListItemCtrl>();
            List<FragmentDataInfo> redFragList = (List<FragmentDataInfo>)paras[1];
            if (equipFragmentCtrl.equipFragmentData != null)
            {
                FragmentDataInfo equipfragmentData = equipFragmentCtrl.equipFragmentData;
                if (redFragList.Contains(equipfragmentData))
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
	
}
