/// <summary>
/// Dispatches seven task reply types from the server to TaskGCHandler. CollectObservers registers
/// each message type with the method of the same name, and every such method follows one pattern.
/// It creates a fresh message object and reads it from reader before any check, so the stream is
/// consumed even when the server reports a failure. It then hands msg.feedback to
/// MUtils.ShowGCMessageError and forwards the message to the matching TaskGCHandler method only
/// when that call returns false. For example, a GC_TaskDaily_Reward reply for which
/// ShowGCMessageError returns true is decoded but not passed on.
/// </summary>
public class TaskGCMessage : GCMessage
{
    protected override void CollectObservers()
    {
        Register(NetMessageType.GC_Task_AllTaskList, GC_Task_AllTaskList);
        Register(NetMessageType.GC_Task_RewardList, GC_Task_RewardList);
        Register(NetMessageType.GC_DailyTask_List, GC_DailyTask_List);
        Register(NetMessageType.GC_DailyTask_Integration, GC_DailyTask_Integration);
        Register(NetMessageType.GC_DailyTask_Info, GC_DailyTask_Info);
        Register(NetMessageType.GC_TaskDaily_Reward, GC_TaskDaily_Reward);
        Register(NetMessageType.GC_TaskDaily_IntegrationReward, GC_TaskDaily_IntegrationReward);
    }

    public void GC_Task_AllTaskList(MsgReader reader)
    {
        GC_Task_AllTaskList_Msg msg = new GC_Task_AllTaskList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_Task_AllTaskList(msg);
        }
    }

    public void GC_Task_RewardList(MsgReader reader)
    {
        GC_Task_RewardList_Msg msg = new GC_Task_RewardList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_Task_RewardList(msg);
        }
    }

    public void GC_DailyTask_List(MsgReader reader)
    {
        GC_DailyTask_List_Msg msg = new GC_DailyTask_List_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_DailyTask_List(msg);
        }
    }

    public void GC_DailyTask_Integration(MsgReader reader)
    {
        GC_DailyTask_Integration_Msg msg = new GC_DailyTask_Integration_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_DailyTask_Integration(msg);
        }
    }

    public void GC_DailyTask_Info(MsgReader reader)
    {
        GC_DailyTask_Info_Msg msg = new GC_DailyTask_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_DailyTask_Info(msg);
        }
    }

    public void GC_TaskDaily_Reward(MsgReader reader)
    {
        GC_TaskDaily_Reward_Msg msg = new GC_TaskDaily_Reward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_TaskDaily_Reward(msg);
        }
    }

    public void GC_TaskDaily_IntegrationReward(MsgReader reader)
    {
        GC_TaskDaily_IntegrationReward_Msg msg = new GC_TaskDaily_IntegrationReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            TaskGCHandler.GC_TaskDaily_IntegrationReward(msg);
        }
    }
}
