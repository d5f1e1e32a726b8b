/*
 * Shows the privilege text for one VIP level, browseable from 0 to previewLimit with buttons or
 * swipes. Opening the tab shows the player's current level. Each step redraws through
 * SetVipBenefits, which also updates the arrows and resets the scroll.
 */
using UnityEngine;


public class UIVipPrivilegeTab : MonoBehaviour
{
    public UILabel privilegeText;
    public UILabel privilegeTitle;

    public GameObject prevBtn;
    public GameObject nextBtn;

    public UIScrollView textScrollView;

    private int maxLv;
    private int displayingLevel;

    #region 基类

    public void _OnOpen(params object[] obj)
    {
        maxLv = RoleDataCenter.GetVipPrivilegeTemplateVo().previewLimit;
        displayingLevel = 0;
        SetData();
    }

    public void _OnClose()
    {

    }

    #endregion

    public void SetData()
    {
        SetVipBenefits(RoleDataCenter.roleInfoData.roleInfoBean.vipLv);
    }

    public void SetVipBenefits(int vipLv)
    {
        if (vipLv < 0 || vipLv > maxLv)
        {
            return;
        }
        displayingLevel = vipLv;
        // For example, level 4 gives "V4" followed by the localized privilege word.
        privilegeTitle.text = string.Format("V{0}{1}", vipLv, StormLocalization.Get("Vip_Privilege"));
        string tempInfo = string.Empty;
        // Templates are keyed by level plus one; with no template the text is left empty.
        VipPrivilegeTemplateVO curLvVo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv + 1);
        if (curLvVo != null)
        {
            tempInfo = StormLocalization.Get(curLvVo.vipPrivilegeTypeID);
        }
        privilegeText.text = tempInfo;

        prevBtn.SetActive(displayingLevel > 0);
        nextBtn.SetActive(displayingLevel < maxLv);

        // The scroll view is reset so each level's text starts at the top.
        textScrollView.ResetPosition();
    }

    public void OnPreBtnCliced()
    {
        if (displayingLevel == 0)
        {
            return;
        }
        displayingLevel--;
        SetVipBenefits(displayingLevel);
    }

    public void OnNextBtnCliced()
    {
        if (displayingLevel == maxLv)
        {
            return;
        }
        displayingLevel++;
        SetVipBenefits(displayingLevel);
    }

    public void OnSlide(EmSlideDirection direction)
    {
        if (direction == EmSlideDirection.left)
        {
            // A swipe left moves to the next level and a swipe right to the previous one.
            OnNextBtnCliced();
        }
        else if (direction == EmSlideDirection.right)
        {
            OnPreBtnCliced();
        }
    }
}
