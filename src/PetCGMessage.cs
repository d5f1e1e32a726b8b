/// <summary>
/// Builds and sends pet requests: each method obtains a writer for its message type, writes its
/// arguments, ends with a short 0 and passes needWait to SendPackage. msgWriter is a static field
/// reassigned on every call.
/// </summary>
public class PetCGMessage : CGMessage
{
    public static void CG_Pet_Change_Dress(int fashionDressId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Pet_Change_Dress);
        // The dress id is the only payload before the trailing short.
        msgWriter.writeInt(fashionDressId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Pet_Unlock_Dress(int fashionDressId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Pet_Unlock_Dress);
        msgWriter.writeInt(fashionDressId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Pet_Up(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Pet_Up);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Pet_Info(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Pet_Info);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
