/// <summary>
/// Sends the level-up fund requests: activate, claim the award for level lv, and show. Each writes
/// its fields into the shared msgWriter after ObtainWriter, ends with a zero short and sends with
/// needWait.
/// </summary>
public class LevelupfundCGMessage : CGMessage
{
    public static void CG_Active_LevelUpFund(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Active_LevelUpFund);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Award_LevelUpFund(int lv, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Award_LevelUpFund);
        msgWriter.writeInt(lv);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_LevelUpFund(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_LevelUpFund);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
