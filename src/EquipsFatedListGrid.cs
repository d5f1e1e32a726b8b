/*
 * Data item and grid cell for the heroes tied to an equipment. CompaireFunc puts owned heroes
 * first. SetInfo tints the portrait background, icon and name to 0.6 grey for heroes not owned.
 * Clicking an owned hero sends a select-hero message; any other hero opens the material origin
 * panel for its ID. Either way, both the equipment and the ornament detail panels close.
 */
using System;
using UnityEngine;

public class EuipmentsFatedHeroData : UISuperGridItemInfo
{
    public int heroID;
    public long heroKey;
    public bool isOwned;
    public static int CompaireFunc(EuipmentsFatedHeroData d1, EuipmentsFatedHeroData d2) 
    {
        // The arguments are reversed, so true sorts before false.
        return d2.isOwned.CompareTo(d1.isOwned);
    }
}

public class EquipmentFatedHeroCtrl : UISuperGridItemCtrl
{
    public HeroPortraitCtrl heroIcon;
    [HideInInspector]
    public EuipmentsFatedHeroData myData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.myData = (EuipmentsFatedHeroData)data.mDataBase;
        heroIcon.SetPortrait(myData.heroID, 0);
        heroIcon.bgImage.color = myData.isOwned ? new Color(1, 1, 1, 1) : new Color(0.6f, 0.6f, 0.6f, 1);
        heroIcon.heroIcon.uiSprite.color = myData.isOwned ? new Color(1, 1, 1, 1) : new Color(0.6f, 0.6f, 0.6f, 1);
        heroIcon.heroName.color = myData.isOwned ? new Color(1, 1, 1, 1) : new Color(0.6f, 0.6f, 0.6f, 1);  
    }
    public void OnHeroPortraitCtrl(HeroPortraitCtrl ctrl) 
    {
        if (myData.isOwned)
        {
            ArenaCGMessage.CG_Select_RoleHero(RoleDataCenter.roleInfoData.roleInfoBean.roleKey, myData.heroKey, true);
        }
        else
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", myData.heroID, (int)FatorType.hero);
        }
        UIPanelManagerGlobal.instance.ClosePanel("Global/EquipDetailPanel", false);
        UIPanelManagerGlobal.instance.ClosePanel("Global/OrnamentDetailPanel", false);
    }
}
