/// <summary>
/// Requests red-point state from the server with a body of one zero short.
/// </summary>
public class RedpointCGMessage : CGMessage
{
    public static void CG_Red_Point(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Red_Point);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
