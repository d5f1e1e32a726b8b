/// <summary>
/// Sends the two VIP daily gift requests. Each carries no fields, only the closing zero short, and
/// needWait is passed straight to SendPackage.
/// </summary>
public class VipCGMessage : CGMessage
{
    public static void CG_Draw_VipDailyGift(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Draw_VipDailyGift);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_VipDailyGift(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_VipDailyGift);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
