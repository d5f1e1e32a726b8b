/*
 * Fills a hero card with the template's picture, army-type icon, quality background and coloured
 * name. If data or its template is null, nothing changes.
 */
using UnityEngine;

public class UIRecruitResultHero : MonoBehaviour
{

    public UIImageCtrl icon;
    public UISprite bg;
    public UISprite type;
    public UILabel namelabel;

    public void SetData(HeroData data, bool showTexture = true)
    {
        if (data == null || data.heroTmpl == null)
        {
            return;
        }

        HeroTemplateVO heroMpl = data.heroTmpl;
        this.icon.SetImage(heroMpl.piture);
        type.spriteName = MUtils.GetHeroTypeIconName(heroMpl.heroType % 10);
        bg.spriteName = MUtils.GetQualityBgName(heroMpl.grade, false);
        this.namelabel.text = MUtils.GetHeroQualityColor(heroMpl.grade) + StormLocalization.Get(heroMpl.nameType) + "[-]";
    }
}
