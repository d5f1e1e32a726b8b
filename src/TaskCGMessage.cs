/// <summary>
/// Sends task requests through the writer field shared with the base class. Each request writes a
/// single int ID, then the zero short every body ends with, and passes needWait unchanged to
/// SendPackage.
/// </summary>
public class TaskCGMessage : CGMessage
{
    public static void CG_TaskDaily_IntegrationReward(int id, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_TaskDaily_IntegrationReward);
        msgWriter.writeInt(id);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_TaskDaily_Reward(int id, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_TaskDaily_Reward);
        msgWriter.writeInt(id);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Task_CommitTask(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Task_CommitTask);
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
