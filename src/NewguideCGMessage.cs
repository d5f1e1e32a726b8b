/// <summary>
/// Reports guide progress: group id and detailed step as ints, then a zero short closing an empty
/// optional block.
/// </summary>
public class NewguideCGMessage : CGMessage
{
    public static void CG_Sync_Newguide(int groupId, int detailedStep, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Sync_Newguide);
        msgWriter.writeInt(groupId);
        msgWriter.writeInt(detailedStep);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
