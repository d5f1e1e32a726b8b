/// <summary>
/// Sends CG_Get_MonthCard carrying the id as an int and a zero short as the empty optional block.
/// </summary>
public class MonthCardCGMessage : CGMessage
{
    public static void CG_Get_MonthCard(int id, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_MonthCard);
        msgWriter.writeInt(id);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
