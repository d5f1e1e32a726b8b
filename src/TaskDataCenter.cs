/*
 * Stores the player's tasks by ID and also groups them by task state. It raises UI events when a
 * task enters state 2, 3 or 4 through an update. SetTaskList replaces everything and builds the
 * state groups without per-task events. It then sends a single OnTaskDataReceive event and
 * notifies DynamicDataCenter. upId remembers the last task that went through an updating
 * AddToDictionary call.
 */
using System;
using System.Collections.Generic;

public class TaskDataCenter
{
    private static Dictionary<int, TaskInfoData> _humanTasks = new Dictionary<int, TaskInfoData>();
    private static Dictionary<int, Dictionary<int, TaskInfoData>> _taskDatasDictionary = new Dictionary<int, Dictionary<int, TaskInfoData>>();
    public static int upId = 0;

    public static void SetTaskList(List<TaskInfoData> taskInfos)
    {
        _humanTasks.Clear();
        _taskDatasDictionary.Clear();
        // Duplicate taskIds in the incoming list make Dictionary.Add throw, leaving both maps
        // partly filled.
        foreach (TaskInfoData task in taskInfos) _humanTasks.Add(task.taskId, task);
        RefreshTaskMap(_humanTasks);
        DynamicDataCenter.ReceiveSubData(EmDataType.PLAYER_ALL_TASK);
    }
    /// <summary>
    /// Creates the state bucket on first use. Events fire only when bUpdate is true, and
    /// RefreshTaskMap always passes false. A task ID already present in the bucket is logged and
    /// overwritten rather than added twice.
    /// </summary>
    private static void AddToDictionary(int taskState, TaskInfoData taskData, bool bUpdate)
    {
        Dictionary<int, TaskInfoData> dic = null;
        if (_taskDatasDictionary.ContainsKey(taskState))
        {
            dic = _taskDatasDictionary[taskState];
        }
        else
        {
            dic = new Dictionary<int, TaskInfoData>();
            _taskDatasDictionary.Add(taskState, dic);
        }

        if (bUpdate)
        {
            switch (taskState)
            {
                    // 新增脱背的任务数据，播放进来动画
                case 2: //可接收？
                    EventSender.SendEvent(EventTypeDefine.ReciveTask, taskData.taskId);
                    break;
                // 任务已接取的也要考虑脱背，老玩家时是有可能在任务领完后升级从哪里脱背
                case 3: //可完成
                    TaskTemplateVO templeteVO = StaticDataCenter.GetTaskTemplateVO(taskData.taskId);
                    //比如看看视频任务，升级的时候，TaskStateCanComplete也会发消息刷新移动
                    if (templeteVO.conditions != 15 && templeteVO.conditions != 6 && upId != taskData.taskId)
                        EventSender.SendEvent(EventTypeDefine.ReciveTask, taskData.taskId);

                    EventSender.SendEvent(EventTypeDefine.CanComleteTask, taskData.taskId);//领取状态
                    break;
                case 4: //已经完成
                    EventSender.SendEvent(EventTypeDefine.CompleteTask, taskData.taskId);
                    break;
                default:
                    break;
            }
            // Set after the switch, so the state-3 check above compares against the previous
            // update's task.
            upId = taskData.taskId;
        }

        if (dic.ContainsKey(taskData.taskId))
        {
            TDDebug.LogTask("!!!!!!!!!! ERROR !!!!!! TaskData have a same key " + taskData.taskId);
            dic[taskData.taskId] = taskData;
        }
        else
        {
            dic.Add(taskData.taskId, taskData);
        }
    }

    // For tell model task updated.
    // 刷新任务计数
    private static void RefreshTaskMap(Dictionary<int, TaskInfoData> p_humanTasks)
    {
        foreach (TaskInfoData taskData in p_humanTasks.Values)
        {
            AddToDictionary(taskData.taskState, taskData, false);
        }
        EventSender.SendEvent(EventTypeDefine.OnTaskDataReceive, 0);
    }
    // Get tasks of one state.
    public static Dictionary<int, TaskInfoData> GetOneStateList(int p_taskState)
    {
        // Returns the live bucket, not a copy, or null when no task has that state.
        if (_taskDatasDictionary.ContainsKey(p_taskState))
            return _taskDatasDictionary[p_taskState];

        return null;
    }

    // Get the all tasks.
    public static Dictionary<int, TaskInfoData> GetAllTasks()
    {
        return _humanTasks;
    }

    /// <summary>
    /// Tasks with no TaskTemplateVO are left out; the result is ordered by UITaskInfoData's default
    /// comparison, which List.Sort() requires it to provide.
    /// </summary>
    public static List<UITaskInfoData> GetAllTaskList()
    {
        List<UITaskInfoData> res = new List<UITaskInfoData>();

        if (_humanTasks != null)
        {
            foreach (TaskInfoData task in _humanTasks.Values)
            {
                if (task != null)
                {
                    int id = task.taskId;
                    TaskTemplateVO tmpl = StaticDataCenter.GetTaskTemplateVO(id);
                    if (tmpl != null)
                    {
                        UITaskInfoData data = new UITaskInfoData();
                        data.serverData = task;
                        data.templetaData = tmpl;
                        res.Add(data);
                    }
                }
            }
        }

        res.Sort();
        return res;
    }
    public static void RemoveAllDatas()
    {
        _humanTasks.Clear();
        _taskDatasDictionary.Clear();
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.PLAYER_ALL_TASK);
	}
}
