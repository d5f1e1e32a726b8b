using FengBao_StaticData;
using UnityEngine;

/// <summary>
/// A castle's helpers: the heroes members sent to help in it, the player's own heroes to send one of them, and during
/// the fight the way into the castle's guard battle for the player who helps in it.
/// </summary>
public class ClubFbHelpHeroPanel : UIPanelCtrlBase
{
    public UILabel lblCastleName;
    public UILabel lblHelpNum;
    public UISuperGrid myHeroGrid;
    public UISuperGrid helperGrid;
    public GameObject heroItemPrefab;
    public GameObject btnChallenge;

    private int castleId;

    protected override void _OnOpen(params object[] obj)
    {
        castleId = (int)obj[0];
        ClubBattleTemplateVO castleData = ClubBattleTemplateVODataCenter.GetTemplateVO(castleId, true);
        lblCastleName.text = castleData == null ? string.Empty : StormLocalization.Get(castleData.nameID + "_pve");
        myHeroGrid.SetInfoList(HeroDataCenter.GetHeroData(), heroItemPrefab);
        myHeroGrid.SetCallBackFunction(gameObject, "OnMyHeroClicked");
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_HERO_UPDATE, OnHeroUpdate, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_MY_HERO, OnHeroUpdate);
        ClubBattleDataCenter.RequestEnterCastle(castleId);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_HERO_UPDATE, OnHeroUpdate);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_MY_HERO, OnHeroUpdate);
    }

    void OnHeroUpdate(params object[] objs)
    {
        helperGrid.SetInfoList(ClubBattleDataCenter.GetCastleHeroList(castleId), heroItemPrefab);
        lblHelpNum.text = string.Format(StormLocalization.Get("club_help_num"), helperGrid.itemInfoCount, StaticDataCenter.GetClubConstVO().helpNum);
        btnChallenge.SetActive(ClubBattleDataCenter.IsFighting() && castleId == ClubBattleDataCenter.myCastleId);
    }

    /// <summary>
    /// The hero clicked goes to help in this castle, in place of the one the player sent before.
    /// </summary>
    void OnMyHeroClicked(ClubFbHeroItem item)
    {
        ClubBattleCGMessage.CG_Club_Help_Hero(ClubDataCenter.clubInfo.id, castleId, item.myHeroData.heroServerData.key);
    }

    public void OnChallengeBtnClicked()
    {
        ClubBattleDataCenter.RequestChallenge(ClubBattleDataCenter.CLUB_BATTLE_TYPE_PVE);
        Main.StartClubPVEScene(ClubBattleDataCenter.GetMyCastleInfo().waveId);
    }
}
