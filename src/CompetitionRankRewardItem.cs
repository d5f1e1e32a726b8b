using System.Collections.Generic;

/// <summary>
/// Grid row of the competition ranking's reward tab: one CompetitionRankRewardTemplateVO row, its range topLimit to
/// lowerLimit and its awards.
/// </summary>
public class CompetitionRankRewardItem : UISuperGridItemCtrl
{
	public CompetitionRankRewardTemplateVO rewardInfo;

	public UILabel rankLabel;
	public AwardGridCtrl awardGrid;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		rewardInfo = data.mDataBase as CompetitionRankRewardTemplateVO;
		if (rewardInfo == null)
		{
			return;
		}
		rankLabel.text = rewardInfo.topLimit == rewardInfo.lowerLimit ? rewardInfo.topLimit.ToString() : string.Format("{0}~{1}", rewardInfo.topLimit, rewardInfo.lowerLimit);
		// A slot with count 0 is empty.
		List<RewardData> list = new List<RewardData>();
		AddAward(list, rewardInfo.itemType1, rewardInfo.itemID1, rewardInfo.itemNum1);
		AddAward(list, rewardInfo.itemType2, rewardInfo.itemID2, rewardInfo.itemNum2);
		AddAward(list, rewardInfo.itemType3, rewardInfo.itemID3, rewardInfo.itemNum3);
		AddAward(list, rewardInfo.itemType4, rewardInfo.itemID4, rewardInfo.itemNum4);
		AddAward(list, rewardInfo.itemType5, rewardInfo.itemID5, rewardInfo.itemNum5);
		awardGrid.ShowAwards(list);
	}

	private void AddAward(List<RewardData> list, int type, int id, int num)
	{
		if (num != 0)
		{
			RewardData rew = new RewardData();
			rew.rewardKind = type;
			rew.rewardId = id;
			rew.rewardCount = num;
			list.Add(rew);
		}
	}
}
