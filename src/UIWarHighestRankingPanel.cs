/*
 * Shows a panel with two tabs that share one grid. The Rank tab asks DynamicDataCenter for the
 * rank list, the player's rank and the player's score, and fills the grid and labels as callbacks
 * arrive. The Reward tab drops those callbacks and fills the grid from the reward templates. The
 * tab index is treated as an EWarHighestRankingType value.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWarHighestRankingPanel : UIPanelCtrlBase
{
	public UISuperGrid rankGrid;
	public GameObject rankPrefab;
	public GameObject rewardPrefab;
	
	public GameObject selfScoreObj;
	public UILabel selfScoreLabel;
	public GameObject selfRankObj;
	public UILabel selftRankLabel;
	
	public UITabCtrl uiTab;
	
	private EWarHighestRankingType showingRankType;
	
	private List<WarhighestRewardTemplateVO> rewardDataList;
	
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen(obj);
		
		// Reset on open so that the same-tab check in OnTabSelected does not skip the tab shown
		// before closing.
		this.showingRankType = EWarHighestRankingType.None;
		
		uiTab.SelectTab(0);
	}

	protected override void _OnClose ()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestRankInfo, OnRankListDataRecevied);
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, OnMyRankDataRecevied);
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyScore, OnMyJiFenDataRecevied);
	}
	
	private void OnTabSelected(int index)
	{
		// Choosing the tab already shown is ignored, so data is not requested again.
		if (index == (int)this.showingRankType) {
			return;
		}
		this.showingRankType = (EWarHighestRankingType)index;
		switch (this.showingRankType)
		{
		case EWarHighestRankingType.Rank:
			this.selfRankObj.SetActive(true);
			this.selfScoreObj.SetActive(true);
			DynamicDataCenter.RequestData(EmDataType.WarHighestRankInfo, OnRankListDataRecevied, true);
			DynamicDataCenter.RequestData(EmDataType.WarHighestMyRank, OnMyRankDataRecevied, true);
			DynamicDataCenter.RequestData(EmDataType.WarHighestMyScore, OnMyJiFenDataRecevied, true);
			break;
		case EWarHighestRankingType.Reward:
			this.selfRankObj.SetActive(false);
			this.selfScoreObj.SetActive(false);
			// Removing the callbacks keeps a late rank reply from overwriting the reward list in
			// the shared grid.
			DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestRankInfo, OnRankListDataRecevied);
			DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, OnMyRankDataRecevied);
			DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyScore, OnMyJiFenDataRecevied);
			OnShowRankRewardList();
			break;
		default:
			break;
		}
	}
	
	private void OnRankListDataRecevied (params object[] paras)
	{
		rankGrid.ClearObjList();
		rankGrid.SetInfoList<WarhighestRankBean>(WarhighestDataCenter.warhighestRankList, rankPrefab, false, false);
	}
	
	private void OnMyRankDataRecevied (params object[] paras)
	{
		selftRankLabel.text = WarhighestDataCenter.rank.ToString();
	}
	
	private void OnMyJiFenDataRecevied (params object[] paras)
	{
		selfScoreLabel.text = WarhighestDataCenter.totalScore.ToString();
	}
	
	private void OnShowRankRewardList()
	{
		rankGrid.ClearObjList();
		
		if (this.rewardDataList == null) {
			this.rewardDataList = new List<WarhighestRewardTemplateVO>();
		}
		
		// The template rows are copied once and reused on later visits. If the template array is
		// empty, the copy is tried again each time.
		if (this.rewardDataList.Count == 0) {
			foreach (WarhighestRewardTemplateVO item in WarhighestRewardTemplateVODataCenter.instance.array) {
				this.rewardDataList.Add(item);
			}
		}

		rankGrid.SetInfoList<WarhighestRewardTemplateVO>(rewardDataList, rewardPrefab, false, false);
	}
}
