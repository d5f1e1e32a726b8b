/*
 * Lists the instances of today's type sorted by level and lets the player step through them and
 * start one. A challenge records the choice through DailyInstanceDataCenter.SetInstance and sets
 * isChallenging. The battle starts only when the DAILY_INSTANCE_SHOW_HERO callback then delivers a
 * non-empty result, so a callback without a preceding challenge is ignored.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Daily instance: today's instances (the templates of the current instance type) from easiest to
/// hardest; the chosen one is set in DailyInstanceDataCenter and, once the server has answered,
/// its battle starts.
/// </summary>
public class DailyInstance : UIPanelCtrlBase
{
    public UILabel lblInstanceList;
    public UILabel lblCurInstance;

    private List<DailyInstanceTemplateVO> instanceList = new List<DailyInstanceTemplateVO>();
    private int curIndex;
    private bool isChallenging;

    protected override void _OnOpen(params object[] obj)
    {
        isChallenging = false;
        int type = DailyInstanceDataCenter.GetCurrentInstanceType();
        instanceList = new List<DailyInstanceTemplateVO>(System.Array.FindAll(DailyInstanceTemplateVODataCenter.instance.array, vo => vo.instanceType == type));
        // Sorting is ascending by level, so index 0 is the lowest and Prev/Next move one step. For
        // example, levels 3, 1, 2 become 1, 2, 3.
        instanceList.Sort((a, b) => a.level.CompareTo(b.level));
        StringBuilder sb = new StringBuilder();
        foreach (DailyInstanceTemplateVO vo in instanceList)
        {
            sb.AppendLine(StormLocalization.Get(vo.instanceNameID1) + " Lv." + vo.openLv);
        }
        lblInstanceList.text = sb.ToString().TrimEnd();
        // Index 0 on an empty list leaves the current label blank, and Challenge then returns
        // early.
        SelectInstance(0);
        DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_SHOW_HERO, OnShowHero);
    }

    protected override void _OnClose()
    {
        // Removing the callback on close stops a late reply from starting a battle after the panel
        // is gone.
        DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_SHOW_HERO, OnShowHero);
    }

    void SelectInstance(int index)
    {
        curIndex = index;
        lblCurInstance.text = curIndex < instanceList.Count ? StormLocalization.Get(instanceList[curIndex].instanceNameID2) : string.Empty;
    }

    public void OnPrevBtnClicked()
    {
        if (curIndex > 0)
        {
            SelectInstance(curIndex - 1);
        }
    }

    public void OnNextBtnClicked()
    {
        if (curIndex < instanceList.Count - 1)
        {
            SelectInstance(curIndex + 1);
        }
    }

    public void OnChallengeBtnClicked()
    {
        if (curIndex >= instanceList.Count)
        {
            return;
        }
        DailyInstanceTemplateVO vo = instanceList[curIndex];
        // Below openLv, the tip shows the required level and nothing is set.
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv < vo.openLv)
        {
            UIPopTipsManager.PopText(string.Format(StormLocalization.Get("DailyInstance_OpenLv"), vo.openLv), true, "ffffff");
            return;
        }
        isChallenging = true;
        DailyInstanceDataCenter.SetInstance(vo);
    }

    void OnShowHero(params object[] objs)
    {
        if (!isChallenging || objs.Length == 0)
        {
            return;
        }
        // Clearing the flag before the battle starts means a second callback starts nothing.
        isChallenging = false;
        Main.StartBattleScene(BattleType.DAILY_BATTLE, DailyInstanceDataCenter.curInstance.battleID);
    }
}
