/*
 * Reveals one recruited hero. It shows the hero's model through DisplayModelManager, plays the
 * normal effect and, for high grades, the rare effect. The info panel appears after a delay, and
 * the end callback fires either after the model animation plus one second or on click. Hide stops
 * the effects, drops the callback, cancels every pending Invoke and releases the model, so a
 * hidden reveal fires nothing later.
 */
using UnityEngine;

/// <summary>
/// 挂在预制上的脚本
/// </summary>
public class UIRecruitResultShowHeroCtrl : MonoBehaviour
{
    public UIRecruitResultHeroInfo resultHeroInfo;
    public UILabel fragmentTipLable;

    public UIParticleEffect normalEffect;
    public UIParticleEffect rareEffect;
    public float showHeroInfoTime = 1.0f;

    private RecruitHeroInfo recruitInfo;

    private VoidDelegate playEndCallback;


    public void Show(RecruitHeroInfo info, VoidDelegate endCallback)
    {
        // Entries with isFragment 2 are refused with an error, and nothing is shown.
        if (info.isFragment == 2)
        {
            Debug.LogError("Immediately Hero fragment is no supported");
            return;
        }

        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.RecruitModelDisplayInfo, null);

        recruitInfo = info;

        gameObject.SetActive(true);

        resultHeroInfo.gameObject.SetActive(false);

        normalEffect.Play();

        // The callback is stored before ShowHero, so the end call scheduled by RecruitCallBack
        // finds it.
        playEndCallback = endCallback;
        ShowHero();
        // The info panel appears after showHeroInfoTime seconds of scaled game time.
        Invoke("ShowHeroInfo", showHeroInfoTime);
    }

    public void Hide()
    {
        gameObject.SetActive(false);

        normalEffect.Stop(false);
        rareEffect.Stop(false);

        playEndCallback = null;
        CancelInvoke();

        DisplayModelManager.Release();
    }

    void ShowHero()
    {
        HeroTemplateVO heroVO = null;
        if (RecruitDataCenter.IsHero(recruitInfo.isFragment))
        {
            fragmentTipLable.text = string.Empty;
            heroVO = HeroTemplateVODataCenter.GetTemplateVO(recruitInfo.heroId);
        }
        else
        {
            // A fragment's id divided by 100 gives the hero template, and the tip shows the
            // fragment count.
            heroVO = HeroTemplateVODataCenter.GetTemplateVO((int)(recruitInfo.heroId / 100));
            fragmentTipLable.text = string.Format(StormLocalization.Get("Recuit_Get_tips"), recruitInfo.count);
        }

        int highValue = 0;
        // Top pulls play the rare effect only from EmHeroQuality.E发光金色品质 upward, and every other
        // pull from EmHeroQuality.D暗金品质 upward.
        if (RecruitDataCenter.curPlayRecruitID == (int)EmPubRecruit.Top || RecruitDataCenter.curPlayRecruitID == (int)EmPubRecruit.TopTen)
        {
            highValue = (int)EmHeroQuality.E发光金色品质;
        }
        else
        {
            highValue = (int)EmHeroQuality.D暗金品质;
        }
        if (heroVO.grade >= highValue)
        {
            rareEffect.Play();
        }
        resultHeroInfo.SetInfo(heroVO.heroID);
        DisplayModelManager.ShowModel(heroVO.model, true, EmModelDisplayType.RecruitModelDisplayInfo, RecruitCallBack);
        DisplayModelManager.instance.recruitEffect.Play();
    }

    private void RecruitCallBack(float time)
    {
        // The end callback fires one second after the time the model display reports.
        Invoke("DoPlayEndCallback", time + 1);
    }

    private void ShowHeroInfo()
    {
        resultHeroInfo.gameObject.SetActive(true);
    }

    void DoPlayEndCallback()
    {
        if (playEndCallback != null)
        {
            playEndCallback();
        }
        else
        {
            Debug.Log("Recruit show end..");
        }
    }

    /// <summary>
    /// Clicking skips the wait. The item controller's callback hides this object, which cancels the
    /// still-pending DoPlayEndCallback.
    /// </summary>
    public void OnClick()
    {
        if (playEndCallback != null)
        {
            playEndCallback();
        }
        else
        {
            Debug.Log("skip the anima");
        }
    }
}
