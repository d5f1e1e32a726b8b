/// <summary>
/// Builds and sends the boss requests on the shared static writer, each closed with a short 0 after
/// its fields.
/// </summary>
public class BossCGMessage : CGMessage
{
    public static void CG_Boss_battle(long key, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Boss_battle);
        msgWriter.writeLong(key);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Buy_BattleCount(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_BattleCount);
        // This message carries no fields of its own, and neither does CG_Get_BossList.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_BossList(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_BossList);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_BossRanking(int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_BossRanking);
        // type is sent as a plain int; its values come from the caller.
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
