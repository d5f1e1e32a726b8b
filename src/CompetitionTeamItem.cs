using UnityEngine;

/// <summary>
/// A team of the competition's sign-up panel: how many have joined it, and the recommended mark.
/// </summary>
public class CompetitionTeamItem : MonoBehaviour
{
    public UILabel lblCount;
    public GameObject recommendMark;

    public void SetInfo(ContestTeamGroup team)
    {
        lblCount.text = team.teamGroupCount.ToString();
    }

    public void ShowRecommend(bool isShow)
    {
        recommendMark.SetActive(isShow);
    }
}
