/*
 * Writes the client's bag requests field by field to the shared writer and sends them, each closed
 * with a short 0.
 */
using System.Collections.Generic;

public class BagInfoCGMessage : CGMessage
{
    public static void CG_BatchSell_BagInfo(List<SellBagInfo> sellList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_BatchSell_BagInfo);
        // The count goes first so the entries that follow can be read back, and each SellBagInfo
        // writes its own fields; an empty list sends just a count of 0.
        msgWriter.writeInt(sellList.Count);
        foreach (SellBagInfo item in sellList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Compose_BagInfo(long itemFragmentKey, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Compose_BagInfo);
        msgWriter.writeLong(itemFragmentKey);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_UseItem_BagInfo(long key, int count, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_UseItem_BagInfo);
        msgWriter.writeLong(key);
        msgWriter.writeInt(count);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
