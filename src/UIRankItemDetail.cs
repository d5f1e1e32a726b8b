/*
 * Base ranking row that fills the rank, level, name, fight power, head image and VIP from a
 * RankData that wraps one RankInfo. Subclasses reuse SetRank and the shared labels. RankData is
 * the per-row wrapper that the ranking panel hands to the grid.
 */
using UnityEngine;

public class UIRankItemDetail : UISuperGridItemCtrl
	//用于区分排名界面
{
    public RankData rankData;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Row data of another type, or a RankData without a RankInfo, leaves the row unchanged.
        rankData = data.mDataBase as RankData;
        if (rankData != null)
        {
            if (rankData.rankInfo != null)
            {
                RankInfo rankInfo = rankData.rankInfo;
                SetRank(rankInfo.rank);
                levellabel.text = "LV." + rankInfo.lv;
                nameLabel.text = rankInfo.name;
                fightLabel.text = rankInfo.fightPower.ToString();
                headImage.SetImage(rankData.rankInfo.image);
                vipCtrl.SetVIP(rankInfo.vip);
            }
        }
    }

    public void SetRank(int rank) {
        // Ranks 3 and below are drawn as images, using the rank as the array index; higher ranks
        // are shown as plain text.
        if (rank <= 3) {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        } else {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }
}

public class RankData
{
    public RankInfo rankInfo;
}
