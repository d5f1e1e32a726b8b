/// <summary>
/// Static senders for the war-highest requests: each obtains the inherited msgWriter for its
/// message type, writes any int argument, appends a zero short and sends, passing needWait to
/// SendPackage.
/// </summary>
public class WarhighestCGMessage : CGMessage
{
    public static void CG_WarHighest_Enter(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Enter);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_WarHighest_Start(int waveId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Start);
        msgWriter.writeInt(waveId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_WarHighest_Wave(int levelId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarHighest_Wave);
        msgWriter.writeInt(levelId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
