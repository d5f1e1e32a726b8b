/*
 * Read-only club details: opening casts obj[0] to GC_Show_Club_Info_Msg and copies its name,
 * leader, id, rank, member count and notice into labels, and OnClick closes the panel.
 */
using UnityEngine;

public class ClubDetailUIPanel : UIPanelCtrlBase
{
    public UILabel lblName;
    public UILabel lblLeaderName;
    public UILabel lblClubID;
    public UILabel lblRank;
    public UILabel lblMemberNum;
    public UILabel lblAnnouncement;

    protected override void _OnOpen(params object[] obj)
    {
        GC_Show_Club_Info_Msg msg = (GC_Show_Club_Info_Msg)obj[0];
        ShowCommunityDetailInfo(msg);
    }

    void ShowCommunityDetailInfo(GC_Show_Club_Info_Msg detailInfo)
    {
        lblName.text = detailInfo.clubName;
        lblLeaderName.text = detailInfo.leadName;
        lblClubID.text = detailInfo.id.ToString();
        lblRank.text = detailInfo.rank.ToString();
        lblMemberNum.text = string.Format("{0}/{1}", detailInfo.memberNum, detailInfo.maxMemberNum);
        // An empty or null notice shows the localized default text.
        lblAnnouncement.text = string.IsNullOrEmpty(detailInfo.notice)?
            StormLocalization.Get("ClubAffiche_Default"):detailInfo.notice.ToString();
    }

    void OnClick()
    {
        CloseClick();
    }
}
