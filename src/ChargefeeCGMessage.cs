/// <summary>
/// Sends requests that act on a gift identified by a long giftKey. Each method fills the shared
/// writer in a fixed field order, appends a zero short, and sends with needWait passed through. The
/// reply to each request arrives through ChargefeeGCMessage.
/// </summary>
public class ChargefeeCGMessage : CGMessage
{
    public static void CG_Click_Best_ChargeFee(long giftKey, string thanks, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Click_Best_ChargeFee);
        msgWriter.writeLong(giftKey);
        // The thanks text follows the key as a UTF string.
        msgWriter.writeUTF(thanks);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_FeeLv_Info(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_FeeLv_Info);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The field order, giftKey then chargeFeeOper, is what the receiver expects.
    /// </summary>
    public static void CG_Rob_ChargeFee(long giftKey, int chargeFeeOper, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Rob_ChargeFee);
        msgWriter.writeLong(giftKey);
        msgWriter.writeInt(chargeFeeOper);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_ChargeFee(long giftKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_ChargeFee);
        msgWriter.writeLong(giftKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
