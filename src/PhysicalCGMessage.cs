/// <summary>
/// Sends the two physical requests. Neither carries arguments, only the trailing short 0, and
/// needWait is passed to SendPackage.
/// </summary>
public class PhysicalCGMessage : CGMessage
{
    public static void CG_Free_Add_Physical(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Free_Add_Physical);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Physical(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Physical);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
