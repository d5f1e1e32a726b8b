/*
 * Builds the result page shown after sweeping an endless tower floor. Record snapshots the current
 * pass level and the total stars, and SetData must run after it. SetData looks up each of the
 * floor's three levels in the endless-tower template table and fills up to three per-level reward
 * rows. It only gives a row to levels at or after the recorded pass level, and it sums per-layer
 * rewards for levels whose star threshold the sweep newly reaches. Closing the page hides it and
 * hands control back to InfiniteTowerPanel.
 */
using UnityEngine;
using System.Collections.Generic;

public class InfiniteTowerPanelSweepResultPage : MonoBehaviour 
{
    public AwardGridCtrl awardGrid;

    /// <summary>
    /// 当前的关卡
    /// </summary>
    [HideInInspector]
    public int curLevel = 1;

    /// <summary>
    /// 当前获得星数
    /// </summary>
    [HideInInspector]
    public int curStars;

    public UILabel[] awardACountArray = new UILabel[3];
    public UILabel[] awardBCountArray = new UILabel[3];
    public UILabel[] levelTitleArray = new UILabel[3];
    public GameObject[] awardCtrlArray = new GameObject[3];

    /// <summary>
    /// Number of rows filled in the current SetData call; it also decides which award rows stay
    /// visible.
    /// </summary>
    private int ctrlIndex = 0;

    /// <summary>
    /// 记录无限塔的数据
    /// </summary>
    public void Record()
    {
        curLevel = InfiniteTowerDataCenter.climbInfo.pass;
        curStars = 0;
        foreach (PassStar star in InfiniteTowerDataCenter.climbInfo.passStarList)
        {
            curStars += star.starcount;
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="floorID">层ID</param>
    public void SetData(int floorID)
    {
        // Template ids for the three levels are derived arithmetically: floorID 5 gives 513, then
        // 523 and 533 after the two += 10 steps.
        int floorIndex = floorID * 100 + 11 + 2;

        int layerAward1Count = 0;
        int layerAward2Count = 0;
        // Example: curLevel 2 and curStars 3 give (3 - 2 + 1) * 3 + 3 = 9.
        int sweepStars = (3 - curLevel + 1) * 3 + curStars;

        //注意：如果重新修改数据库了，这个地方留有隐患
        ctrlIndex = 0;
        SetLevelData(1, floorIndex, sweepStars, ref layerAward1Count, ref layerAward2Count);
        floorIndex += 10;
        SetLevelData(2, floorIndex, sweepStars, ref layerAward1Count, ref layerAward2Count);
        floorIndex += 10;
        SetLevelData(3, floorIndex, sweepStars, ref layerAward1Count, ref layerAward2Count);

        for (int i = 0; i < awardCtrlArray.Length; ++i)
        {
            awardCtrlArray[i].SetActive(i < ctrlIndex);
        }

        //设置整体奖励
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(floorIndex);

        List<RewardData> rewardDataList = new List<RewardData>();
        RewardData rewardData1 = new RewardData();
        rewardData1.rewardKind = endlessDekaronTemplateVO.rewardLayerType1;
        rewardData1.rewardId = endlessDekaronTemplateVO.rewardLayerID1;
        rewardData1.rewardCount = layerAward1Count;
        rewardDataList.Add(rewardData1);

        RewardData rewardData2 = new RewardData();
        rewardData2.rewardKind = endlessDekaronTemplateVO.rewardLayerType2;
        rewardData2.rewardId = endlessDekaronTemplateVO.rewardLayerID2;
        rewardData2.rewardCount = layerAward2Count;
        rewardDataList.Add(rewardData2);

        awardGrid.ShowAwards(rewardDataList);
    }

    private void SetLevelData(int levelIndex, int levelID, int sweepStars, ref int layerAward1Count, ref int layerAward2Count)
    {
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(levelID);
        if (endlessDekaronTemplateVO == null)
        {
            Debug.LogError("EndlessDekaronTemplateVO id = " +levelID +"is not found");
            return;
        }

        // Levels before the recorded pass level get no row, so with curLevel 2 only levels 2 and 3
        // fill rows 0 and 1.
        if (curLevel <= levelIndex)
        {
            string levelTitleKey = "Id_General_" + levelIndex.ToString();
            levelTitleArray[ctrlIndex].text = string.Format(StormLocalization.Get("Id_InfiniteTower_LevelX"), StormLocalization.Get(levelTitleKey));
            awardACountArray[ctrlIndex].text = endlessDekaronTemplateVO.rewardNum1.ToString();
            awardBCountArray[ctrlIndex].text = endlessDekaronTemplateVO.rewardNum2.ToString();
            ctrlIndex++;
        }

        int curSweepStars = levelIndex * 3;
        // With sweepStars 9 and curStars 3, level 1 (threshold 3) adds nothing, while levels 2
        // (threshold 6) and 3 (threshold 9) add their layer rewards.
        if (sweepStars >= curSweepStars && curSweepStars > curStars)            //扫荡的星数是大于该层的星数的.
        {
            layerAward1Count += endlessDekaronTemplateVO.rewardLayerNum1;
            layerAward2Count += endlessDekaronTemplateVO.rewardLayerNum2;
        }
    }

    #region OnBtnOkClicked 扫荡结算界面
    public void OnOkBtnClicked()
    {
        gameObject.SetActive(false);

        InfiniteTowerPanel.intance.OnSweepPageClosed();
    }
    #endregion
}
