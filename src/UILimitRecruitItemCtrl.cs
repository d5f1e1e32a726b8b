/*
 * Limited-recruit version of the recruit item, run after the base setup. When the player's VIP
 * privilege flag is not 1 and the limited-recruit VIP switch is off, it shows the diamond prices
 * for one and for ten pulls. In that case it also shows a tip naming the VIP level needed.
 * Otherwise the tip is cleared.
 */
using UnityEngine;

public class UILimitRecruitItemCtrl : UIRecruitItemCtrl
{

    public void SetData()
    {
        base.SetData();
        if (RoleDataCenter.GetVipPrivilegeTemplateVo().puBrecruit != 1 && !RecruitDataCenter.isOpenLimitRecruitVip)
        {
            PubFreeTemplateVO recruitOneVo = PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitOnceID, true);
            if (recruitOneVo == null)
            {
                // If either template is missing, the method returns, and the prices and tip stay
                // as the base setup left them.
                return;
            }
            PubFreeTemplateVO recruitTenVo = PubFreeTemplateVODataCenter.GetTemplateVO((int)recruitTenTimesID, true);
            if (recruitTenVo == null)
            {
                return;
            }
            // Icon info for item kind 2 is used as the price icon on both buttons.
            CommonItemInfoBundle priceIconInfo = MaterialOriginPanel.GetCommonItemInfo(2, 0, false);
            onceConsumeItem.SetInfo(null, recruitOneVo.useDiamond, priceIconInfo.iconID, -1);
            tenTimesConsumeItem.SetInfo(null, recruitTenVo.useDiamond, priceIconInfo.iconID, -1);
            int enableVipLevel = RecruitDataCenter.GetTopRecruitEnableVIP();
            // The tip appears only below the required level; the format fills in that level.
            if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < enableVipLevel)
            {
                vipTip.text = string.Format(StormLocalization.Get("LimitRecruit_VIPTip"), enableVipLevel);
            }
            else
            {
                vipTip.text = string.Empty;
            }
        }
        else
        {
            vipTip.text = string.Empty;
        }
    }
}
