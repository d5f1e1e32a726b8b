using FengBao_StaticData;
using UnityEngine;

/// <summary>
/// A castle whose guards are beaten: its lord, the challenges left, and the way to set the lineup and challenge him.
/// </summary>
public class ClubFbPVPPanel : UIPanelCtrlBase
{
    public UILabel lblCastleName;
    public UILabel lblChallenge;

    private ClubCastleInfo castleInfo;

    protected override void _OnOpen(params object[] obj)
    {
        castleInfo = ClubBattleDataCenter.GetCastleInfo((int)obj[0]);
        ClubBattleTemplateVO castleData = ClubBattleTemplateVODataCenter.GetTemplateVO(castleInfo.castleId, true);
        lblCastleName.text = castleData == null ? string.Empty : StormLocalization.Get(castleData.nameID + "_pvp");
        lblChallenge.text = castleInfo.challenge.ToString();
        ClubBattleDataCenter.RequestEnterCastle(castleInfo.castleId);
    }

    public void OnLineUpBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("Club/ClubFbPvpLineUpPanel");
    }

    public void OnChallengeBtnClicked()
    {
        PvpDataCenter.pvpType = EmPVPType.ClubBoss;
        ClubBattleDataCenter.RequestChallenge(ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVP);
    }
}
