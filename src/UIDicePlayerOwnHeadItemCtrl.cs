/*
 * Grid row for a player's image count. It fills the head icon, name, level, image count and VIP
 * badge, then places the badge right after the name.
 */
using UnityEngine;

public class UIDicePlayerOwnHeadItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubDiceRoleBean rankData;

    public UIImageCtrl imgHeadIcon;
    public UILabel lblName;
    public UILabel lblLev;
    public UIVIPCtrl vipCtrl;
    public UILabel lblImgCount;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = data.mDataBase as ClubDiceRoleBean;
        if (rankData != null)
        {
            if (rankData != null)
            {
                imgHeadIcon.SetImage(rankData.image);
                lblName.text = rankData.roleName;
                lblLev.text = "Lv." + rankData.roleLevel.ToString();
                lblImgCount.text = rankData.roleImageCount.ToString();
                vipCtrl.SetVIP(rankData.roleVip);

                Vector3 pos1 = lblName.transform.localPosition;
                // Badge x = name x + name width + 34, and y is 3 lower: a name at x 0 with width
                // 100 puts the badge at x 134.
                pos1.x += lblName.localSize.x + 7 + 27;
                pos1.y -= 3;
                vipCtrl.transform.localPosition = pos1;
            }
        }
    }
}
