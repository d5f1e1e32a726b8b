/*
 * Presents one hero. ShowHero starts the card effect, and its end callback fades in the hero card
 * and shows the hero's model. 1300 ms later, a scheduled call shows hero info and the action
 * buttons, and opens UIFateTriggerPanel when new fates are pending. Open records the hero and
 * effect positions, and close restores them and releases the display models.
 */
using UnityEngine;

public class UIHeroComposePanel : UIPanelCtrlBase
{
	const float GetCardEffectTime = 1.5f;
	const float ShowCardTime = 0.2f;

	public UIParticleEffect getCardEffect;

	public UIParticleEffect rarePartcleGo;
	
	public GameObject heroGo;

	public UIRecruitResultHeroInfo resultHeroInfo;

	public GameObject heroNameObj;

	public GameObject funcGo;

    UnityEngine.Vector3 heroPerPos;
    UnityEngine.Vector3 effectPerPos;

    HeroData curShowHero;

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen ();

		DisplayModelManager.ShowModel (-1, true, EmModelDisplayType.RecruitModelDisplayInfo, null);
        // These positions are restored on close; Init records the same values again.
        heroPerPos = heroGo.transform.localPosition;
        effectPerPos = getCardEffect.transform.localPosition;
		
        heroNameObj.SetActive(false);

	    Init();
	}

    protected override void _OnClose()
    {
        base._OnClose();

        heroGo.transform.localPosition = heroPerPos;
        getCardEffect.gameObject.transform.localPosition = effectPerPos;

        DisplayModelManager.Release();
    }

	
    void Init()
    {
        heroPerPos = heroGo.transform.localPosition;
        effectPerPos = getCardEffect.transform.localPosition;
        heroGo.SetActive(false);
        funcGo.SetActive(false);

        getCardEffect.Stop(false);
        getCardEffect.gameObject.SetActive(false);

        resultHeroInfo.gameObject.SetActive(false);
    }
	
	public void ShowHero(HeroData heroData)
	{
        ShowRareHero(heroData);
    }
    #region 显示第一张牌
    /// <summary>
    /// 显示非普通伙伴
    /// </summary>
    private void ShowRareHero(HeroData heroData)
    {
        TDDebug.LogUI("ShowRareHero " + Time.time);
        getCardEffect.gameObject.SetActive(true);

		// Plays for ShowCardTime (0.2) and then calls ShowRareHeroCard.
		getCardEffect.Play(ShowCardTime, ShowRareHeroCard);

        // ShowRareHeroCard reads curShowHero, so this relies on the effect callback running after
        // this assignment.
        curShowHero = heroData;
    }

    void ShowRareHeroCard()
    {
        // A fixed key is used; MoveHeroLeft only calls ShowHeroInfo.
        TimerSchedule.GetInstance().AddSchedule("UIHeroComposePanel_ShowRareHeroCard_MoveHeroLeft", MoveHeroLeft, 1300L);
        heroGo.SetActive(true);
        // Alpha starts at 0 and tweens to 1 over 0.2 so the card fades in.
        heroGo.GetComponent<UIPanel>().alpha = 0.0f;
        TweenAlpha.Begin(heroGo, ShowCardTime, 1.0f);

        UIRecruitShowHero tmpRecruitShowHero = heroGo.GetComponent<UIRecruitShowHero>();
        tmpRecruitShowHero.SetData(curShowHero, false);
		DisplayModelManager.ShowModel (curShowHero.heroTmpl.model, true, EmModelDisplayType.RecruitModelDisplayInfo, null);
    }

    void MoveHeroLeft()
    {
        ShowHeroInfo();
    }

    void ShowHeroInfo()
    {
        // Returns early if no hero was set, so the scheduled call does nothing.
        if (curShowHero == null) return;
        heroNameObj.SetActive(true);
        resultHeroInfo.gameObject.SetActive(true);
        resultHeroInfo.SetInfo(curShowHero.heroTmpl.heroID);

        funcGo.SetActive(true);
        // The fate panel opens only when the list is non-null; UIFateTriggerPanel nulls the list
        // when it closes.
        if (HeroDataCenter.newEnabledFateList != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/UIFateTriggerPanel", new object[0]);
        }
    }
    #endregion
}
