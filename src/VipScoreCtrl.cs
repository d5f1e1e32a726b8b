/*
 * Draws the VIP progress bar as score gained within the current level's bracket against the
 * bracket's size. The bar shows the next level and the score still needed, or a max-level tip once
 * the level reaches the const table's vip cap.
 */
using UnityEngine;

public class VipScoreCtrl : MonoBehaviour {

    public UIVIPCtrl curLevel;
    public UIVIPCtrl nextLevel;
    public UILabel vipScore;
    public UILabel upgradeMoney;
    public UISlider scoreSlider;

    public GameObject nextLevelInfoGroup;
    public GameObject maxLevelTip;
    
    public void SetData()
    {
        int curVipLv = (int)RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        int curVipScore = (int)RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
        int maxLv = StaticDataCenter.GetConstVO().vip;
        curLevel.SetVIP(curVipLv);
        int curLvScore = 0;
        int nextLvScore = 0;
        VipTemplateVO curVipTempVO = null;
        VipTemplateVO nextVipTempVO = null;

        // Picks the bracket. Level 0 has no lower template, so its base is 0. Below the cap the
        // bracket runs from this level to the next, and at the cap it is the last one, from cap
        // minus 1 to cap.
        if (curVipLv == 0)
        {
            nextVipTempVO = VipTemplateVODataCenter.GetTemplateVO(curVipLv + 1);
        }
        else if (curVipLv < maxLv)
        {
            curVipTempVO = VipTemplateVODataCenter.GetTemplateVO(curVipLv);
            nextVipTempVO = VipTemplateVODataCenter.GetTemplateVO(curVipLv + 1);
        }
        else
        {
            curVipTempVO = VipTemplateVODataCenter.GetTemplateVO(curVipLv - 1);
            nextVipTempVO = VipTemplateVODataCenter.GetTemplateVO(curVipLv);
        }

        if (curVipTempVO != null)
        {
            curLvScore = curVipTempVO.vipIntegral;
        }
        if (nextVipTempVO != null)
        {
            nextLvScore = nextVipTempVO.vipIntegral;
        }

        // At the cap, the score is pinned to the top of the final bracket, so the bar reads full.
        if (nextVipTempVO != null && curVipLv >= maxLv)
        {
            curVipScore = nextVipTempVO.vipIntegral;
        }

        // For example, at level 2 with template integrals of 100 and 300 and a score of 180, the
        // bar shows 80/200 at 0.4, and the amount still needed is 120.
        int totalScore = nextLvScore - curLvScore;
        int addScore = curVipScore - curLvScore;
        vipScore.text = string.Format("{0}/{1}", addScore, totalScore);
        scoreSlider.value = (float)addScore / totalScore;


        if (curVipLv < maxLv)
        {
            nextLevelInfoGroup.SetActive(true);
            maxLevelTip.SetActive(false);

            upgradeMoney.text = (totalScore - addScore).ToString();
            nextLevel.SetVIP(curVipLv + 1);
        }
        else
        {
            nextLevelInfoGroup.SetActive(false);
            maxLevelTip.SetActive(true);
        }
    }
}
