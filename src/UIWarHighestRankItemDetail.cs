/*
 * Fills a ranking grid row from a WarhighestRankBean. Data of any other type leaves the row
 * unchanged.
 */
using UnityEngine;

public class UIWarHighestRankItemDetail : UISuperGridItemCtrl
{
	public WarhighestRankBean rankInfo;
	
	public UILabel rankLabel;
	public UIImageCtrl rankImage;
	public UIImageCtrl rankIcon;
	public UILabel levellabel;	
	public UILabel nameLabel;
	public UILabel JiFenLabel;
	public UIImageCtrl headImage;
	public UIVIPCtrl vipCtrl;
	
	public override void SetInfo (UISuperGridItemInfo data)
	{
		this.rankInfo = data.mDataBase as WarhighestRankBean;
		if (this.rankInfo != null) {
			this.SetRank(this.rankInfo.rank);
			this.levellabel.text = "LV."+this.rankInfo.roleLevel;
			this.nameLabel.text = this.rankInfo.roleName;
			this.JiFenLabel.text = this.rankInfo.score.ToString();
			this.headImage.SetImage(this.rankInfo.image);
			this.vipCtrl.SetVIP(this.rankInfo.roleVip);
		}
	}
	
	public void SetRank(int rank)
	{
		// Any rank of 3 or less, including 0, shows images instead of a number and uses the rank
		// as an index into both CommonDefine arrays. Rank 3, for example, reads index 3.
		if (rank <= 3)
		{
			this.rankLabel.gameObject.SetActive(false);
			this.rankImage.gameObject.SetActive(true);
			rankImage.SetImage(CommonDefine.RankingNum[rank]);
			rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
		}
		else
		{
			this.rankLabel.gameObject.SetActive(true);
			this.rankImage.gameObject.SetActive(false);
			this.rankLabel.text = rank.ToString();
		}
	}
	
}
