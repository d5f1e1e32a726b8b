/*
 * Pairs a task's static template with the server's daily record for the same task id, derives the
 * task's claim status from them, and defines the display order. Tasks with a reward waiting come
 * first, then unfinished ones, then claimed ones.
 */
using FengBao_StaticData;

public class DailyTaskData : System.IComparable
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum DailyTaskStatus
    {
        /// <summary>
        /// 完成已领取
        /// </summary>
        gained = 0,
        /// <summary>
        /// 完成未领取
        /// </summary>
        finished = 2,
        /// <summary>
        /// 未完成
        /// </summary>
        unfinish = 1,
    }

    /// <summary>
    /// 任务的静态数据
    /// </summary>
    public dailytaskTemplateVO tmpl;

    /// <summary>
    /// 服务器发送过来的每日任务数据
    /// 注：与上面的静态数据通过任务id对应
    /// </summary>
    public TaskDailyData taskDailyData;

    /// <summary>
    /// 获取任务状态
    /// </summary>
    /// <returns></returns>
    public DailyTaskStatus GetTaskStatus()
    {
        // Any nonzero isgain counts as claimed, whatever the count is.
        if (taskDailyData.isgain == 0)
        {
            // Reaching the target finishes the task. With times 5, a count of 4 is unfinished, and
            // a count of 5 or more is finished.
            if (taskDailyData.count < tmpl.times)
            {
                return DailyTaskStatus.unfinish;
            }
            else
            {
                return DailyTaskStatus.finished;
            }
        }
        return DailyTaskStatus.gained;
    }

    //实现IComparable接口
    //用于对数据进行重写排序
    //已领取的永远排在最后
    //完成的排在未完成的前面
    public int CompareTo(object other)
    {
        DailyTaskData otherData = other as DailyTaskData;
        // If the other object is null or of another type, this task sorts after it.
        if (other == null ||
            otherData == null)
        {
            return 1;
        }

        DailyTaskStatus status1 = GetTaskStatus();
        DailyTaskStatus status2 = otherData.GetTaskStatus();
        if (status1 == status2)
        {
            return tmpl.showserial.CompareTo(otherData.tmpl.showserial);
        }
        else
        {
            // The enum values are gained 0, unfinish 1 and finished 2, and the comparison is
            // negated so that higher values come first. For example, finished (2) against unfinish
            // (1): 2.CompareTo(1) is 1, negated to -1, so the finished task comes first. Tasks
            // with the same status fall back to ascending showserial.
            return -((int)status1).CompareTo((int)status2);
        }
    }

}
