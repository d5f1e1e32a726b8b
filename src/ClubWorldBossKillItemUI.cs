/*
 * Renders one cell of the club boss reward grids from an ArmyBossRewardData: a level label, the
 * reward icon, and a marker whose visibility depends on the reward type. The stored rewardData is
 * what the reward panel's click handler reads to decide whether to send a claim or show the level
 * condition.
 */
using UnityEngine;

public class ClubWorldBossKillItemUI : UISuperGridItemCtrl {
    public UISprite sprNot;
    public UIImageCtrl sprIcon;
    public UILabel lblName;
    public UILabel lblHadGet;

    public ClubBossDataCenter.ArmyBossRewardData rewardData;
    #region Mono
    void Start () {
	}
    void Update()
    {
    }
    #endregion
    public override void SetInfo(UISuperGridItemInfo data) {
        base.SetInfo(data);
        // With null data or a null payload, the previous rewardData and labels stay as they were,
        // although base.SetInfo has already run.
        if (data != null && data.mDataBase != null) {
            this.rewardData = (ClubBossDataCenter.ArmyBossRewardData)data.mDataBase;
            lblName.text = string.Format(StormLocalization.Get("Club_SendItemLevel"),rewardData.lv);
            sprIcon.SetImage(rewardData.iconID);
            // Markers by state: not claimable shows only sprNot, already claimed only lblHadGet, and
            // claimable hides both.
            if (rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_NotCanGet)
            {
                sprNot.gameObject.SetActive(true);
                lblHadGet.gameObject.SetActive(false);
            }
            else if (rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_CanGet)
            {
                sprNot.gameObject.SetActive(false);
                lblHadGet.gameObject.SetActive(false);
            }
            else {
                sprNot.gameObject.SetActive(false);
                lblHadGet.gameObject.SetActive(true);
            }
            
        }
    }
}
