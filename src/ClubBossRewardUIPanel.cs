/*
 * Shows club boss kill rewards for one boss level in two grids, first-kill rewards and normal
 * rewards, and lets the player claim one reward or all of them. Start subscribes GetRewardSuccess
 * to the reward-claim data type, and OnDestroy removes it. A claim click records the level in
 * curLV and sends the claim request. When the claim data arrives, GetRewardSuccess reads curLV to
 * decide whether to grant that single level's entry from canGetRewards or every entry. It removes
 * what it granted and then shows the common reward display.
 */
using UnityEngine;

public class ClubBossRewardUIPanel : MonoBehaviour {
    public UISuperGrid firstRewardGrid;
    public UISuperGrid otherRewardGrid;
    /// <summary>
    /// 击杀信息预制体
    /// </summary>
    public ClubWorldBossKillItemUI rewardItem;
    public GameObject goGetAll;
    public GameObject goSure;
    /// <summary>
    /// Level of the last single claim, or -1 after a claim-all. GetRewardSuccess treats any value
    /// of 0 or below as a claim-all.
    /// </summary>
    private int curLV = -1;
    #region Mono
    void Start () {
        DynamicDataCenter.RequestData(EmDataType.ARMY_BOSS_GETREWARD, GetRewardSuccess,true);
    }
	void Update () {
	
	}
    #endregion
    /// <summary>
    /// 显示击杀排行信息
    /// </summary>
    public void Show(int lv) {
       //第一击杀信息
        firstRewardGrid.SetInfoList<ClubBossDataCenter.ArmyBossRewardData>(ClubBossDataCenter.instance.GetCurLvRewards(lv, true), rewardItem.gameObject, false, false);
        firstRewardGrid.SetCallBackFunction(gameObject, "ClickSingle", true);
        //普通击杀信息
        otherRewardGrid.SetInfoList<ClubBossDataCenter.ArmyBossRewardData>(ClubBossDataCenter.instance.GetCurLvRewards(lv, false), rewardItem.gameObject, false, false);
        otherRewardGrid.SetCallBackFunction(gameObject, "ClickSingle", true);
        // The count is queried with -1 rather than lv, so the choice between the claim-all and
        // confirm buttons does not depend on the level being shown.
        if (ClubBossDataCenter.instance.HasNewRewardByLv(-1) > 0) {
            goGetAll.SetActive(true);
            goSure.SetActive(false);
        }
        else {
            goGetAll.SetActive(false);
            goSure.SetActive(true);
        }
    }

    //领取奖励成功之后调用
    void GetRewardSuccess(params object[] paras) {
        if (ClubBossDataCenter.instance.canGetRewards.Count > 0) {
            // The reward display is cleared first, then one item is added per granted reward, and
            // ShowList opens it at the end.
            CommonRewardPanel.Clear();
            if (curLV > 0) {
                if (ClubBossDataCenter.instance.canGetRewards.ContainsKey(curLV)) {
                    ClubBossDataCenter.ArmyBossRewardData rewardTmp = ClubBossDataCenter.instance.canGetRewards[curLV];
                    CommonRewardPanel.NewItem(rewardTmp.itemType, rewardTmp.giftID,1);
                    ClubBossDataCenter.instance.canGetRewards.Remove(curLV);
                }
            }
            else {
                foreach (int rewardLv in ClubBossDataCenter.instance.canGetRewards.Keys) {
                    ClubBossDataCenter.ArmyBossRewardData rewardTmp = ClubBossDataCenter.instance.canGetRewards[rewardLv];
                    CommonRewardPanel.NewItem(rewardTmp.itemType, rewardTmp.giftID, 1);
                }
                 // Cleared after the loop instead of removing entries inside it, because standard
                 // .NET collections throw when modified during a foreach over their keys.
                 ClubBossDataCenter.instance.canGetRewards.Clear();
            }
            
            CommonRewardPanel.ShowList(null);
        }
    }
    void ClickSingle(ClubWorldBossKillItemUI item) {
        if (item.rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_CanGet) {
            curLV = item.rewardData.lv;
            // The second argument is 1 for a reward flagged isNew and 2 otherwise. ClickGetAll
            // instead sends level 0 with flag 0.
            ClubbossCGMessage.CG_Get_ClubBoss_Lv_Reward(item.rewardData.lv, item.rewardData.isNew ? 1 : 2);
        }
        else if (item.rewardData.rwType == ClubBossDataCenter.ERewardType.EReward_NotCanGet) {
            // Only the claimable and not-claimable types react. Any other reward type is ignored
            // on click.
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Club_BossRewardReceiveCondition"), item.rewardData.lv));
        }
    }

    public void ClickGetAll() {
        if (ClubBossDataCenter.instance.HasNewRewardByLv(-1) > 0) {
            curLV = -1;
            ClubbossCGMessage.CG_Get_ClubBoss_Lv_Reward(0, 0);
        }
    }

    public void ClickClose() {
        gameObject.SetActive(false);
    }

    void OnDestroy() {
        DynamicDataCenter.RemoveCallBack(EmDataType.ARMY_BOSS_GETREWARD, GetRewardSuccess);
    }

    void OnClick() {
        gameObject.SetActive(false);
    }
}
