/*
 * Wraps a task's server record, template and daily-activity info for display. CompareTo sets the
 * sort order of task lists, and GetTraceText builds the task's tracking line from its description
 * and progress.
 */
using System;

using UnityEngine;

/// <summary>
/// 任务信息
/// </summary>
public class UITaskInfoData : IComparable
{
    /// <summary>
    /// 服务器数据
    /// </summary>
    public TaskInfoData serverData;

    /// <summary>
    /// 模板数据
    /// </summary>
    public TaskTemplateVO templetaData;

    /// <summary>
    /// 每日活动的信息
    /// </summary>
    public TaskDailyCompleteInfo taskDailyInfo;

    /// <summary>
    /// A non-UITaskInfoData argument makes the cast throw, while null sorts this item after it. A
    /// higher taskState comes first; within the same state a lower template type comes first, and
    /// within the same type a higher taskId comes first. For example, state 2 sorts before state 1.
    /// </summary>
    public int CompareTo(object other)
    {
        UITaskInfoData a = (UITaskInfoData)other;

        if (a == null)
        {
            return 1;
        }

        //同状态下的不同类型的任务
        if (a.serverData.taskState == this.serverData.taskState)
        {
            //同类型的
            if (a.templetaData.type == this.templetaData.type)
            {
                return -1 * this.serverData.taskId.CompareTo(a.serverData.taskId);
            }
            else //不同类型的
            {
                return this.templetaData.type.CompareTo(a.templetaData.type);
            }

        }
        else //不同状态的
        {
            return -1 * this.serverData.taskState.CompareTo(a.serverData.taskState);
        }
    }

    public string GetTraceText()
    {
        string r = string.Empty;

        //加入任务描述
        if (templetaData != null)
        {
            // Starts from the localized task description; if there is no template, the description
            // part is empty.
            r += StormLocalization.Get(templetaData.depictID);
        }

        //加入任务进度描述
        if (serverData != null)
        {
            string taskStateStr = string.Empty;
            r += taskStateStr;
            if (serverData.taskState != 0)
            {
                // Any non-zero state appends the progress; for example, count 3 with value2 10
                // gives " (3/10)".
                r += string.Format(" ({0}/{1})", serverData.count, templetaData.value2);
            }
        }
        return r;
    }
}
