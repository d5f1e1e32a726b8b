/*
 * Shows one recruited entry as a grid card, either a whole hero or a fragment stack, with quality
 * background, army-type icon, picture and coloured name. A fragment's heroId divided by 100 gives
 * its hero template id; for example, 10203 maps to 102.
 */
using UnityEngine;

public class UIRecruitPreviewItem : MonoBehaviour
{
    public UIImageCtrl icon;
    public UISprite bg;
    public UISprite type;
    public UILabel namelabel;
    public UISprite fragmentBg;
    public UIParticleEffect backEffect;

    public RecruitHeroInfo myInfo;

    public void SetData(RecruitHeroInfo info)
    {
        this.myInfo = info;
        HeroTemplateVO hero = null;
        if(RecruitDataCenter.IsHero(info.isFragment))
        {
            hero = HeroTemplateVODataCenter.GetTemplateVO(info.heroId);
            fragmentBg.spriteName = string.Empty;
            this.namelabel.text = MUtils.GetHeroQualityColor(hero.grade) + StormLocalization.Get(hero.nameType) + "[-]";
        }
        else
        {
            // Fragment entries also get a fragment background and an " x count" suffix in place of
            // the closing tag.
            hero = HeroTemplateVODataCenter.GetTemplateVO(info.heroId / 100);
            fragmentBg.spriteName = MUtils.GetFragmentQualityBgName(hero.grade, false);
            this.namelabel.text = MUtils.GetHeroQualityColor(hero.grade) + StormLocalization.Get(hero.nameType) +" x "+info.count; 
        }
        this.icon.SetImage(hero.piture);
        // heroType % 10 is the army type, as also used for sorting in the preview panel.
        this.type.spriteName = MUtils.GetHeroTypeIconName(hero.heroType % 10);
        this.bg.spriteName = MUtils.GetQualityBgName(hero.grade, false);
    }

    public void PlayBackEffect()
    {
        backEffect.gameObject.SetActive(true);
        backEffect.Play();
    }

    /// <summary>
    /// Whole heroes open the attribute panel with 1 and fragments with 0. In both cases the raw
    /// heroId is passed, undivided.
    /// </summary>
    void OnClick(UIRecruitPreviewItem itemCtrl)
    {
        if (RecruitDataCenter.IsHero(itemCtrl.myInfo.isFragment))
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 1, itemCtrl.myInfo.heroId);
        }
        else
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", 0, itemCtrl.myInfo.heroId);
        }
    }

   
}
