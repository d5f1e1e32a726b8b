/*
 * Shows the world boss reward preview. There is one fixed kill gift, plus a grid with one row per
 * reward template, each showing a rank label, an optional medal image and up to five reward slots.
 * WorldBossAwardPanel wraps every template row in a BossAwardData and gives the list to a
 * UISuperGrid. The grid creates WorldBossAwardItemCtrl items, and each item's SetInfo turns its
 * row into a label, a medal state and a RewardData list.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Wrapper passed through the grid's item info, which SetInfo reads back as mDataBase.
/// </summary>
public class BossAwardData
{
    public WorldBossRewardTemplateVO rewardInfo;
}
//世界BOSS排名显示Item
public class WorldBossAwardItemCtrl : UISuperGridItemCtrl
{ 
    public BossAwardData awardData;
    public UILabel lblRank;
    public AwardGridCtrl awardGrid;
    public GameObject awardPrefab;
    public GameObject rankOneImg;
    public GameObject rankTwoImg;
    public GameObject rankThreeImg;

    EmRank rank;
    /// <summary>
    /// Setting the rank switches on the medal image for EmRank.one, two or three and hides all
    /// three for any other value. The rank text label is shown in every case.
    /// </summary>
    EmRank Rank
    {
        get {
            return rank;
        }
        set
        {
            rank = value;
            switch (rank)
            {
                case EmRank.one:
                    rankOneImg.SetActive(true);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.two:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(true);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
                case EmRank.three:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(true);
                    lblRank.gameObject.SetActive(true);
                    break;
                default:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
            }
        }
    }
  
    /// <summary>
    /// Does nothing when the grid data is not a BossAwardData.
    /// </summary>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        awardData = data.mDataBase as BossAwardData;
        if (awardData != null)
        {
            WorldBossRewardTemplateVO rankReward = awardData.rewardInfo;

            // When both limits are equal, a single place is shown; otherwise a range is shown as
            // topLimit first, then lowerLimit.
            if (rankReward.lowerLimit == rankReward.topLimit)
            {
                lblRank.text = string.Format("第{0}名",rankReward.lowerLimit.ToString());
            }
            else
            {
                lblRank.text = string.Format("{0}-{1}名", rankReward.topLimit.ToString(), rankReward.lowerLimit.ToString());
            }

            // The row ID, not the rank limits, is cast to EmRank. The medal shown therefore
            // depends on how template IDs line up with the EmRank members.
            Rank = (EmRank)rankReward.ID;
            
            // Slots 1 to 5 are checked in order, and a slot whose item type is 0 is skipped.
            // Example: types 3, 0 and 5 in slots 1 to 3, with 0 in slots 4 and 5, give a two-entry
            // list.
            List<RewardData> rewardList = new List<RewardData>();
            RewardData reward = null;
            if (rankReward.itemType1 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = rankReward.itemType1;
                reward.rewardId = rankReward.itemID1;
                reward.rewardCount = rankReward.itemNum1;
                rewardList.Add(reward);
            }
            if (rankReward.itemType2 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = rankReward.itemType2;
                reward.rewardId = rankReward.itemID2;
                reward.rewardCount = rankReward.itemNum2;
                rewardList.Add(reward);
            }
            if (rankReward.itemType3 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = rankReward.itemType3;
                reward.rewardId = rankReward.itemID3;
                reward.rewardCount = rankReward.itemNum3;
                rewardList.Add(reward);
            }
            if (rankReward.itemType4 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = rankReward.itemType4;
                reward.rewardId = rankReward.itemID4;
                reward.rewardCount = rankReward.itemNum4;
                rewardList.Add(reward);
            }
            if (rankReward.itemType5 != 0)
            {
                reward = new RewardData();
                reward.rewardKind = rankReward.itemType5;
                reward.rewardId = rankReward.itemID5;
                reward.rewardCount = rankReward.itemNum5;
                rewardList.Add(reward);
            }
            // The list may be empty if every type is 0.
            awardGrid.ShowAwards(rewardList);
        }
    }
}

public class WorldBossAwardPanel : MonoBehaviour
{
    public UISuperGrid gridAward;
    public GameObject prefabAwardItem;
    public AwardCtrl awardCtrl;

    List<BossRankData> harmRankData;
    List<BossRole> rankMsgData;
    //打开面板
    public void OpenPanel()
    {
        gameObject.SetActive(true);
        ShowAwardPanel();
    }
    //关闭面板
    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    void ShowAwardPanel()
    {
        RefreshAwardGrid();       
    }

    /// <summary>
    /// Clears the old grid objects before the new list goes in.
    /// </summary>
    void RefreshAwardGrid()
    {
        gridAward.ClearObjList();

        //显示固定奖励
        RewardData rewardData = new RewardData();
        rewardData.rewardKind = (int)EmRewardItemType.Item;
        rewardData.rewardId = StaticDataCenter.GetConstVO().worldBossKillgift;
        // The fixed kill gift is shown with a count of 0; only the kind and id come from the const
        // table.
        rewardData.rewardCount = 0;

        awardCtrl.SetRewardData(rewardData,true);

        //显示排名奖励
        List<BossAwardData> bossAward = new List<BossAwardData>();
        // Rows follow the template array's order, one grid item per template.
        foreach (WorldBossRewardTemplateVO rewardVO in WorldBossRewardTemplateVODataCenter.instance.array)
        {            
            BossAwardData award = new BossAwardData();
            award.rewardInfo = rewardVO;
            bossAward.Add(award);
        }
        gridAward.SetInfoList<BossAwardData>(bossAward, prefabAwardItem, false);
    }
}
