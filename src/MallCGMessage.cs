/// <summary>
/// Sends a buy request: shop type, item id and count as ints, then a zero short as the empty
/// optional block.
/// </summary>
public class MallCGMessage : CGMessage
{
    public static void CG_Buy_Mall(int shopType, int id, int count, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_Mall);
        msgWriter.writeInt(shopType);
        msgWriter.writeInt(id);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
