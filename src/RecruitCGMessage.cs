/// <summary>
/// CG_Hero_Recruit writes recruitId before type, an order the reading side must match.
/// CG_Show_Recruit has no arguments. Both end with a short 0.
/// </summary>
public class RecruitCGMessage : CGMessage
{
    public static void CG_Hero_Recruit(int recruitId, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Hero_Recruit);
        msgWriter.writeInt(recruitId);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Recruit(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Recruit);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
