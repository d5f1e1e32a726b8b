/*
 * Shows the player's tower summary: total score, role info and rank, each filled by its own forced
 * data request, plus the current level's name, score and open-day tip. Closing the panel also
 * sends the player back to the city.
 */
using UnityEngine;

public class WarhighestPveUIpanel : UIPanelCtrlBase
{
	private const string OPENTIPS_WHATDAY = "WARHIGHEST_OPENTIPS_WHATDAY";

	private const string UPPER_NUM = "UPPER_NUM_";

	public WarhighestPveRoleInfoCtrl roleInfoCtrl;

	public UILabel levelNameLabel;

	public UILabel levelOpenTipsLabel;

	public UILabel curLevelScore;

	public UILabel totalScore;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		// The three requests are independent, so each callback fills only its own part, in
		// whatever order the data arrives.
		DynamicDataCenter.RequestData(EmDataType.WarHighestMyScore, SetTotalScore, isForce: true);
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetMyRoleInfo, isForce: true);
		DynamicDataCenter.RequestData(EmDataType.WarHighestMyRank, SetMyRank, isForce: true);
	}

	private void SetTotalScore(params object[] paras)
	{
		totalScore.text = WarhighestDataCenter.totalScore.ToString();
	}

	private void SetMyRoleInfo(params object[] paras)
	{
		RoleInfoBean roleInfoBean = RoleDataCenter.roleInfoData.roleInfoBean;
		roleInfoCtrl.SetInfo(roleInfoBean.name, roleInfoBean.lv.ToString(), roleInfoBean.vipLv, roleInfoBean.image);
	}

	private void SetMyRank(params object[] paras)
	{
		roleInfoCtrl.SetRank(WarhighestDataCenter.rank);
	}

	/// <summary>
	/// Nothing changes when there is no data at the list position. A missing template only logs, and the
	/// score and open tip are still set.
	/// </summary>
	public void SetCurLevelInfo(int curLevelID)
	{
		WarhighestBean warhighestLevelData = WarhighestDataCenter.GetWarhighestLevelData(curLevelID);
		if (warhighestLevelData != null)
		{
			WarhighestTemplateVO templateVO = WarhighestTemplateVODataCenter.GetTemplateVO(warhighestLevelData.levelId);
			if (templateVO != null)
			{
				levelNameLabel.text = StormLocalization.Get(templateVO.levelName);
			}
			else
			{
				Debug.LogError("通天副本当前ID不存在 " + warhighestLevelData.levelId);
			}
			curLevelScore.text = warhighestLevelData.levelScore.ToString();
			// The tip's argument comes from the localized key UPPER_NUM_ plus the level id, so
			// level 3 reads the key UPPER_NUM_3.
			levelOpenTipsLabel.text = string.Format(StormLocalization.Get(OPENTIPS_WHATDAY), GetUPPERNum(warhighestLevelData.levelId));
		}
	}

	private string GetUPPERNum(int whatday)
	{
		return StormLocalization.Get(UPPER_NUM + whatday);
	}

	public override void ClearLogicRef()
	{
		base.ClearLogicRef();
	}

	public override void CloseClick()
	{
		// The return to the city is started before the base close runs.
		LevelManagerWarhighest.instance.BackToCity();
		base.CloseClick();
	}

	protected override void _OnClose()
	{
		base._OnClose();
	}

	public void OnBtnViewRankPanelClicked()
	{
		// The ranking panel is opened by its path through the local panel manager.
		UIPanelManagerLocal.instance.OpenPanel("City/WarHighestRankingPanel");
	}
}
