using UnityEngine;

/// <summary>
/// Member tab of the club info panel: the members with job, contribution and last login; a member
/// clicked is looked up, and the club scene then shows the member's details.
/// </summary>
public class UIClubInfoMemberPage : MonoBehaviour
{
    public UISuperGrid memberGrid;
    public GameObject memberItemPrefab;
    public UILabel lblMemberCount;

    public void OpenThisPanel()
    {
        gameObject.SetActive(true);
        ClubDataCenter.clubMemberReceivedCallBack += UpdateMemberList;
        ClubDataCenter.RequestClubMemberLstInfo(true);
    }

    public void CloseThisPanel()
    {
        ClubDataCenter.clubMemberReceivedCallBack -= UpdateMemberList;
        gameObject.SetActive(false);
    }

    void UpdateMemberList(params object[] objs)
    {
        if (ClubDataCenter.myClubMemberList == null)
        {
            return;
        }
        lblMemberCount.text = ClubDataCenter.myClubMemberList.Count.ToString();
        memberGrid.SetInfoList<ClubMemberInfoBean>(ClubDataCenter.myClubMemberList, memberItemPrefab, false, false);
        memberGrid.SetCallBackFunction(gameObject, "OnMemberItemClicked", true);
    }

    void OnMemberItemClicked(ClubMemberItemCtrl item)
    {
        ClubDataCenter.curSelectedShowDetailMember = item.clubMemberInfo;
        OtherPlayerDataCenter.RequireOtherPlayInfo(item.clubMemberInfo.uid);
    }
}
