/*
 * Hosts the junior, senior and top recruit cards and the pull effect. Opening registers five
 * DynamicDataCenter callbacks, and closing removes the same five. Data updates call SetData on the
 * cards, and a recruit result opens the result panel. While a pull effect is still playing, the
 * result is stored and opened later. PlayRecruitEffect moves an effect to the clicked card and
 * raises inputMask. OnRecruitEffectPlayEnd lowers the mask and replays any stored result.
 */
using UnityEngine;

public class UIRecruitPanel : UIPanelCtrlBase
{
    public UIRecruitItemCtrl juniorRecruit;
    public UIRecruitItemCtrl seniorRecruit;
    public UIRecruitItemCtrl topRecruit;

    public GameObject inputMask;

    public UIParticleEffect effect1;
    public UIParticleEffect effect2;
    public UIParticleEffect bottomEffect;   //底部装饰光效

    public float effectPlayTime = 2.0f;

    /// <summary>
    /// Holds at most one deferred result. It is cleared on open and after replay, and a second
    /// result arriving during the effect replaces the first.
    /// </summary>
    GC_Hero_Recruit_Msg recruitResult = null;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        recruitResult = null;

        RecruitCGMessage.CG_Show_Recruit(true);

        // Each of these registrations is removed in _OnClose with the same method.
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, UpdateMoney, true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateItem, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SHOW, RecruitShow, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_HERO, RecruitHero, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SPECIALLY_HERO, RecruitSpeciallyHero, true);

        bottomEffect.Play();

        if (animMgr != null)
        {
            animMgr.Play();
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, UpdateMoney);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateItem);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SHOW, RecruitShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_HERO, RecruitHero);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SPECIALLY_HERO, RecruitSpeciallyHero);

        bottomEffect.Stop(false);

        DisplayModelManager.Release();

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank, 0);
    }

    protected override void _OnResume()
    {
    }

    /// <summary>
    /// Player-info changes refresh only the senior and top cards; the junior card is left as is.
    /// </summary>
    public void UpdateMoney(params object[] paras)
    {
        seniorRecruit.SetData();
        topRecruit.SetData();
    }

    public void UpdateItem(params object[] paras)
    {
        seniorRecruit.SetData();
        juniorRecruit.SetData();
        topRecruit.SetData();
    }

    /// <summary>
    /// An empty payload is ignored, so the cards refresh only when data arrives.
    /// </summary>
    public void RecruitShow(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        seniorRecruit.SetData();
        juniorRecruit.SetData();
        topRecruit.SetData();
    }

    public void RecruitHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
        // A result that arrives while the effect is still playing is stored and opened from
        // OnRecruitEffectPlayEnd, so the effect is never cut short. Both effects are checked, so a
        // ten-pull result waits as well.
        if (effect1.IsPlaying || effect2.IsPlaying)
        {
            // Only paras[0] is kept. The later RecruitHero(recruitResult) call wraps it back into
            // a one-element params array of the same shape.
            recruitResult = (GC_Hero_Recruit_Msg)paras[0];
            return;
        }
        // With a single argument, the result panel treats the view as opened from recruiting and
        // shows its full button group.
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitResultUIpanel", paras);
    }

    public void RecruitSpeciallyHero(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            return;
        }
    }

    /// <summary>
    /// Only x is copied from the card, so the effect keeps its own height and depth. isOnce picks
    /// effect1 or effect2, and both are given effectPlayTime and OnRecruitEffectPlayEnd. inputMask
    /// is switched off only in OnRecruitEffectPlayEnd.
    /// </summary>
    public void PlayRecruitEffect(Transform showPos, bool isOnce)
    {
        Vector3 tempPos;
        if (isOnce)
        {
            tempPos = effect1.transform.position;
            tempPos.x = showPos.position.x;
            effect1.transform.position = tempPos;
            effect1.Play(effectPlayTime, OnRecruitEffectPlayEnd);
        }
        else
        {
            tempPos = effect2.transform.position;
            tempPos.x = showPos.position.x;
            effect2.transform.position = tempPos;
            effect2.Play(effectPlayTime, OnRecruitEffectPlayEnd);
        }        
        inputMask.SetActive(true);
    }

    public void OnRechargeClick()
    {
        // Function 7 gates the recharge panel. While it is closed, the localized clickTips of its
        // template are shown instead.
        if(!RoleDataCenter.IsFunctionOpened(7))
        {
            NewFunctionTemplateVO temp = NewFunctionTemplateVODataCenter.GetTemplateVO(7);
            //功能未开启
            MUtils.ShowNotice(StormLocalization.Get(temp.clickTips), null, null);
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel", new object[0]);
    }

    public void OnPreviewBtnClick()
    {
        // The preview panel reads this 0 as its type, so greenRankGo is hidden.
        UIPanelManagerLocal.instance.OpenPanel("City/RecruitPreviewUIpanel", 0);
    }

    public void OnRecruitEffectPlayEnd()
    {
        // Both effects are stopped whichever one played, so the IsPlaying check in RecruitHero
        // passes on replay.
        effect1.Stop(false);
        effect2.Stop(false);
        inputMask.SetActive(false);

        if (recruitResult != null)
        {
            // The stored result is opened before the field is cleared.
            RecruitHero(recruitResult);
            recruitResult = null;
        }
    }
}
