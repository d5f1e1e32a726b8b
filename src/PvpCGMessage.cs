/// <summary>
/// Sends a battle report request: the long battle id comes first, then the trailing short 0.
/// </summary>
public class PvpCGMessage : CGMessage
{
    public static void CG_PVP_Battle_Report(long pvpBattleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_PVP_Battle_Report);
        msgWriter.writeLong(pvpBattleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
