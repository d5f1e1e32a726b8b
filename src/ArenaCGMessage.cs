/// <summary>
/// Builds and sends the client's arena requests. Each method takes a writer for its message type,
/// writes its fields in a fixed order, ends with a short 0, and sends with the caller's needWait.
/// msgWriter is a static field shared by every request method, so one request must be fully written
/// and sent before the next one begins.
/// </summary>
public class ArenaCGMessage : CGMessage
{
    public static void CG_Arena_Worship(int rank, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Arena_Worship);
        // The rank goes out as an int, and the field order here is the message layout for
        // CG_Arena_Worship.
        msgWriter.writeInt(rank);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Challenge_Arena(long roleKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Challenge_Arena);
        msgWriter.writeLong(roleKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Challenge_Arena_Sweep(long roleKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Challenge_Arena_Sweep);
        msgWriter.writeLong(roleKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Select_RoleHero(long roleKey, long herokey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Select_RoleHero);
        // roleKey is written before herokey; swapping the two lines would send each key in the
        // other's place.
        msgWriter.writeLong(roleKey);
        msgWriter.writeLong(herokey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Arena(int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Arena);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Arena_Embattle(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Arena_Embattle);
        // This message has no fields of its own, only the trailing short 0.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_RoleHero(long roleKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_RoleHero);
        msgWriter.writeLong(roleKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
