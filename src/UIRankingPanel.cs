/*
 * Ranking list panel. On open, it registers for RANKING_SHOW data and sends a request of type
 * RankTypeMatch. Each response wraps every RankInfo in a RankData and rebuilds the grid, and
 * clicking a row requests that player's info. On close, it removes the callback, releases the list
 * and reopens the arena panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRankingPanel : UIPanelCtrlBase
{
    public static int RankTypeMatch = 1;

    public UISuperGrid rankItemGrid;
    public GameObject rankItemPerfab;

    private List<RankData> rankMsg;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, RankingShow, true);

        // The list is created after the data callback is registered; each response refills it.
        rankMsg = new List<RankData>();
        RankCGMessage.CG_Show_Rank(RankTypeMatch, true);
    }
    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, RankingShow);
        if (rankMsg != null)
        {
            rankMsg.Clear();
            rankMsg = null;
        }
    }

    void RankingShow(params object[] paras) {
        if (paras.Length <= 0)
            return;

        // The first parameter is cast directly, so a different payload type throws an
        // InvalidCastException.
        GC_Show_Rank_Msg _rankMsg = (GC_Show_Rank_Msg)paras[0];

        // Each response replaces the previous list rather than adding to it.
        rankMsg.Clear();

        foreach (RankInfo info in _rankMsg.rankInfoList)
        {
            RankData tempRankData = new RankData();
            tempRankData.rankInfo = info;
            rankMsg.Add(tempRankData);
        }
        RefreshRoleGrid();
    }

    void RefreshRoleGrid() {
        // The grid is cleared before the empty check, so an empty response leaves an empty grid.
        rankItemGrid.ClearObjList();
        if (rankMsg == null || rankMsg.Count == 0)
        {
            return;
        }
        rankItemGrid.SetInfoList<RankData>(rankMsg, rankItemPerfab);
        // Row clicks are routed by method name to OnRankItemClick on this GameObject, so renaming
        // that method breaks the clicks.
        rankItemGrid.SetCallBackFunction(gameObject, "OnRankItemClick", true);
    }

    void OnRankItemClick(UIRankItemDetail rankItemDetail)
    {
        OtherPlayerDataCenter.RequireOtherPlayInfo(rankItemDetail.rankData.rankInfo.roleKey);
    }
    public override void CloseClick()
    {
        base.CloseClick();
        // Closing always returns to the arena panel.
        UIPanelManagerLocal.instance.OpenPanel("City/ArenaPanel");
    }
}
