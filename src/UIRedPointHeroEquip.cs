/*
 * Controls a red dot for a hero, either on a hero list entry or on an equipment slot of a hero's
 * attribute page. The event's argument count decides which. With two arguments, the second lists
 * heroes and the hero comes from the HeroListItemCtrl on this object. With three, the list is
 * again the second argument and the hero comes from the HeroInfoPanelAttributePage on the slot's
 * handleObj. curIsShow caches the last decided state, and UpdateRedPoint pushes it to the image
 * only when it changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIRedPointHeroEquip : MonoBehaviour {

    public GameObject redPointImage;
    public String eventkey = "";
    /// <summary>
    /// Starts false, which matches the image that Start hides.
    /// </summary>
    bool _curIsShow = false;

    bool curIsShow
    {
        get { return _curIsShow; }
        set { _curIsShow = value; }
    }


    void Start()
    {
        redPointImage.SetActive(false);
    }

    void OnDestroy()
    {
        curIsShow = false;
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
    }

    void UpdateRedPoint()
    {
        redPointImage.SetActive(curIsShow);
    }
    public void HandleRedPoint(params System.Object[] paras)
    {
        bool bIsShow = false;
        if (paras == null || paras.Length == 0)
        {
            bIsShow = false;
            // Compared first so SetActive runs only on a real change; two empty events in a row
            // touch the image at most once.
            if (curIsShow != bIsShow)
            {
                curIsShow = bIsShow;
                UpdateRedPoint();
            }
            return;
        }

        // Any other argument count leaves the dot unchanged.
        if (paras.Length == 2)
        {
            List<HeroData> redherodatalist = (List<HeroData>)paras[1];
            HeroListItemCtrl heroItemCtrl = gameObject.GetComponent<HeroListItemCtrl>();
            // A missing component, a missing hero or an empty list all mean hidden. Only
            // membership of this exact hero in the list shows the dot.
            if (heroItemCtrl == null || heroItemCtrl.data == null)
            {
                bIsShow = false;
            }
            else if (redherodatalist == null || redherodatalist.Count == 0)
            {
                bIsShow = false;
            }
            else if (redherodatalist.Contains(heroItemCtrl.data))
            {
                bIsShow = true;
            }
            else
            {
                bIsShow = false;
            }
            if (curIsShow != bIsShow)
            {
                curIsShow = bIsShow;
                UpdateRedPoint();
            }
        }
        else if(paras.Length == 3)
        {
            List<HeroData> herodatalist = (List<HeroData>)paras[1];
            EquipSlotCtrl eqSlotCtrl = gameObject.GetComponent<EquipSlotCtrl>();
            if(eqSlotCtrl == null)
            {
                bIsShow = false;
            }
            else
            {
                // The slot holds no hero itself. It reaches the attribute page through handleObj
                // and asks that page for its current hero.
                HeroInfoPanelAttributePage attrPage = eqSlotCtrl.handleObj.GetComponent<HeroInfoPanelAttributePage>();
                if(attrPage == null)
                {
                    bIsShow = false;
                }
                else
                {
                    HeroData heroData = attrPage.GetData();
                    if(heroData == null)
                    {
                        bIsShow = false;
                    }
                    else if (herodatalist == null || herodatalist.Count == 0)
                    {
                        bIsShow = false;
                    }
                    else if (herodatalist.Contains(heroData))
                    {
                        bIsShow = true;
                    }
                    else
                    {
                        bIsShow = false;
                    }
                }
                
            }
            if (curIsShow != bIsShow)
            {
                curIsShow = bIsShow;
                UpdateRedPoint();
            }
        }
    }

}
