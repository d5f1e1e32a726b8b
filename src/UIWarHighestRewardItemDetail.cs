/*
 * Fills a reward grid row from a WarhighestRewardTemplateVO. The row shows its rank band and up to
 * three rewards.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWarHighestRewardItemDetail : UISuperGridItemCtrl
{
	public WarhighestRewardTemplateVO rewardInfo;
	
	public UILabel rankLabel;
	public UIImageCtrl rankImage;
	public UIImageCtrl rankIcon;
	public AwardGridCtrl awardGrid;
	
	public override void SetInfo (UISuperGridItemInfo data)
	{
		this.rewardInfo = data.mDataBase as WarhighestRewardTemplateVO;
		if (this.rewardInfo != null)
		{
			this.SetRank(this.rewardInfo.rankUp, this.rewardInfo.rankDown);
			this.SetContent();
		}
	}
	
	public void SetRank(int rankUp, int rankDown)
	{
		// Only a single top-three rank shows images. A band such as 1 to 3 still shows as text.
		if (rankUp <= 3 && rankUp == rankDown)
		{
			this.rankLabel.gameObject.SetActive(false);
			this.rankImage.gameObject.SetActive(true);
			rankImage.SetImage(CommonDefine.RankingNum[rankUp]);
			rankIcon.SetImage(CommonDefine.RankingNumIcon[rankUp]);
		}
		else
		{
			this.rankLabel.gameObject.SetActive(true);
			this.rankImage.gameObject.SetActive(false);
			// For example, rankUp 4 and rankDown 10 show "4~10".
			this.rankLabel.text = string.Format ("{0}~{1}", rankUp, rankDown);
		}
	}
	
	public void SetContent()
	{
		// Slots with an amount of 0 are skipped, and slots 1, 2 and 3 keep their order. The list
		// may end up empty.
		List<RewardData> _List = new List<RewardData>();
		
		RewardData rew;
		if (this.rewardInfo.itemRewardAmount1 != 0) {
			rew = new RewardData();
			rew.rewardId = this.rewardInfo.itemRewardID1;
			rew.rewardKind = this.rewardInfo.itemRewardType1;
			rew.rewardCount = this.rewardInfo.itemRewardAmount1;
			_List.Add(rew);
		}
		
		if (this.rewardInfo.itemRewardAmount2 != 0) {
			rew = new RewardData();
			rew.rewardId = this.rewardInfo.itemRewardID2;
			rew.rewardKind = this.rewardInfo.itemRewardType2;
			rew.rewardCount = this.rewardInfo.itemRewardAmount2;
			_List.Add(rew);
		}
		
		if (this.rewardInfo.itemRewardAmount3 != 0) {
			rew = new RewardData();
			rew.rewardId = this.rewardInfo.itemRewardID3;
			rew.rewardKind = this.rewardInfo.itemRewardType3;
			rew.rewardCount = this.rewardInfo.itemRewardAmount3;
			_List.Add(rew);
		}
		
		this.awardGrid.ShowAwards(_List);
	}
}
