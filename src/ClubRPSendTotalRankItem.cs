/*
 * Fills one row of the send ranking from a ClubGiftRewardBean. It shows the head icon and name,
 * the VIP level prefixed "V", the level prefixed "Lv.", and the item's icon and count.
 */
using UnityEngine;

public class ClubRPSendTotalRankItem : UISuperGridItemCtrl
{
    public UIImageCtrl imgRankIcon;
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
        imgroleHeadIcon.SetImage(clubGiftRewardBean.headIcon);
        lblRoleName.text = clubGiftRewardBean.roleName;
        lblRoleVIPLevel.text = string.Format("V{0}", clubGiftRewardBean.vipLv);
        lblRoleLevel.text = string.Format("Lv.{0}", clubGiftRewardBean.lv);
        // As in the pick rank rows, the icon is resolved from itemType and itemId through the
        // shared item lookup.
        CommonItemInfoBundle item = MaterialOriginPanel.GetCommonItemInfo(clubGiftRewardBean.itemType, clubGiftRewardBean.itemId);
        imgPickItemIcon.SetImage(item.iconID);
        lblPickItemNum.text = clubGiftRewardBean.itemNum.ToString();
    }
}
