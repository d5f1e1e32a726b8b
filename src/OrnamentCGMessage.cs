/*
 * Builds and sends the ornament requests: Dress, Unsnatch, chip list, Grab, grab role list,
 * Compose, Streng and Refine. Each method takes a writer for its message type and writes its
 * arguments in parameter order, keys as longs and ids and types as ints. It then adds a zero short
 * for the empty optional block and sends with needWait. The msgWriter field holds the writer
 * between those steps.
 */
using System.Collections.Generic;

public class OrnamentCGMessage : CGMessage
{
    public static void CG_Dress_Ornaments(long heroKey, long ornamentsKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Dress_Ornaments);
        msgWriter.writeLong(heroKey);
        msgWriter.writeLong(ornamentsKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Get_OrnamentsChipList(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Get_OrnamentsChipList);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Carries the same ornamentsId and type as CG_Grab_RoleList, but preceded by the role key as a
    /// long.
    /// </summary>
    public static void CG_Grab_OrnamentsChip(long rolekey, int ornamentsId, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Grab_OrnamentsChip);
        msgWriter.writeLong(rolekey);
        msgWriter.writeInt(ornamentsId);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Grab_RoleList(int ornamentsId, int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Grab_RoleList);
        msgWriter.writeInt(ornamentsId);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Streng_Compose(int ornamentsId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Streng_Compose);
        msgWriter.writeInt(ornamentsId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The body is the key, a count, then one long per material; two materials give 8 + 4 + 2×8 + 2
    /// = 30 bytes. A null list throws at Count before anything is sent.
    /// </summary>
    public static void CG_Streng_Ornaments(long ornamentsKey, List<long> materialList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Streng_Ornaments);
        msgWriter.writeLong(ornamentsKey);
        msgWriter.writeInt(materialList.Count);
        foreach (long item in materialList)
        {
            msgWriter.writeLong(item);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Same layout as CG_Dress_Ornaments: hero key first, then ornament key.
    /// </summary>
    public static void CG_Unsnatch_Ornaments(long heroKey, long ornamentsKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Unsnatch_Ornaments);
        msgWriter.writeLong(heroKey);
        msgWriter.writeLong(ornamentsKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Refine_Ornaments(long ornamentsKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Refine_Ornaments);
        msgWriter.writeLong(ornamentsKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
