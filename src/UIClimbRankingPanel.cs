/*
 * The tower ranking panel with three tabs: the ranking list, the rank rewards from a static
 * template, and the floor attain rewards. On open it selects tab 0 and registers ShowRanking and
 * ShowAttainReward with DynamicDataCenter for the rank data type and the tower info data type. On
 * close it removes those callbacks. The ranking list is requested from the server by ShowRank when
 * no list is cached, and the reply arrives through ShowRanking. The rank reward list is built once
 * and then reused.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao_StaticData;

public class UIClimbRankingPanel : UIPanelCtrlBase
{
    private const int rankPageIndex = 0;
    private const int rewardPageIndex = 1;
    private const int attainRewardPageIndex = 2;

    public UISuperGrid rankGrid;
    public GameObject rankPerfab;
    public UISuperGrid rewardGrid;
    public GameObject rewardPerfab;

    public UILabel labelMaxFloor;
    public UISuperGrid attainRewardGrid;
    public GameObject attainRewarPrefab;

    List<ClimbRole> rankList;
    List<ChallengeRankingTemplateVO> rewardList;
    List<LayerRewardTemplateVO> attainRewardList;

    public UITabCtrl tabCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        tabCtrl.SelectTab(0);
        DynamicDataCenter.RequestData(EmDataType.CLIMB_RANK_SHOW, ShowRanking);
        DynamicDataCenter.RequestData(EmDataType.INFINITE_TOWER_INFO, ShowAttainReward);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLIMB_RANK_SHOW, ShowRanking);
        DynamicDataCenter.RemoveCallBack(EmDataType.INFINITE_TOWER_INFO, ShowAttainReward);
        // Only rankList is dropped, so the ranking is requested again on the next open. The
        // template-based reward lists stay cached.
        rankList = null;
    }

    public void OnTabSelected(int selectedId)
    {
        switch (selectedId)
        {
            case rankPageIndex:
                ShowRank();
                break;
            case rewardPageIndex:
                ShowReward();
                break;
            case attainRewardPageIndex:
                ShowAttainReward();
                break;
            default:
                break;
        }
    }

    void ShowRank()
    {
        if (rankList == null)
        {
            ClimbCGMessage.CG_Get_ClimbRanking();
        }
    }

    void ShowReward()
    {
        if (rewardList != null)
        {
            return;
        }
        rewardList = new List<ChallengeRankingTemplateVO>(ChallengeRankingTemplateVODataCenter.instance.array);
        rewardGrid.SetInfoList<ChallengeRankingTemplateVO>(rewardList, rewardPerfab, false,false);
        rewardGrid.SetCallBackFunction(gameObject, "OnRewardItemClick");
    }

    /// <summary>
    /// paras[0] is cast to GC_Get_ClimbRanking_Msg. An empty paras array is ignored.
    /// </summary>
    void ShowRanking(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Get_ClimbRanking_Msg msg = (GC_Get_ClimbRanking_Msg)paras[0];
        rankList = new List<ClimbRole>();
        foreach (ClimbRole _role in msg.roleAttList)
        {
            // role is replaced by _role on the next line, so the list holds the message's own role
            // objects.
            ClimbRole role = new ClimbRole();
            role = _role;
            rankList.Add(role);
        }
        rankGrid.SetInfoList<ClimbRole>(rankList, rankPerfab, false);
        rankGrid.SetCallBackFunction(gameObject, "OnRankItemClick");
    }

    void ShowAttainReward(params object[] paras)
    {
        // Does nothing unless the attain tab is the current tab. When that tab is selected later,
        // OnTabSelected calls this method directly.
        if (tabCtrl.curSelect != attainRewardPageIndex)
        {
            return;
        }

        if (attainRewardList == null)
        {
            attainRewardList = new List<LayerRewardTemplateVO>(LayerRewardTemplateVODataCenter.instance.array);
        }

        // select is the first floor that is reached but unclaimed, or else the first floor not yet
        // reached. For example, with historymaxpass 25 and floors 10, 20 and 30 where 10 is
        // claimed, select is 1. If every floor is reached and claimed, select stays 0.
        int select = 0;
        for (int i = 0; i < attainRewardList.Count; i++)
        {
            LayerRewardTemplateVO layer = attainRewardList[i];
            if (layer.reachLayer <= InfiniteTowerDataCenter.climbInfo.historymaxpass)
            {
                if (!UIClimbAttainFloorRewardCtrl.HasRewardGot(layer.ID))
                {
                    select = i;
                    break;
                }
            }
            else
            {
                select = i;
                break;
            }
        }

        labelMaxFloor.text = string.Format(StormLocalization.Get("InfiniteTower_TotalMaxFloor"), InfiniteTowerDataCenter.climbInfo.historymaxpass);

        attainRewardGrid.SetInfoList<LayerRewardTemplateVO>(attainRewardList, attainRewarPrefab, false, true);

        // For example, with 10 items, a select of 1 becomes 3, while a select of 8 stays 8.
        if (select < attainRewardList.Count - 2)
        {
            select += 2;
        }
        attainRewardGrid.SelectItem(select);
    }

    void OnRankItemClick(UIClimbRankingItemDetail itemDetail)
    {
        OtherPlayerDataCenter.RequireOtherPlayInfo(itemDetail.climbRankData.rolekey);
    }

    /// <summary>
    /// Registered as the reward grid's click callback, but the body is empty.
    /// </summary>
    void OnRewardItemClick(UIClimbRewardItemDetail itemDetail)
    {
    }
}
