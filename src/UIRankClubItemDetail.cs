/*
 * Fills one row of the club ranking grid from the ClubRankInfoBean in the row data. It shows the
 * rank as an image for the top three and as text otherwise, along with the club name, level,
 * leader, leader VIP, club experience, and the member count formatted against the capacity of the
 * club's level.
 */
using UnityEngine;
public class UIRankClubItemDetail : UISuperGridItemCtrl //用于区分排名界面
{
    public ClubRankInfoBean clubRankInfo;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel nameLabel;
    public UILabel clubMenberNum;
    public UILabel levelLabel;
    public UILabel leaderLabel;
    public UILabel expLabel;
    public UIVIPCtrl leaderVip;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubRankInfo = data.mDataBase as ClubRankInfoBean;
        // For ranks 3 and below, the rank value is used directly as the index into the two rank
        // image arrays.
        if (clubRankInfo.rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[(int)clubRankInfo.rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[(int)clubRankInfo.rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = clubRankInfo.rank.ToString();
        }
        nameLabel.text = clubRankInfo.clubName;
        levelLabel.text = "LV." + clubRankInfo.lv;
        leaderLabel.text = clubRankInfo.leadName;
        expLabel.text = clubRankInfo.exp.ToString();
        int clubmaxmenber = ClubTemplateVODataCenter.GetTemplateVO(clubRankInfo.lv).clubNum;
        // The member text uses a localized format string, with the member count as {0} and the
        // template capacity for the club level as {1}.
        clubMenberNum.text = string.Format(StormLocalization.Get("rank_club_menber_num"), clubRankInfo.memberNum, clubmaxmenber);
        leaderVip.SetVIP(clubRankInfo.leadVip);
    }
}
