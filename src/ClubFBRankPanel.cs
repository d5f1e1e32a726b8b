/*
 * Shows the club battle ranking. Opening the panel subscribes to the rank data and asks the server
 * for the player's club ranking, and closing drops the subscription.
 */
using UnityEngine;

/// <summary>
/// The clubs' standing in the club battle.
/// </summary>
public class ClubFBRankPanel : UIPanelCtrlBase
{
    public UISuperGrid rankGrid;
    public GameObject rankItemPrefab;

    protected override void _OnOpen(params object[] obj)
    {
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_CLUB_RANK, OnRankReceived);
        ClubBattleCGMessage.CG_Club_Battle_Rank(ClubDataCenter.clubInfo.id);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_CLUB_RANK, OnRankReceived);
    }

    void OnRankReceived(params object[] objs)
    {
        // The objects passed to the callback are ignored; the grid is filled from the list held by
        // ClubBattleDataCenter.
        rankGrid.SetInfoList(ClubBattleDataCenter.clubBattleRankInfoList, rankItemPrefab);
    }
}
