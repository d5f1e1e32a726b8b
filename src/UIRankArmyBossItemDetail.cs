/*
 * Fills one row of the club boss ranking grid from the ClubBossRankInfoBean in the row data. It
 * shows the rank as an image for the top three and as text otherwise, along with the club name and
 * level, the leader and the leader's VIP, the boss level, the damage dealt, and the member count
 * against the capacity for the club's level.
 */
using UnityEngine;

public class UIRankArmyBossItemDetail : UISuperGridItemCtrl
	//用于区分排名界面
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel nameLabel;
    public UILabel clubMenberNum;
    public UILabel levelLabel;
    public UILabel leaderLabel;
    public UILabel bossLv;
    public UILabel lblDamage;
    public UIVIPCtrl leaderVip;
    public ClubBossRankInfoBean bossRankInfo;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        bossRankInfo = data.mDataBase as ClubBossRankInfoBean;
        // For ranks 3 and below, the rank value is used directly as the index into RankingNum and
        // RankingNumIcon; the numeric branch leaves rankIcon untouched.
        if (bossRankInfo.rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[(int)bossRankInfo.rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[(int)bossRankInfo.rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = bossRankInfo.rank.ToString();
        }
        nameLabel.text = bossRankInfo.clubName;
        levelLabel.text = "LV." + bossRankInfo.lv;
        leaderLabel.text = bossRankInfo.leadName;
        bossLv.text = "LV." + bossRankInfo.bossLv;
        lblDamage.text = bossRankInfo.hurt.ToString();
        // The member capacity comes from the club template for the club's level, and the text
        // reads, for example, "(18/30)" for 18 members out of 30.
        int clubmaxmenber = ClubTemplateVODataCenter.GetTemplateVO(bossRankInfo.lv).clubNum;
        clubMenberNum.text = string.Format("({0}/{1})", bossRankInfo.memberNum, clubmaxmenber);
        leaderVip.SetVIP(bossRankInfo.leadVip);
    }
}
