using UnityEngine;

/// <summary>
/// Hero cell of a role's hero list: portrait with stars and power, and level.
/// </summary>
public class ArenaHeroItemCtrl : UISuperGridItemCtrl
{
    public HeroPortraitCtrl portrait;
    public UILabel lblLevel;
    [HideInInspector]
    public long mHeroKey;
    // The player's own hero of this key, if it is one.
    [HideInInspector]
    public HeroData heroData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        ArenaHeroInfo info = (ArenaHeroInfo)data.mDataBase;
        mHeroKey = info.key;
        heroData = HeroDataCenter.GetHeroDataByHeroKey(info.key);
        SetData(HeroTemplateVODataCenter.GetTemplateVO(info.heroId), info.lv, info.traitLv, info.fightPower);
    }

    public void SetData(HeroTemplateVO heroTmpl, int lv, int traitLv, long fightPower)
    {
        portrait.SetPortrait(heroTmpl, traitLv, fightPower);
        lblLevel.text = "LV." + lv;
    }
}
