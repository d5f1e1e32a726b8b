/// <summary>
/// Sends the two Mammon requests, betting and broadcast, which carry no arguments; each body is
/// only a zero short for the empty optional block.
/// </summary>
public class MammonCGMessage : CGMessage
{
    public static void CG_Mammon_Betting(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Mammon_Betting);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Mammon_Broad(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Mammon_Broad);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
