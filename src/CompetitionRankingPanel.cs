/*
 * Shows the competition ranking window, with a rank tab and a reward tab. On open it selects the
 * rank tab and registers for ranking data. The rank tab sends two requests, and their reply fills
 * the grid through OnCompetitionRankingDataReceived. The reward tab fills its grid once from the
 * reward template data and keeps that list for later visits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CompetitionRankingPanel : UIPanelCtrlBase
{
	public UISuperGrid rankCompetitionGrid;

	public GameObject rankCompetitionPrefab;

	public UITabCtrl tabCtrl;

	public UISuperGrid rewardCompetitionGrid;

	public GameObject rewardCompetitionPerfab;

	private List<CompetitionRankRewardTemplateVO> competitionRewardList;

	private const int rankPageIndex = 0;

	private const int rewardPageIndex = 1;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		tabCtrl.SelectTab(0);
		DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, OnCompetitionRankingDataReceived);
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, OnCompetitionRankingDataReceived);
	}

	public void OnTabSelected(int selectedId)
	{
		switch (selectedId)
		{
		case 0:
			ShowCompetitionRank();
			break;
		case 1:
			ShowCompetitionReward();
			break;
		}
	}

	/// <summary>
	/// Sends both a list request and a self-rank request with the same ranking type argument.
	/// </summary>
	private void ShowCompetitionRank()
	{
		RankCGMessage.CG_Show_Rank(15);
		RankCGMessage.CG_Self_Rank(15);
	}

	private void ShowCompetitionReward()
	{
		// A list that is already built means the reward grid is filled, so it is not built again.
		if (competitionRewardList != null)
		{
			return;
		}
		competitionRewardList = new List<CompetitionRankRewardTemplateVO>(CompetitionRankRewardTemplateVODataCenter.instance.array);
		rewardCompetitionGrid.SetInfoList(competitionRewardList, rewardCompetitionPerfab);
	}

	private void OnCompetitionRankingDataReceived(params object[] paras)
	{
		RefreshGrid(CreateRankList(RankingDataCenter.rankingList), rankCompetitionPrefab, "OnRankPowerItemClick");
	}

	/// <summary>
	/// Wraps each RankInfo in a RankData for the grid; a null message gives null, which RefreshGrid
	/// treats as empty.
	/// </summary>
	public List<RankData> CreateRankList(GC_Show_Rank_Msg msg)
	{
		if (msg == null)
		{
			return null;
		}
		List<RankData> list = new List<RankData>(msg.rankInfoList.Count);
		foreach (RankInfo rankInfo in msg.rankInfoList)
		{
			RankData rankData = new RankData();
			rankData.rankInfo = rankInfo;
			list.Add(rankData);
		}
		return list;
	}

	private void RefreshGrid(List<RankData> list, GameObject perfab, string func)
	{
		// The grid is cleared first, so an empty or null list leaves it blank and no click
		// callback is set.
		rankCompetitionGrid.ClearObjList();
		if (list != null && list.Count != 0)
		{
			rankCompetitionGrid.SetInfoList(list, perfab);
			rankCompetitionGrid.SetCallBackFunction(base.gameObject, func);
		}
	}
}
