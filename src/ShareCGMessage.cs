/// <summary>
/// Builds and sends share and invitation requests. Each method claims the static msgWriter for its
/// message type, writes any argument, ends with a zero short, and sends with needWait. Only
/// CG_Invitation sends a string; the others carry at most one int.
/// </summary>
public class ShareCGMessage : CGMessage
{
    public static void CG_Get_ActionCount(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_ActionCount);
        // The lone zero short is the entire body of the request types that take no arguments.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ActionReward(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_ActionReward);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Invitation(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Invitation);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_InvitationReward(int id, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_InvitationReward);
        // The reward id precedes the closing short; sending it without the id would shift the
        // layout.
        msgWriter.writeInt(id);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Give_ShareReward(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Give_ShareReward);
        // Both this method and CG_Share send taskId as an int, but under different message types.
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Invitation(string invitationCode, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Invitation);
        // The invitation code is written as UTF ahead of the closing short.
        msgWriter.writeUTF(invitationCode);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Share(int taskId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Share);
        msgWriter.writeInt(taskId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
