/// <summary>
/// Forwards task and daily task messages to TaskDataCenter, DailyTaskDatacenter and
/// DynamicDataCenter, and refreshes the task red point after a full task list arrives.
/// </summary>
public class TaskGCHandler
{
	public TaskGCHandler()
	{
	}

	public static void GC_Task_AllTaskList(GC_Task_AllTaskList_Msg msg)
	{
		TaskDataCenter.SetTaskList(msg.taskInfos_DatasList);
        RedPointManager.GetInstance().TaskCanFinish();
	}

	public static void GC_Task_RewardList(GC_Task_RewardList_Msg msg)
	{
	}

	public static void GC_DailyTask_List(GC_DailyTask_List_Msg msg)
	{
		DailyTaskDatacenter.ReciveDailyTaskList(msg);
	}

	public static void GC_DailyTask_Integration(GC_DailyTask_Integration_Msg msg)
	{
		DailyTaskDatacenter.DailyTaskIntegration(msg);
	}

	public static void GC_DailyTask_Info(GC_DailyTask_Info_Msg msg)
	{
		DailyTaskDatacenter.UpdateDailyTaskInfo(msg);
	}

	public static void GC_TaskDaily_Reward(GC_TaskDaily_Reward_Msg msg)
	{
		// The task recorded as awaiting its reward is marked with isgain 1 and then cleared, so a
		// later reply cannot mark it again. The reward is broadcast even when no task was
		// recorded.
		if (DailyTaskDatacenter.curRewardTask != null)
		{
			DailyTaskDatacenter.curRewardTask.taskDailyData.isgain = 1;
			DailyTaskDatacenter.curRewardTask = null;
		}

		DynamicDataCenter.ReceiveData(EmDataType.DailyTaskReward, new object[]
		{
			msg
		});
	}

	public static void GC_TaskDaily_IntegrationReward(GC_TaskDaily_IntegrationReward_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegrationReward, new object[]
		{
			msg
		});
    }
}
