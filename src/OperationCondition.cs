/*
 * Orders activity items for display. Items with rewardState 1 come first, the other states follow
 * in ascending order, and ties are broken by activityItemId.
 */
using System;

public class OperationCondition : IComparable
{
    //活动数据
    public ActivityItemBean activityItemBean;
    //活动模板数据
    public ActivityList activityList;

    public int CompareTo(object obj)
    {
        OperationCondition condition = obj as OperationCondition;
        if (condition==null)
        {
            return 1;
        }
        // For example, states 2, 1, 0 sort as 1, 0, 2. A null or non-OperationCondition argument
        // sorts this instance after it.
        if (activityItemBean.rewardState == condition.activityItemBean.rewardState)
        {
            return activityItemBean.activityItemId.CompareTo(condition.activityItemBean.activityItemId);
        }
        else
        {
            if (activityItemBean.rewardState == 1)
            {
                return -1;
            }
            else if (condition.activityItemBean.rewardState == 1)//和领取按钮条件相对应，已完成
            {
                return 1;
            }
            return  activityItemBean.rewardState.CompareTo(condition.activityItemBean.rewardState);
        }
    }
}
