/// <summary>
/// Sends the three mystery shop requests. Buy carries the shop id as an int, while refresh and show
/// carry nothing. Every body ends with a zero short for the empty optional block before SendPackage
/// passes needWait on.
/// </summary>
public class MysteryShopCGMessage : CGMessage
{
    public static void CG_Buy_MysteryShop(int shopId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_MysteryShop);
        msgWriter.writeInt(shopId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Refresh_MysteryShop(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Refresh_MysteryShop);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_MysteryShop(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_MysteryShop);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
