/*
 * Shows the club boss damage ranking. Show takes a list of BossHurtRank entries and looks for the
 * one whose rolekey matches the current role's key, which fills the player's own rank and damage
 * labels. It then hands the whole list to the grid, which builds one item per entry from the rank
 * item prefab. Clicking an item requests that player's info.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClubBossRankUIPanel : MonoBehaviour {

    /// <summary>
    /// 我的排名
    /// </summary>
    public UILabel lblMyRank;
    public UILabel lblMyDamage;
    public UISuperGrid rankGrid;
    /// <summary>
    /// 排行人物预制体
    /// </summary>
    public TotalRankingItemClubWorldBossUI rankItem;
    #region Mono
    void Start () {
	
	}
	void Update () {
	
	}
    #endregion
    public void Show(List<BossHurtRank> roleList) {
        BossHurtRank myRank = null;
        // A linear search that stops at the first match, so if keys repeat, the earliest entry
        // wins.
        foreach (BossHurtRank info in roleList) {
            if (info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey) {
                myRank = info;
                break;
            }
        }
        if (myRank != null) {
            lblMyRank.text = myRank.ranking.ToString();
            lblMyDamage.text = myRank.hurt.ToString();
        }
        else {
            lblMyRank.text = StormLocalization.Get("Impress_lable_NoRank");
            lblMyDamage.text = "0";
        }
        rankGrid.SetInfoList<BossHurtRank>(roleList, rankItem.gameObject, false,false);
        // onItemClick is passed as a string name, so renaming that method breaks the click link.
        rankGrid.SetCallBackFunction(this.gameObject, "onItemClick", true);
    }
    /// <summary>
    /// 点击出现玩家的小面板
    /// </summary>
    /// <param name="item"></param>
    void onItemClick(TotalRankingItemClubWorldBossUI item) {
            OtherPlayerDataCenter.RequireOtherPlayInfo(item.bossData.rolekey);
    }

    public void ClickClose() {
        gameObject.SetActive(false);
    }
}
