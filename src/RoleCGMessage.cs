/// <summary>
/// Builds and sends role requests. Each method takes the shared msgWriter from ObtainWriter for its
/// message type, writes its arguments in parameter order, closes with a zero short, and sends with
/// needWait. Because msgWriter is one static slot, each method fills and sends it before returning.
/// </summary>
public class RoleCGMessage : CGMessage
{
    public static void CG_Change_HeadIcon(int headIcon, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Change_HeadIcon);
        msgWriter.writeInt(headIcon);
        // The closing zero short matches the empty optional-size field that the record classes'
        // Write methods emit.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Loading_Role(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Loading_Role);
        // With no arguments, the body is just the zero short.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_ReFreshname(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ReFreshname);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Rename(string name, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Rename);
        // The name goes out through writeUTF ahead of the closing short.
        msgWriter.writeUTF(name);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Role_Bind(long bindPassportId, string bindUniqueKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Role_Bind);
        // The passport ID is written as a long before the key string, so swapping these writes
        // would change the byte layout.
        msgWriter.writeLong(bindPassportId);
        msgWriter.writeUTF(bindUniqueKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
