/*
 * Fills the hero detail labels from the location template, changing them only when that template
 * exists. It then sets the coloured name and the star row from the hero template.
 */
using UnityEngine;

public class UIRecruitResultHeroInfo : MonoBehaviour
{
    public UILabel heroNameValue;
    public UILabel heroLocationValue;
    public UILabel coreSkillValue;
    public UILabel coreSkillTipValue;
    public UILabel unlockLvValue;
    public HeroStarQualityCtrl heroStars;

    public void SetInfo(int heroId)
    {
        HeroLocationTemplateVO heroLocationVO = HeroLocationTemplateVODataCenter.GetTemplateVO(heroId);
        if (heroLocationVO != null)
        {
            heroLocationValue.text = StormLocalization.Get(heroLocationVO.heroLocationID);
            coreSkillValue.text = StormLocalization.Get(heroLocationVO.coreSkills);
            coreSkillTipValue.text = StormLocalization.Get(heroLocationVO.coreSkillsTipsID);
            unlockLvValue.text = StormLocalization.Get(heroLocationVO.unlockLvID);
        }

        HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(heroId);
        heroNameValue.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "[-]";

        // The star row receives the template's initial stars and the growth limit for its grade.
        heroStars.SetStar(temp.InitialStar, HeroDataCenter.GetGrowupLimit(temp.grade));
    }
}
