using UnityEngine;

/// <summary>
/// Check tab of the club info panel: the players applying to join, each to accept or refuse.
/// </summary>
public class UIClubInfoCheckPage : MonoBehaviour
{
    public UISuperGrid applyGrid;
    public GameObject applyItemPrefab;
    public GameObject emptyTip;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        ClubDataCenter.applyClubMemberReceivedCallBack += UpdateApplyList;
        ClubDataCenter.RequestApplyClubMemberInfo(true);
    }

    public void CloseThisPanel()
    {
        ClubDataCenter.applyClubMemberReceivedCallBack -= UpdateApplyList;
        gameObject.SetActive(false);
    }

    void UpdateApplyList(params object[] objs)
    {
        if (ClubDataCenter.applyClubMemberList == null)
        {
            return;
        }
        emptyTip.SetActive(ClubDataCenter.applyClubMemberList.Count == 0);
        applyGrid.SetInfoList<ApplyMemberInfoBean>(ClubDataCenter.applyClubMemberList, applyItemPrefab, true, false);
    }
}
