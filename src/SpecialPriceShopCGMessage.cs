/// <summary>
/// Sends special-price shop requests through the writer field shared with the base class. The buy
/// request writes shopId and then shopType, while the refresh and show requests write only
/// shopType. Every body ends with a zero short before SendPackage, which receives needWait
/// unchanged.
/// </summary>
public class SpecialPriceShopCGMessage : CGMessage
{
    public static void CG_Buy_SpecialPriceShop(int shopId, int shopType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_SpecialPriceShop);
        msgWriter.writeInt(shopId);
        msgWriter.writeInt(shopType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Refresh_SpecialPriceShop(int shopType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Refresh_SpecialPriceShop);
        msgWriter.writeInt(shopType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_SpecialPriceShop(int shopType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_SpecialPriceShop);
        msgWriter.writeInt(shopType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
