/// <summary>
/// Sends the treasure lottery requests through the shared msgWriter: a draw carrying id and then
/// times, a prop refresh, and a request to show the lottery. Each ends with a zero short before
/// SendPackage.
/// </summary>
public class LotteryCGMessage : CGMessage
{
    public static void CG_Lottery(int id, int times, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Lottery);
        msgWriter.writeInt(id);
        msgWriter.writeInt(times);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Ref_Prop(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Ref_Prop);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Lottery(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Lottery);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
