/*
 * Forwards a reward list to the award grid for display, and hides its own game object when closed.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 任务领取奖励后显示结算界面中的奖励展示部分。
/// </summary>
public class TaskResultPanel : MonoBehaviour {

	public AwardGridCtrl awardCtrl;
	
	public void SetContent(List<RewardData> rewardlist)
	{
		awardCtrl.ShowAwards(rewardlist);
	}

	public void CloseResultPanel()
	{
		gameObject.SetActive(false);
	}
}
