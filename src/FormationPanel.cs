/*
 * Runs the formation screen. On open it stores itself in the static instance, opens the lineup
 * controller and subscribes to hero-list updates. On close it clears the instance, closes both
 * child controllers and unsubscribes. The lineup controller reports selection changes through
 * OnSelectedHeroChanged, which passes the hero to the attribute controller. Server and data events
 * reach the children only while this panel's transform is active.
 */
using System;
using UnityEngine;

public class FormationPanel : UIPanelCtrlBase
{
    public static FormationPanel instance;

    public FormationPanelLineupCtrl lineUpCtrl;
    public FormationPanelHeroAttributeCtrl heroAttributeCtrl;
    public GameObject feedUpBtnRedPoint;
    
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        lineUpCtrl.OnOpen();
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
    }

    protected override void _OnClose()
    {
        instance = null;
        heroAttributeCtrl.OnClose();
        lineUpCtrl.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
    }

    protected override void _OnResume()
    {
        heroAttributeCtrl.ReFresh();
    }

    public void OnSelectedHeroChanged(ArenaUpHeroItemCtrl ctrl)
    {
        bool couldFeedup = false;
        // The feed-up red point lights when any red point on the chosen item is showing, except
        // one whose key contains FormationCouldSendHero. For example, if only the send-hero dot is
        // visible, the feed-up point stays off.
        foreach (var redp in ctrl.GetComponents<UIRedPoint>())
        {
            if (redp.eventkey.Contains(EmRedPointType.FormationCouldSendHero.ToString()))
                continue;
            else if (redp.redPointImage.activeSelf)
            {
                couldFeedup = true;
                break;
            }
        }
        feedUpBtnRedPoint.SetActive(couldFeedup);
        heroAttributeCtrl.SetData(ctrl.thisHeroData);
    }

    public void OnHeroDataUpdated(params object[] paras)
    {
        if (MUtils.IsActive(transform))
            heroAttributeCtrl.ReFresh();
    }

    public void OnServerReceivedChangeHero()
    {
        if (MUtils.IsActive(transform))
            lineUpCtrl.OnServerReceivedChangeHero();
    }

    public void OnEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (MUtils.IsActive(transform))
            heroAttributeCtrl.OnEquimentChanged(oldData, newData);
    }
    
    public void OnChooseHeroBtnClicked()
    {
        UIPanelCtrlBase panel = UIPanelManagerLocal.instance.OpenPanel("City/ChooseHeroToFormationPanel");
    }

}
