using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's heroes that challenge the lord of the castle the player helps in: a click puts a hero in or takes it
/// out, saving keeps the lineup there.
/// </summary>
public class ClubFbPvpLineUpPanel : UIPanelCtrlBase
{
    public UISuperGrid heroGrid;
    public GameObject heroItemPrefab;
    public UILabel lblCount;

    private List<HeroXYInfo> lineup = new List<HeroXYInfo>();

    protected override void _OnOpen(params object[] obj)
    {
        lineup.Clear();
        List<HeroXYInfo> saved = ClubBattleDataCenter.GetPvpHerosInList();
        if (saved != null)
        {
            lineup.AddRange(saved);
        }
        heroGrid.SetInfoList(HeroDataCenter.GetHeroData(), heroItemPrefab);
        heroGrid.SetCallBackFunction(gameObject, "OnHeroClicked");
        lblCount.text = lineup.Count.ToString();
    }

    void OnHeroClicked(ClubFbHeroItem item)
    {
        long key = item.myHeroData.heroServerData.key;
        HeroXYInfo placed = lineup.Find(info => info.key == key);
        if (placed != null)
        {
            lineup.Remove(placed);
        }
        else
        {
            HeroXYInfo info = new HeroXYInfo();
            info.key = key;
            info.coordId = lineup.Count + 1;
            lineup.Add(info);
        }
        lblCount.text = lineup.Count.ToString();
    }

    public void OnSaveBtnClicked()
    {
        ClubBattleDataCenter.SavePvpHerosInList(lineup);
        ClubBattleCGMessage.CG_Club_Battle_Pvp_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, lineup);
        CloseClick();
    }
}
