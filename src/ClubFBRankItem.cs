using FengBao_StaticData;
using UnityEngine;

/// <summary>
/// One club of the club-battle ranking: its place, its name, the level of castles it fights and the lords it has taken
/// of that level's castles.
/// </summary>
public class ClubFBRankItem : UISuperGridItemCtrl
{
    public UILabel lblRank;
    public UILabel lblClubName;
    public UILabel lblLevel;
    public UILabel lblPass;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        ClubBattleRankInfo info = (ClubBattleRankInfo)data.mDataBase;
        lblRank.text = info.rank.ToString();
        lblClubName.text = info.clubName;
        ClubLevelTemplateVO level = ClubLevelTemplateVODataCenter.GetTemplateVO(info.level, true);
        lblLevel.text = level == null ? string.Empty : StormLocalization.Get(level.levelName);
        int castles = 0;
        foreach (ClubBattleTemplateVO castle in ClubBattleTemplateVODataCenter.instance.array)
        {
            if (castle.level == info.level)
            {
                castles++;
            }
        }
        lblPass.text = string.Format(StormLocalization.Get("clubfb_passnum"), info.passNum, castles);
    }
}
