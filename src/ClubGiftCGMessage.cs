/// <summary>
/// Builds and sends club gift requests to the server. Each method takes the shared msgWriter from
/// ObtainWriter for its message type, writes the arguments in a fixed order, ends with a zero short
/// and sends. The needWait flag is handed unchanged to SendPackage.
/// </summary>
public class ClubGiftCGMessage : CGMessage
{
    public static void CG_GetClubGift(int clubId, long giftKey, int clubGiftType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_GetClubGift);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(giftKey);
        msgWriter.writeInt(clubGiftType);
        // The trailing zero short is an empty optional-data size, the same field the beans in this
        // program write as 0 when they carry no optional bytes.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_SendClubGift(int clubId, int giftId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_SendClubGift);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(giftId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_GiftRewardInfo(int clubId, long giftKey, int clubGiftType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_GiftRewardInfo);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(giftKey);
        msgWriter.writeInt(clubGiftType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_RoleSendGiftRank(int clubId, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_RoleSendGiftRank);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
