/*
 * A panel for choosing a club battle level. It lists every ClubLevelTemplateVO entry as a grid
 * item and shows the three reward groups for ClubBattleDataCenter.selectLevel. On close, if the
 * player's job has chooseCopy 1 and it is fighting time, it sends CG_Club_Level_Info with the club
 * id and the selected level.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubBattleSelectedPanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardAllPass;//全通产出
    public AwardGridCtrl awardWin;//首通产出
    public AwardGridCtrl awardPower;//体力产出

    public UISuperGrid battlesSuperGrid;
    public GameObject clubBattlePrefab;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        ShowBattleList();
        ShowLevelAwards(ClubBattleDataCenter.selectLevel);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        //发送屏蔽协议
        if (ClubDataCenter.myInfo != null && ClubDataCenter.myJobTempData.chooseCopy == 1 && ClubBattleDataCenter.IsFighting())
        {
            ClubBattleCGMessage.CG_Club_Level_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubBattleDataCenter.selectLevel, true);
        }
    }
    /// <summary>
    /// 显示相应关卡的产出奖励
    /// </summary>
    /// <param name="levelID"></param>
    public void ShowLevelAwards(int levelID)
    {
        List<RewardData>[] allRewards = StaticDataCenter.GetOneLevelRewardData(levelID);
        ShowAwards(allRewards);
    }

    /// <summary>
    /// 显示奖励
    /// </summary>
    private void ShowAwards(List<RewardData>[] allRewards)
    {
        // Expects exactly three lists: index 0 feeds awardPower, index 1 feeds awardWin, and index
        // 2 feeds awardAllPass. Null or any other length leaves the awards shown before.
        if (allRewards != null && allRewards.Length == 3)
        {
            awardAllPass.ShowAwards(allRewards[2]);
            awardWin.ShowAwards(allRewards[1]);
            awardPower.ShowAwards(allRewards[0]);
        }
    }

    /// <summary>
    /// 显示关卡列表
    /// </summary>
    void ShowBattleList()
    {
        List<ClubLevelTemplateVO> dataList = new List<ClubLevelTemplateVO>();

        // Copies the template array into a new list for the grid.
        foreach (ClubLevelTemplateVO vo in ClubLevelTemplateVODataCenter.instance.array)
        {
            dataList.Add(vo);
        }
        battlesSuperGrid.SetInfoList<ClubLevelTemplateVO>(dataList, clubBattlePrefab, false);
    }
}
