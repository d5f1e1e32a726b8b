/*
 * Shows one growth fund tier: its gold reward, its required level, and which claim widgets are
 * visible. It uses the panel's static isActive and the player's level.
 */
using UnityEngine;

public class UIGrowthFundItemDetail : UISuperGridItemCtrl
{
    public GrowthFundData growthFundData;
    public UILabel nameLabel;
    public UILabel limitLabel;
    public GameObject receiveObj;
    public GameObject unreachObj;
    public GameObject bottomObj;
    public GameObject areadyObj;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        growthFundData = data.mDataBase as GrowthFundData;
        if (growthFundData != null)
        {
            int playerLV = RoleDataCenter.roleInfoData.roleInfoBean.lv;
            // Before activation, every tier looks unreached. After activation, a level below the
            // tier's shows unreached, a tier with a reward record adds the already mark, and
            // otherwise only the receive widget shows. For example, player lv 30 at a lv 40 tier
            // is unreached.
            if (UIGrowthFundPanel.isActive >= 1)
            {
                if (playerLV < growthFundData.growthTmplData.lv)
                {
                    unreachObj.SetActive(true);
                    receiveObj.SetActive(false);
                    bottomObj.SetActive(true);
                    areadyObj.SetActive(false);
                }
                else if (growthFundData.fundRewardInfo != null)
                {
                    unreachObj.SetActive(true);
                    receiveObj.SetActive(false);
                    bottomObj.SetActive(true);
                    areadyObj.SetActive(true);
                }
                else
                {
                    unreachObj.SetActive(false);
                    receiveObj.SetActive(true);
                    bottomObj.SetActive(false);
                    areadyObj.SetActive(false);
                }
            }
            else
            {
                unreachObj.SetActive(true);
                receiveObj.SetActive(false);
                bottomObj.SetActive(true);
                areadyObj.SetActive(false);
            }

            nameLabel.text = growthFundData.growthTmplData.rewardCount.ToString();
            limitLabel.text = string.Format(StormLocalization.Get("GrowthFund_reward_lv"),
                growthFundData.growthTmplData.lv);
        }
    }

    public void OnRewardBtnClick()
    {
        // The tier is sent to the server by its level.
        LevelupfundCGMessage.CG_Award_LevelUpFund(growthFundData.growthTmplData.lv, true);
    }
}
