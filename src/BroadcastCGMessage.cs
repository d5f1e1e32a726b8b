/// <summary>
/// Sends two requests that carry no payload: each fills the shared writer for its message type with
/// only a zero short, then sends with needWait passed through unchanged.
/// </summary>
public class BroadcastCGMessage : CGMessage
{
    public static void CG_Get_FreeTime(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_FreeTime);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_SystemBroadcastList(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_SystemBroadcastList);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
