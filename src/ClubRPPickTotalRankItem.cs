/*
 * Fills one row of the overall pick ranking from a ClubGiftRankBean. Unlike the per-packet list,
 * the rank comes from the bean's own rank field, so grid order does not change the number shown.
 * Data that is not a ClubGiftRankBean fails the as-cast and leaves the row unchanged.
 */
using UnityEngine;

public class ClubRPPickTotalRankItem : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;
    public UILabel diamondLabel;

    private ClubGiftRankBean clubGiftRankBean;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubGiftRankBean = data.mDataBase as ClubGiftRankBean;
        if (clubGiftRankBean != null)
        {
            // Ranks 1 to 3 index the ranking image and icon tables directly. Rank 4 and above
            // shows as plain text, for example "4".
            if ((clubGiftRankBean.rank) <= 3)
            {
                rankLabel.gameObject.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[clubGiftRankBean.rank]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[clubGiftRankBean.rank]);
            }
            else
            {
                rankLabel.gameObject.SetActive(true);
                rankImage.gameObject.SetActive(false);
                rankLabel.text = clubGiftRankBean.rank.ToString();
            }
            // Level is shown as "LV." followed by roleLv, for example "LV.35".
            levellabel.text = "LV." + clubGiftRankBean.roleLv;
            nameLabel.text = clubGiftRankBean.roleName;
            headImage.SetImage(clubGiftRankBean.headIcon);
            diamondLabel.text = clubGiftRankBean.diamondNum.ToString();
            vipCtrl.SetVIP(clubGiftRankBean.roleVipLv);
        }
    }
}
