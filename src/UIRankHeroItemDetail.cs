/*
 * Hero ranking row that shows a hero portrait, with its trait level and fight power, in place of
 * the head image, along with the owner's rank, name, VIP and hero level.
 */
using UnityEngine;

public class UIRankHeroItemDetail : UIRankItemDetail //用于区分排名界面
{
    public HeroPortraitCtrl heroPortrait;
    public HeroRankInfo heroRankInfo;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        heroRankInfo = data.mDataBase as HeroRankInfo;
        if (heroRankInfo == null)
        {
            return;
        }
        // The hero template is looked up by heroId and passed whole to the portrait, along with
        // the trait level and fight power.
        HeroTemplateVO heroVo = HeroTemplateVODataCenter.GetTemplateVO(heroRankInfo.heroId, true);
        heroPortrait.SetPortrait(heroVo, heroRankInfo.traitLv, heroRankInfo.heroFightPower, 0);

        SetRank(heroRankInfo.rank);
        nameLabel.text = heroRankInfo.name;
        vipCtrl.SetVIP(heroRankInfo.vip);
        levellabel.text = string.Format("LV.{0}", heroRankInfo.heroLv);
    }

}
