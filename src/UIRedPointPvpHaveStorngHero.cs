/*
 * Controls a red dot on an arena hero entry. A two-argument event lists heroes in its second slot,
 * and the dot shows when the hero of the ArenaHeroItemCtrl on this object is in that list. The
 * first argument is not read. Start hides the dot and OnDestroy unsubscribes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIRedPointPvpHaveStorngHero : MonoBehaviour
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
        ArenaHeroItemCtrl heroItemCtrl = gameObject.GetComponent<ArenaHeroItemCtrl>();
        // A missing component or hero, or any argument count other than 2, hides the dot.
        if (heroItemCtrl == null || heroItemCtrl.heroData == null)
        {
            redPointImage.SetActive(false);
            return;
        }
        if (paras.Length != 2)
        {
            redPointImage.SetActive(false);
            return;
        }


        List<HeroData> herodatalist = (List<HeroData>)paras[1];
        if (herodatalist.Contains(heroItemCtrl.heroData))
        {
            redPointImage.SetActive(true);
        }
        else
        {
            redPointImage.SetActive(false);
        }
    }

}
