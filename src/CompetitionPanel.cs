/*
 * Runs the main competition window, with three tabs: main field, my fight and yesterday's review.
 * Opening it selects a tab, asks for the contest status and the server time, and registers
 * ShowTop3Model for yesterday's top-three data. That callback puts the top three on the main field
 * tab, and only during the statuses where those results apply. CheckTabCanSelected decides whether
 * a tab switch is allowed from the status and the sign-up state. OnTabSelected then closes the
 * other pages and opens the chosen one. Closing the window removes the callback, releases the hero
 * models and clears CompetitionDataCenter.
 */
using System;
using System.Collections.Generic;

public class CompetitionPanel : UIPanelCtrlBase
{
	private const int TAB_INDEX_MAIN_FIELD = 0;

	private const int TAB_INDEX_MY_FIGHT = 1;

	private const int TAB_INDEX_REVIEW = 2;

	public UITabCtrl tabCtrl;

	public CompetitionMainFieldPage mainFieldPage;

	public CompetitionMyFightPage myFightPage;

	public CompetitionReviewPage reviewPage;

	public List<CompetitionTopCtrl> yesterdayTop3;

	/// <summary>
	/// Holds the currently open tab; -1 means none, so that OnTabSelected does not skip the first
	/// selection.
	/// </summary>
	private int curSelectTab;

	public bool testBtn;

	public int testStatus;

	protected override void _OnOpen(params object[] obj)
	{
		curSelectTab = -1;
		if (obj.Length > 0)
		{
			// An optional first argument is the tab index to open, as CompetitionSignupPanel
			// passes 0 when it reopens this panel.
			tabCtrl.SelectTab((int)obj[0]);
		}
		else
		{
			tabCtrl.SelectTab(0);
		}
		ContestCGMessage.CG_Get_ContestStatus(needWait: true);
		DynamicDataCenter.RequestData(EmDataType.Competition_YesterdayTop3, ShowTop3Model);
		CheckBeginnersGuide();
		SystemCGMessage.CG_Sys_GetTime(true);
	}

	protected override void _OnResume()
	{
		base._OnResume();
		SystemCGMessage.CG_Sys_GetTime(true);
	}

	protected override void _OnPause()
	{
		base._OnPause();
	}

	/// <summary>
	/// Runs again whenever the yesterday-top-three data arrives and whenever the main field tab is
	/// chosen, so it always reflects the latest data and the current tab.
	/// </summary>
	private void ShowTop3Model(params object[] param)
	{
		if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP_END)
		{
			if (curSelectTab == 0)
			{
				// Slots beyond the data received are cleared with null. Example: with two entries,
				// slot 2 is cleared and the third model ID is 0.
				for (int i = 0; i < yesterdayTop3.Count; i++)
				{
					if (i < CompetitionDataCenter.Top3Yesterday.Count)
					{
						yesterdayTop3[i].SetData(CompetitionDataCenter.Top3Yesterday[i]);
					}
				}
				for (int j = CompetitionDataCenter.Top3Yesterday.Count; j < 3; j++)
				{
					yesterdayTop3[j].SetData(null);
				}
				// A model ID of 0 is passed for any place that has no entry.
				int firstID = (CompetitionDataCenter.Top3Yesterday.Count <= 0) ? 0 : CompetitionDataCenter.GetContestRoleInfoModelID(CompetitionDataCenter.Top3Yesterday[0]);
				int secondID = (CompetitionDataCenter.Top3Yesterday.Count <= 1) ? 0 : CompetitionDataCenter.GetContestRoleInfoModelID(CompetitionDataCenter.Top3Yesterday[1]);
				int thirdID = (CompetitionDataCenter.Top3Yesterday.Count <= 2) ? 0 : CompetitionDataCenter.GetContestRoleInfoModelID(CompetitionDataCenter.Top3Yesterday[2]);
				DisplayModelManager.ShowCompetitionHero(firstID, secondID, thirdID);
			}
			else
			{
				// Other tabs and other statuses hide all three models.
				DisplayModelManager.ShowCompetitionHero(0, 0, 0);
			}
		}
		else
		{
			DisplayModelManager.ShowCompetitionHero(0, 0, 0);
		}
	}

	private void OnStatusChange(params object[] param)
	{
	}

	protected override void _OnClose()
	{
		DisplayModelManager.ReleaseCompetitionHeros();
		mainFieldPage.OnClose();
		myFightPage.OnClose();
		reviewPage.OnClose();
		// The callback must be removed here, or ShowTop3Model would still run on this closed panel
		// when new data arrives.
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_YesterdayTop3, ShowTop3Model);
		CompetitionDataCenter.RemoveAllData();
	}

	private void CheckBeginnersGuide()
	{
	}

	/// <summary>
	/// Tab 0 is always allowed. My fight needs the player to have signed up, with a different tip
	/// in the sign-up and settlement statuses. Review is only allowed in those two statuses, and
	/// only once yesterday has a result.
	/// </summary>
	public void CheckTabCanSelected(int select)
	{
		bool canSelect = true;
		switch (select)
		{
		case 1:
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
			{
				if (!CompetitionDataCenter.HasSignUp)
				{
					UIPopTipsManager.PopText(StormLocalization.Get("Competition_battleIsNotBegin_PleaseWait"));
					canSelect = false;
				}
			}
			else if (!CompetitionDataCenter.HasSignUp)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Competition_noSignupCantSeeMyInfo"));
				canSelect = false;
			}
			break;
		case 2:
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
			{
				if (CompetitionDataCenter.Top3Yesterday.Count == 0)
				{
					UIPopTipsManager.PopText(StormLocalization.Get("Competition_first_noResult"), true, "ffffff");
					canSelect = false;
				}
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Competition_BattleIsProcessing_cantCheckYestorday"));
				canSelect = false;
			}
			break;
		}
		if (canSelect)
		{
			tabCtrl.SelectTab(select);
		}
	}

	public void OnTabSelected(int select)
	{
		if (curSelectTab != select)
		{
			// Remembers the chosen tab in CompetitionDataCenter.reviewbackTab before the pages are
			// switched.
			CompetitionDataCenter.reviewbackTab = select;
			curSelectTab = select;
			switch (select)
			{
			case 0:
				myFightPage.OnClose();
				mainFieldPage.SetData();
				ShowTop3Model();
				break;
			case 1:
				mainFieldPage.OnClose();
				reviewPage.OnClose();
				DisplayModelManager.ShowCompetitionHero(0, 0, 0);
				if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
				{
					myFightPage.SetData();
				}
				else
				{
					myFightPage.SetData();
				}
				break;
			case 2:
				myFightPage.OnClose();
				mainFieldPage.OnClose();
				DisplayModelManager.ShowCompetitionHero(0, 0, 0);
				// The review page loads history only in these two statuses, which are the same
				// ones CheckTabCanSelected requires for this tab.
				if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
				{
					reviewPage.OnOpen();
				}
				break;
			}
		}
	}

	public void OnHelpBtnClicked()
	{
		TDDebug.LogCompetition("OnHelpBtnClicked", DebugLevel.Info);
		UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Competition_help"));
	}

	public void OnExchangeBtnClicked()
	{
		TDDebug.LogCompetition("OnExchangeBtnClicked", DebugLevel.Info);
		UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionShop", 11);
	}

	public void OnRankBtnClicked()
	{
		TDDebug.LogCompetition("OnRankBtnClicked", DebugLevel.Info);
		UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionRankingPanel");
	}
}
