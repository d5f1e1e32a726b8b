/*
 * Keeps the panel's activity list and one selected index, and shows the selected activity's detail
 * on one of three pages. Opening resets the selection and registers two data callbacks. The list
 * callback rebuilds the names label and reselects a clamped index, and selecting an activity sends
 * the detail request for it. The detail callback opens one page, and only for the activity still
 * selected. Closing removes both callbacks and closes the pages, so callbacks are registered and
 * removed in pairs.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Activity centre: the operation activities shown in the panel, one selected at a time; its
/// detail is asked from the server and shown on the exchange, the jump or the common (conditions) page.
/// </summary>
public class UIOperationActivityPanel : UIPanelCtrlBase
{
    public UILabel lblActivityList;
    public UIOperationActivityTemplateExchange exchangePage;
    public UIOperationActivityTemplateJump jumpPage;
    public UIOperationActivityTemplateCommon commonPage;

    /// <summary>
    /// Replaced whole on each list update; curIndex indexes into it and equals Count (0) when the
    /// list is empty.
    /// </summary>
    private List<OperationActiviyData> activityList = new List<OperationActiviyData>();
    private int curIndex;

    protected override void _OnOpen(params object[] obj)
    {
        curIndex = 0;
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowList, OnActivityListUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.OperationActivityShowItemDetail, OnActivityDetail);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowList, OnActivityListUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.OperationActivityShowItemDetail, OnActivityDetail);
        exchangePage.OnClose();
        jumpPage.OnClose();
        commonPage.OnClose();
    }

    void OnActivityListUpdated(params object[] objs)
    {
        activityList = OperationActivityDataCenter.GetOperationActivityListShowInPanel();
        StringBuilder sb = new StringBuilder();
        foreach (OperationActiviyData data in activityList)
        {
            sb.AppendLine(data.activityListData.activityName);
        }
        // AppendLine leaves a newline after the last name, and TrimEnd drops it.
        lblActivityList.text = sb.ToString().TrimEnd();
        // Keeps the selection across updates where it can: with curIndex 4 and three activities it
        // becomes 2. With none, Max(-1, 0) gives 0 and SelectActivity sends no request.
        SelectActivity(Mathf.Clamp(curIndex, 0, Mathf.Max(activityList.Count - 1, 0)));
    }

    void SelectActivity(int index)
    {
        curIndex = index;
        // All pages close before the request, so the previous activity's page does not stay up
        // while the reply is pending.
        exchangePage.OnClose();
        jumpPage.OnClose();
        commonPage.OnClose();
        if (curIndex < activityList.Count)
        {
            ActivityCGMessage.CG_Show_ActivityDetail(activityList[curIndex].activityListData.activityId);
        }
    }

    void OnActivityDetail(params object[] objs)
    {
        OperationActiviyData data = objs.Length > 0 ? objs[0] as OperationActiviyData : null;
        // Drops any reply that is not the selected activity's data, such as a late reply after the
        // player has moved on.
        if (data == null || curIndex >= activityList.Count || data != activityList[curIndex])
        {
            return;
        }
        // Only one page opens: exchange detail wins over jump, and jump wins over item detail.
        if (data.activityExchangeDetail != null)
        {
            exchangePage.OnOpen(this, data);
        }
        else if (data.activityJumpDetail != null)
        {
            jumpPage.OnOpen(this, data);
        }
        else if (data.activityItemDetail != null)
        {
            commonPage.OnOpen(this, data);
        }
    }

    public void OnPrevActivityClicked()
    {
        if (curIndex > 0)
        {
            SelectActivity(curIndex - 1);
        }
    }

    public void OnNextActivityClicked()
    {
        // With an empty list Count - 1 is -1, so Next does nothing, as it does at the last
        // activity.
        if (curIndex < activityList.Count - 1)
        {
            SelectActivity(curIndex + 1);
        }
    }
}
