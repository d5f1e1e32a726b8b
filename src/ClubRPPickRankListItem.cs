/*
 * Fills one row of the pick ranking for a single red packet from a ClubGiftRewardBean. The rank
 * shown comes from the row's zero-based position in the grid (nDataIndex), not from the bean, so
 * the list must already be in rank order when it reaches the grid. The top three ranks show an
 * image and icon, and later ranks show a number. The rest of the row shows role details and the
 * picked item's icon and count.
 */
using UnityEngine;

public class ClubRPPickRankListItem : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UIImageCtrl imgroleHeadIcon;
    public UILabel lblRoleName;
    public UILabel lblRoleVIPLevel;
    public UILabel lblRoleLevel;
    public UIImageCtrl imgPickItemIcon;
    public UILabel lblPickItemNum;
    
    private ClubGiftRewardBean clubGiftRewardBean;
   
    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubGiftRewardBean = (ClubGiftRewardBean)data.mDataBase;
        // The rank is nDataIndex + 1: index 2 gives rank 3, the last image rank, while index 3
        // gives rank 4 and uses the text label. RankingNum and RankingNumIcon are indexed by the
        // rank itself, 1 to 3.
        if ((nDataIndex + 1) <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[nDataIndex + 1]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[nDataIndex + 1]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = (nDataIndex + 1).ToString();
        }
        imgroleHeadIcon.SetImage(clubGiftRewardBean.headIcon);
        lblRoleName.text = clubGiftRewardBean.roleName;
        lblRoleVIPLevel.text = string.Format("V{0}", clubGiftRewardBean.vipLv);
        lblRoleLevel.text = string.Format("Lv.{0}", clubGiftRewardBean.lv);
        // The picked item's icon is resolved from the bean's itemType and itemId through the
        // shared item lookup.
        CommonItemInfoBundle item = MaterialOriginPanel.GetCommonItemInfo(clubGiftRewardBean.itemType, clubGiftRewardBean.itemId);
        imgPickItemIcon.SetImage(item.iconID);
        lblPickItemNum.text = clubGiftRewardBean.itemNum.ToString();
    }
}
