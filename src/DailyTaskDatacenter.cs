using System.Collections.Generic;

/// <summary>
/// Static store for the daily tasks: each task's progress with its template, the points earned
/// today and the point chests already opened.
/// </summary>
public class DailyTaskDatacenter
{
    public static int integral = 0;
    public static List<int> boxList = new List<int>();

    /// <summary>
    /// The task whose reward was asked for; the reward reply marks it as gained.
    /// </summary>
    public static DailyTaskData curRewardTask = null;

    private static List<DailyTaskData> dailyTaskList = new List<DailyTaskData>();

    public static List<DailyTaskData> GetDailyTaskList()
    {
        return dailyTaskList;
    }

    public static void ReciveDailyTaskList(GC_DailyTask_List_Msg msg)
    {
        dailyTaskList = new List<DailyTaskData>();
        foreach (TaskDailyData taskDailyData in msg.taskDailys_DatasList)
        {
            DailyTaskData data = new DailyTaskData();
            data.taskDailyData = taskDailyData;
            data.tmpl = dailytaskTemplateVODataCenter.GetTemplateVO(taskDailyData.taskId);
            dailyTaskList.Add(data);
        }
        SetIntegral(msg.integral, msg.boxids);

        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskList);
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegral);
    }

    public static void DailyTaskIntegration(GC_DailyTask_Integration_Msg msg)
    {
        SetIntegral(msg.integral, msg.boxids);
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegral);
    }

    public static void UpdateDailyTaskInfo(GC_DailyTask_Info_Msg msg)
    {
        foreach (DailyTaskData data in dailyTaskList)
        {
            if (data.taskDailyData.taskId == msg.taskId)
            {
                data.taskDailyData.count = msg.count;
                data.taskDailyData.isgain = msg.isgain;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskUpdate);
    }

    /// <summary>
    /// boxids lists the opened chests by their points, comma separated, e.g. "20,40".
    /// </summary>
    private static void SetIntegral(int points, string boxids)
    {
        integral = points;
        boxList = new List<int>();
        if (string.IsNullOrEmpty(boxids))
            return;
        foreach (string box in boxids.Split(','))
        {
            if (box.Length > 0)
                boxList.Add(int.Parse(box));
        }
    }

    public static void RemoveAllData()
    {
        integral = 0;
        boxList = new List<int>();
        curRewardTask = null;
        dailyTaskList = new List<DailyTaskData>();

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.DailyTaskList);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.DailyTaskUpdate);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.DailyTaskIntegral);
    }
}
