/// <summary>
/// Sends system requests through the writer field shared with the base class, overwriting msgWriter
/// on each call. Only CG_Send_WorldOut carries a payload: an int type followed by content written
/// with writeUTF. The other three requests hold nothing but the closing zero short that every body
/// ends with. needWait goes unchanged to SendPackage.
/// </summary>
public class SystemCGMessage : CGMessage
{
    public static void CG_Key(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Send_WorldOut(int type, string content, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Send_WorldOut);
        msgWriter.writeInt(type);
        msgWriter.writeUTF(content);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Sys_Exit(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Sys_Exit);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Sys_GetTime(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Sys_GetTime);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
