/*
 * A preview-grid cell. It takes HeroData from the grid info, estimates a power from the template's
 * base stats and shows the name and portrait.
 */
using UnityEngine;
using System;

public class UIRecruitResultItem : UISuperGridItemCtrl
{
    public HeroData heroData;

    public HeroPortraitCtrl heroPortrait;
    public UILabel nameLabel;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        // heroData is stored before the checks, so OnHeroItemClick in the preview panel reads this
        // cell's hero.
        heroData = data.mDataBase as HeroData;
        if (heroData == null)
        {
            return;
        }

        HeroTemplateVO heroTemplate = heroData.heroTmpl;
        if (heroTemplate == null)
        {
            return;
        }
        
        // Power is the square root of attack × (5·armor + 5·magicResistance + hp), truncated. For
        // example, 100 × (50 + 50 + 900) gives 100000, whose root of about 316.2 becomes 316.
        int power = (int)Math.Sqrt(heroTemplate.attack * (heroTemplate.armor * 5 + heroTemplate.magicResistance * 5 + heroTemplate.hp));
        SetData(heroData.heroTmpl, 1, 0, power);
    }

    public void SetData(HeroTemplateVO heroTmpl, int lv, int stratum, long power)
    {
        if (heroTmpl == null)
        {
            return;
        }
        
        string nameStr = MUtils.GetHeroQualityColor(heroTmpl.grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
        nameLabel.text = nameStr;

        heroPortrait.SetPortrait(heroTmpl, stratum, power, 0);
    }
}
