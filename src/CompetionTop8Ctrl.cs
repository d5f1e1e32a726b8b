/*
 * Fills an eight-player knockout bracket view from a list of battle results. SetData sets the
 * title labels and countdown for either a live or a review display, then hands the results to
 * SetTop8Result. That method arranges the battles into one slot per group, gives each of the four
 * pair widgets its opening match plus the semi-final it feeds, and shows the final's winner as
 * champion. The remaining helpers pick a winner out of a single battle and colour the two final
 * lines to match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CompetionTop8Ctrl : MonoBehaviour
{
	/// <summary>
	/// Fed by index 0 to 3 from a four-entry array in SetTop8Result, so it must hold no more than
	/// four widgets.
	/// </summary>
	public CompetitionFightCouple[] top8CoupleArray;

	public CompetitionRoleCtrl championRoleCtrl;

	public UISprite[] lineArray;

	public UILabel lblTitle;

	public UILabel lblTitle1;

	public UILabel lblTitle2;

	public UICountDownTimer lblTime;

	/// <summary>
	/// isReview is true when showing yesterday's results; a live view instead starts a countdown
	/// that calls "TimeOver" on this object when it ends.
	/// </summary>
	public void SetData(List<ContestBattleInfo> battleResultInfoList, bool isReview)
	{
		if (isReview)
		{
			// Review mode shows only the fixed review caption, with no timer and no status line.
			lblTime.gameObject.SetActive(value: false);
			lblTitle.gameObject.SetActive(value: false);
			lblTitle1.gameObject.SetActive(value: true);
			lblTitle2.gameObject.SetActive(value: false);
			lblTitle1.text = StormLocalization.Get("Competition_yesterdayReview");
		}
		else
		{
			lblTitle.gameObject.SetActive(value: true);
			lblTitle1.gameObject.SetActive(value: false);
			lblTitle.text = CompetitionDataCenter.GetCurFightstateDes();
			// After sign-up closes only the timer runs; in every later live status a second
			// caption marks the knockout as in progress.
			if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP_END)
			{
				lblTime.gameObject.SetActive(value: true);
				lblTitle2.gameObject.SetActive(value: false);
				lblTime.StartCountDown(CompetitionDataCenter.GetCountDownTime(), base.gameObject, "TimeOver");
			}
			else
			{
				lblTime.gameObject.SetActive(value: true);
				lblTitle2.gameObject.SetActive(value: true);
				lblTitle2.text = StormLocalization.Get("Competition_knockoutBattle_Doing");
				lblTime.StartCountDown(CompetitionDataCenter.GetCountDownTime(), base.gameObject, "TimeOver");
			}
		}
		SetTop8Result(battleResultInfoList);
	}

	/// <summary>
	/// Builds a list with one slot per group number and fills the bracket from it. Example: seven
	/// results in groups 1 to 7 give couples [g1,g5], [g2,g5], [g3,g6] and [g4,g6], and the
	/// champion comes from g7.
	/// </summary>
	private void SetTop8Result(List<ContestBattleInfo> knockoutResoult)
	{
		List<ContestBattleInfo> list = new List<ContestBattleInfo>();
		// With no results at all, four empty slots keep every opening-round pair drawn as empty.
		if (knockoutResoult.Count == 0)
		{
			for (int i = 0; i < 4; i++)
			{
				list.Add(null);
			}
		}
		else
		{
			// The last entry's group is taken as the slot count; a group with no entry becomes a
			// null slot, so if groups 1, 2, 3, 5 and 6 arrive, slot 3 is null.
			int group = knockoutResoult[knockoutResoult.Count - 1].group;
			for (int j = 1; j <= group; j++)
			{
				bool missing = true;
				for (int k = 0; k < knockoutResoult.Count; k++)
				{
					if (knockoutResoult[k].group == j)
					{
						list.Add(knockoutResoult[k]);
						missing = false;
						break;
					}
				}
				if (missing)
				{
					list.Add(null);
				}
			}
		}
		List<ContestBattleInfo>[] coupleBattles = new List<ContestBattleInfo>[4]
		{
			new List<ContestBattleInfo>(),
			new List<ContestBattleInfo>(),
			new List<ContestBattleInfo>(),
			new List<ContestBattleInfo>()
		};
		int count = list.Count;
		for (int l = 0; l < count; l++)
		{
			// Slots 0 to 3 are the opening matches, one per pair; slot 4 is the semi-final shared
			// by pairs 0 and 1, slot 5 the one shared by pairs 2 and 3; any later slot ends the
			// loop.
			if (l < 4)
			{
				coupleBattles[l].Add(list[l]);
				continue;
			}
			if (l == 4)
			{
				for (int m = 0; m < 2; m++)
				{
					coupleBattles[m].Add(list[l]);
				}
				continue;
			}
			if (l == 5)
			{
				for (int n = 2; n < 4; n++)
				{
					coupleBattles[n].Add(list[l]);
				}
				continue;
			}
			break;
		}
		for (int coupleIndex = 0; coupleIndex < top8CoupleArray.Length; coupleIndex++)
		{
			top8CoupleArray[coupleIndex].SetData(coupleBattles[coupleIndex]);
		}
		// Fewer than seven slots means the final has not been reached, so the champion stays empty
		// and the lines use the first colour sprite.
		if (list.Count < 7)
		{
			championRoleCtrl.SetData(null);
			CompetitionFightCouple.SetLinesColor(lineArray, CompetitionFightCouple.lineColorSpriteName[0]);
			return;
		}
		CompetitionFightCouple.SetLinesColor(lineArray, CompetitionFightCouple.lineColorSpriteName[2]);
		// A final with winuid 0 has no result yet.
		if (list[6] == null || list[6].winuid == 0)
		{
			championRoleCtrl.SetData(null);
			return;
		}
		ContestRoleInfo info = null;
		// The champion is whichever of the two finalists has a roleKey equal to winuid; if neither
		// matches, info stays null and an empty champion is shown.
		for (int roleIndex = 0; roleIndex < 2; roleIndex++)
		{
			if (list[6].contestRoleList[roleIndex].roleKey == list[6].winuid)
			{
				info = list[6].contestRoleList[roleIndex];
			}
		}
		championRoleCtrl.SetData(info);
	}

	private void SetTop2Result(ContestBattleInfo info, bool isLeft, long winID = 0L)
	{
	}

	/// <summary>
	/// A null battle or a winuid of 0 or less clears the champion; otherwise the winner is shown
	/// with winLose 1, and the line on the winning side turns white while the other turns gray.
	/// </summary>
	private void SetChampion(ContestBattleInfo info)
	{
		if (info == null)
		{
			championRoleCtrl.SetData(null);
		}
		else if (info.winuid > 0)
		{
			championRoleCtrl.SetData(GetWinRole(info), 1);
			if (info.winuid == info.contestRoleList[0].roleKey)
			{
				lineArray[0].color = Color.white;
				lineArray[1].color = Color.gray;
			}
			else
			{
				lineArray[0].color = Color.gray;
				lineArray[1].color = Color.white;
			}
		}
		else
		{
			championRoleCtrl.SetData(null);
		}
	}

	/// <summary>
	/// Any winuid that does not match the first role returns the second role, with no check that
	/// the second role matches.
	/// </summary>
	private ContestRoleInfo GetWinRole(ContestBattleInfo info)
	{
		if (info.winuid == info.contestRoleList[0].roleKey)
		{
			return info.contestRoleList[0];
		}
		return info.contestRoleList[1];
	}

	/// <summary>
	/// Checks at most the first five entries (indexes 0 to 4) and returns true when the battle's
	/// first role won an entry at an even index.
	/// </summary>
	private bool isLeft(List<ContestBattleInfo> knockoutResoult, ContestBattleInfo info)
	{
		int index = 0;
		foreach (ContestBattleInfo item in knockoutResoult)
		{
			if (info.contestRoleList[0].roleKey == item.winuid && index % 2 == 0)
			{
				return true;
			}
			if (index >= 4)
			{
				break;
			}
			index++;
		}
		return false;
	}
}
