/*
 * Loads yesterday's knockout history when the review tab opens and shows it in the top-eight
 * bracket in review mode; the bracket is hidden when there is no history.
 */
using UnityEngine;

public class CompetitionReviewPage : MonoBehaviour
{
	public CompetionTop8Ctrl top8Ctrl;

	public void OnOpen()
	{
		DynamicDataCenter.RequestData(EmDataType.Competition_HistoryKnockout, SetHistoryData);
	}

	public void OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_HistoryKnockout, SetHistoryData);
	}

	public void SetHistoryData(params object[] obj)
	{
		ShowUI(CompetitionDataCenter.reviewpageIsShowTop8);
	}

	private void ShowUI(bool isShowTop8)
	{
		if (CompetitionDataCenter.HistoryKnockoutResoult.Count == 0)
		{
			top8Ctrl.gameObject.SetActive(false);
			return;
		}
		// The flag is stored back so that the next data callback keeps the same view.
		CompetitionDataCenter.reviewpageIsShowTop8 = isShowTop8;
		top8Ctrl.gameObject.SetActive(isShowTop8);
		if (isShowTop8)
		{
			top8Ctrl.SetData(CompetitionDataCenter.HistoryKnockoutResoult, true);
		}
	}
}
