/*
 * Builds club-battle requests and sends them through the writer shared by all CGMessage senders.
 * Every method writes clubId first, then any castle, type, hero or role arguments in a fixed
 * order, then a zero short, and finally calls SendPackage with needWait. The two hero-in methods
 * add a count-prefixed list of HeroXYInfo records, each serialised by its own Write. Since
 * msgWriter is one static field, each call finishes filling and sending it before another send
 * begins.
 */
using System.Collections.Generic;

public class ClubBattleCGMessage : CGMessage
{
    /// <summary>
    /// Sends three ints in the order clubId, castleId, type; the receiver must read them in that
    /// order.
    /// </summary>
    public static void CG_Club_Battle_Challenge(int clubId, int castleId, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Challenge);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The list must be non-null: Count is read before anything else about it. An empty list sends
    /// a count of 0 and no records.
    /// </summary>
    public static void CG_Club_Battle_Pve_HeroIn(int clubId, int castleId, List<HeroXYInfo> heroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Pve_HeroIn);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        // The int count tells the receiver how many HeroXYInfo records follow; with three heroes
        // it writes 3 and then three records.
        msgWriter.writeInt(heroXYInfoList.Count);
        foreach (HeroXYInfo item in heroXYInfoList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Identical layout to the PvE variant; only the message type differs, so both methods must
    /// change together if the record layout changes.
    /// </summary>
    public static void CG_Club_Battle_Pvp_HeroIn(int clubId, int castleId, List<HeroXYInfo> heroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Pvp_HeroIn);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        msgWriter.writeInt(heroXYInfoList.Count);
        foreach (HeroXYInfo item in heroXYInfoList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Battle_Rank(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Rank);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// heroKey is written as a long after the two int ids.
    /// </summary>
    public static void CG_Club_Help_Hero(int clubId, int castleId, long heroKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Help_Hero);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        msgWriter.writeLong(heroKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Battle_Show_Help_Hero(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Show_Help_Hero);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Sends the club and castle ids and nothing else before the trailer.
    /// </summary>
    public static void CG_Club_Battle_Show_Inspire(int clubId, int castleId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Show_Inspire);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(castleId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Battle_Status(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Battle_Status);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Club_Enter_Battle(int clubId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Enter_Battle);
        msgWriter.writeInt(clubId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// rolekey goes out as a long after clubId.
    /// </summary>
    public static void CG_Club_Get_Help_Hero(int clubId, long rolekey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Get_Help_Hero);
        msgWriter.writeInt(clubId);
        msgWriter.writeLong(rolekey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// selectLevel is written after clubId as a second int, with no range check here.
    /// </summary>
    public static void CG_Club_Level_Info(int clubId, int selectLevel, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Club_Level_Info);
        msgWriter.writeInt(clubId);
        msgWriter.writeInt(selectLevel);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
