/// <summary>
/// Sends tower-climb requests through the writer that all CGMessage senders share. Each method
/// obtains the writer for its own message type, writes zero or one int argument, appends a zero
/// short and calls SendPackage with needWait. Because msgWriter is a single static field, each call
/// fills and sends it before the next send starts. Replies come back through ClimbGCMessage under
/// the matching GC names.
/// </summary>
public class ClimbCGMessage : CGMessage
{
    public static void CG_Buy_Precious(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_Precious);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ClimbInfo(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_ClimbInfo);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ClimbRanking(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_ClimbRanking);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// rewardid is written as a single int ahead of the trailer.
    /// </summary>
    public static void CG_Pass_Reward(int rewardid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Pass_Reward);
        msgWriter.writeInt(rewardid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// attid is sent unchanged as one int.
    /// </summary>
    public static void CG_Select_Att(int attid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Select_Att);
        msgWriter.writeInt(attid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Sweep_Steps(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Sweep_Steps);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Reset_Climb(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Reset_Climb);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// difficulty is written as an int with no range check here.
    /// </summary>
    public static void CG_Dekaron_Pass(int difficulty, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Dekaron_Pass);
        msgWriter.writeInt(difficulty);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Unlike CG_Dekaron_Pass, this request sends no argument.
    /// </summary>
    public static void CG_Dekaron_HiddenPass(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Dekaron_HiddenPass);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
