/*
 * Shows the team groups that can be joined, marks the one with the fewest members as recommended,
 * and confirms sign-up. Data arrives through the sign-state callback that is registered on open.
 * On close the callback is removed and the main competition panel is reopened on tab 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class CompetitionSignupPanel : UIPanelCtrlBase
{
	public List<CompetitionTeamItem> teamItemlist = new List<CompetitionTeamItem>();

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnSignDataReceive);
	}

	protected override void _OnResume()
	{
		base._OnResume();
		// Returning to this panel hides all the competition hero models.
		DisplayModelManager.ShowCompetitionHero(0, 0, 0);
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnSignDataReceive);
		UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", 0);
	}

	public void OnSignDataReceive(params object[] obj)
	{
		SetInfo(CompetitionDataCenter.mainMsg.teamGroupList);
	}

	/// <summary>
	/// Pairs each team group with the item at the same index and recommends the smallest
	/// teamGroupCount, keeping the first on ties. Counts 30, 12, 12 recommend index 1. With an
	/// empty list, item 0 is still marked.
	/// </summary>
	public void SetInfo(List<ContestTeamGroup> teamDataList)
	{
		long minCount = 0L;
		int recommendIndex = 0;
		for (int i = 0; i < teamDataList.Count; i++)
		{
			teamItemlist[i].SetInfo(teamDataList[i]);
			if (i == 0)
			{
				minCount = teamDataList[i].teamGroupCount;
				recommendIndex = i;
			}
			else if (teamDataList[i].teamGroupCount < minCount)
			{
				minCount = teamDataList[i].teamGroupCount;
				recommendIndex = i;
			}
		}
		teamItemlist[recommendIndex].ShowRecommend(isShow: true);
	}

	public void OnSignUpClick()
	{
		// The confirmation is only offered while sign-up is open. Confirming signs up with
		// CompetitionDataCenter.signupIndex, and the other button opens the formation panel.
		if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
		{
			MUtils.ShowNotice(StormLocalization.Get("Competition_ConfirmFormation"), SureFormation, GoToFormation, StormLocalization.Get("Competition_SignUp_buttonLabel_sureSignUp"), StormLocalization.Get("Competition_SignUp_buttonLabel_changformation"));
		}
	}

	private void SureFormation()
	{
		ContestCGMessage.CG_ContestSignup(CompetitionDataCenter.signupIndex);
	}

	private void GoToFormation()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/FormationPanel");
	}
}
