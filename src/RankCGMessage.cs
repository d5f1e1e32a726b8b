/// <summary>
/// Both rank requests write the int rankType, then the trailing short 0, and pass needWait to
/// SendPackage. They differ only in message type.
/// </summary>
public class RankCGMessage : CGMessage
{
    public static void CG_Self_Rank(int rankType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Self_Rank);
        msgWriter.writeInt(rankType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Rank(int rankType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Rank);
        msgWriter.writeInt(rankType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
