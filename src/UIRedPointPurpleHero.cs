/*
 * Controls a red dot on a hero list entry from a count and a hero list. Every event first
 * refreshes the level-up mark on listItemCtrl, even an empty event. The dot then shows only when
 * the count is above 0 and the list holds the hero of the HeroListItemCtrl on this object. Awake
 * only hides the dot, so the entry receives events once Register is called.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIRedPointPurpleHero : MonoBehaviour
{

    public GameObject redPointImage;
    public String eventkey = "";
    public HeroListItemCtrl listItemCtrl;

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
        listItemCtrl.RefreshLevelUpMark();
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        HeroListItemCtrl heroCtrl = gameObject.GetComponent<HeroListItemCtrl>();
        if (heroCtrl.data == null)
        {
            redPointImage.SetActive(false);
            return;
        }
        // A wrong argument count hides the dot here instead of keeping its previous state.
        if (paras.Length != 2)
        {
            redPointImage.SetActive(false);
            return;
        }
        int num = (int)paras[0];
        List<HeroData> list = (List<HeroData>)paras[1];
        if (num > 0 && list.Contains(heroCtrl.data))
        {
            redPointImage.SetActive(true);
        }
        else
        {
            redPointImage.SetActive(false);
        }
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
