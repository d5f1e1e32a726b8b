/*
 * Fills a hero preview cell from either HeroData or HeroDebrisData, chosen by exact runtime type;
 * any other type, including a subclass, leaves the cell untouched. Level is always shown as 1 and
 * stars as 0.
 */
using UnityEngine;

public class HeroListItemTmpCtrl : UISuperGridItemCtrl
{
    public HeroData heroData;

    public HeroPortraitCtrl portrait;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel powerValue;
    public HeroStarQualityCtrl stars;

    public HeroDebrisData heroFragData;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        if(_data.mDataBase.GetType() == typeof(HeroData))
        { 
            //做英雄转化才能 
            heroData = (HeroData)_data.mDataBase;

            HeroTemplateVO temp = heroData.heroTmpl;
            if (temp == null)
            {
                return;
            }

            // Power is estimated from template stats and truncated: attack 100, armor 10, magic
            // resistance 10 and hp 300 give sqrt(100 × 400) = 200.
            int power = (int)System.Math.Sqrt(temp.attack * (temp.armor * 5 + temp.magicResistance * 5 + temp.hp));

            powerValue.gameObject.SetActive(true);
            labelLevel.text = "LV." + 1;
            labelName.text = MUtils.GetHeroQualityColor(temp.grade) + StormLocalization.Get(temp.nameType) + "[-]";
            powerValue.text = power.ToString();
            portrait.SetPortrait(temp, 0);
            stars.SetStar(0, 0);
        }
        else if(_data.mDataBase.GetType() == typeof(HeroDebrisData))
        {
            heroFragData = (HeroDebrisData)_data.mDataBase;
            HeroFragmentTemplateVO fragTmpl = heroFragData.heroDebrisTmpl;
            if (fragTmpl == null)
            {
                return;
            }

            // Fragments have no power estimate, so the label is hidden.
            powerValue.gameObject.SetActive(false);
            labelLevel.text = "LV." + 1;
            labelName.text = MUtils.GetHeroQualityColor(fragTmpl.grade) + StormLocalization.Get(fragTmpl.nameID) + "[-]";
            portrait.SetPortrait(fragTmpl.piture, fragTmpl.heroType, fragTmpl.grade, false);
            stars.SetStar(0, 0);
        }
        
    }

}
