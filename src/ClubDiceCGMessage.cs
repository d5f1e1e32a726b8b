/// <summary>
/// Builds and sends the club dice requests through the inherited static msgWriter. Each method
/// writes its fields in a fixed order, ends with a zero short, and sends with needWait passed
/// through, so one request must finish before the next one starts.
/// </summary>
public class ClubDiceCGMessage : CGMessage
{
    /// <summary>
    /// Here, as in the change and start requests, the clubId int is written before the uid long.
    /// </summary>
    public static void CG_Club_Accounts_Dice(int clubId, long uid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Accounts_Dice);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(uid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Change_Dice(int clubId, long uid, int isFree, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Change_Dice);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(uid);
        // isFree is sent as an int after the uid, and no other check is made on the client side.
        msgWriter.writeInt(isFree);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Has no fields, so only the zero short trailer is sent.
    /// </summary>
    public static void CG_Club_Dice_Rank(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Dice_Rank);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Show_Image(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Show_Image);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Start_Dice(int clubId, long uid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Start_Dice);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(uid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
