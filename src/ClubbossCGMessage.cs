/// <summary>
/// Sends club boss requests to the server. Each method obtains a writer for its message type into
/// msgWriter, writes its arguments in the order shown, appends a short 0 and sends, passing
/// needWait through to SendPackage.
/// </summary>
public class ClubbossCGMessage : CGMessage
{
    public static void CG_ClubBoss_Buy_BattleCount(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Buy_BattleCount);
        // Every request here ends with this short 0, after any arguments. It is the same value
        // Email.Write emits for an empty optional block.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_ClubBoss_Lv_Reward_List(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Lv_Reward_List);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_ClubBoss_Send_Item(long key, int count, long uid, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Send_Item);
        // The order key, count, uid is the wire layout, so swapping these writes changes what the
        // server reads.
        msgWriter.writeLong(key);
        msgWriter.writeInt(count);
        msgWriter.writeLong(uid);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_ClubBoss_Show_BagInfo_List(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_Show_BagInfo_List);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_ClubBoss_battle(int lv, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_ClubBoss_battle);
        // Only the level is sent, followed by the closing short.
        msgWriter.writeInt(lv);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_ClubBoss_Lv_Reward(int lv, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_ClubBoss_Lv_Reward);
        // lv is written before type, matching the parameter order.
        msgWriter.writeInt(lv);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Club_BossInfo(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_BossInfo);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_Club_BossRanking(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_Club_BossRanking);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Show_Club_Boss_Rank(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Show_Club_Boss_Rank);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
