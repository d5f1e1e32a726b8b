/*
 * Builds one condition row per item of an activity's item detail and fills the grid with them.
 * OnOpen stores the activity and calls Init; OnClose clears it, so Init only works on an open
 * page.
 */
using System.Collections.Generic;

/// <summary>
/// The page of a common activity: its conditions, claimable ones first.
/// </summary>
public class UIOperationActivityTemplateCommon : UIOperationActivityTemplate
{
    public UISuperGrid conditionGrid;
    public UnityEngine.GameObject conditionPerfab;

    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
        OperationActiviyData operaData = obj.Length > 0 ? obj[0] as OperationActiviyData : null;
        if (operaData == null)
        {
            this.OnClose();
            return;
        }
        this.activityData = operaData;
        // Init reads activityItemDetail without a null check; the panel opens this page only when
        // that detail is set.
        this.Init();
    }

    public override void OnClose()
    {
        base.OnClose();
        this.activityData = null;
    }

    public override void Init()
    {
        base.Init();
        List<OperationCondition> dataList = new List<OperationCondition>();
        foreach (ActivityItemBean bean in this.activityData.activityItemDetail.activityItemBeanList)
        {
            OperationCondition condition = new OperationCondition();
            condition.activityItemBean = bean;
            condition.activityList = this.activityData.activityListData;
            dataList.Add(condition);
        }
        // The order comes from OperationCondition's own comparison.
        dataList.Sort();
        // The prefab stays the same and force-init is false, so the grid reuses its item objects
        // instead of rebuilding them.
        this.conditionGrid.SetInfoList<OperationCondition>(dataList, conditionPerfab, false, true);
    }
}
