/*
 * Shows a hero's localized name, colored by its grade, and its initial stars on the two assigned
 * widgets.
 */
using UnityEngine;

public class UIRecruitShowHero : MonoBehaviour 
{
    public UILabel namelabel;
    public HeroStarQualityCtrl starQuality;

    public void SetData(HeroData data, bool showTexture = true)
    {
        // Null data or template returns early and leaves both widgets unchanged.
        if( data == null || data.heroTmpl == null )
        {
            return;
        }

		HeroTemplateVO vo = data.heroTmpl;
        namelabel.text = MUtils.GetHeroQualityColor(vo.grade ) + StormLocalization.Get(vo.nameType) + "[-]";
        starQuality.SetStar(vo.InitialStar, 0);
    }
}
