/// <summary>
/// Builds and sends the client's Impress requests, none of which carry fields of their own. Each
/// method takes a writer for its message type into the shared static msgWriter, writes a zero short
/// (the same empty optional-block length the beans' Write methods use), then sends with needWait
/// passed through.
/// </summary>
public class ImpressCGMessage : CGMessage
{
    public static void CG_Show_Worship(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Worship);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Worship(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Worship);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Ballot(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Ballot);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Ballot(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Ballot);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Ranks(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Ranks);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
