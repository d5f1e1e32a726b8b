/*
 * One row of the tower ranking. It fills the rank, level, name, star, head image and VIP display
 * from a ClimbRole.
 */
using UnityEngine;

public class UIClimbRankingItemDetail : UISuperGridItemCtrl
{
    public ClimbRole climbRankData;
    public UILabel rankLabel;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel starLabel;
	public UIImageCtrl headImage;
	
	public UIImageCtrl rankImage;
	public UIImageCtrl rankIcon;
	public GameObject rankNumGo;
	
    public UIVIPCtrl vipCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        climbRankData = data.mDataBase as ClimbRole;
        // If the data is not a ClimbRole, the as-cast gives null and the row keeps its previous
        // content.
        if (climbRankData != null && this.climbRankData!=null)
        {
            ClimbRole server = climbRankData;
			// Ranks 1 to 3 use images from the CommonDefine arrays indexed by rank and hide the
			// number object. Other ranks show the number. rankLabel is set in both cases.
			if (server.ranking <= 3) {
				rankNumGo.SetActive(false);
				
				rankImage.gameObject.SetActive(true);
				rankImage.SetImage(CommonDefine.RankingNum[server.ranking]);
				rankIcon.SetImage(CommonDefine.RankingNumIcon[server.ranking]);
			} else {
				rankNumGo.SetActive(true);
				
				rankImage.gameObject.SetActive(false);
			}
            rankLabel.text = server.ranking.ToString();
            levellabel.text = "LV." + server.lv.ToString();
            nameLabel.text = server.nickname;
            starLabel.text = server.star.ToString();
			headImage.SetImage(server.headpic);
            vipCtrl.SetVIP(server.vip);
        }
    }
}
