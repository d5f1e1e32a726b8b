/*
 * Serializes smelter requests and sends them through the writer field shared with the base class,
 * so each call overwrites msgWriter before use. All four senders write the same body after their
 * own message type: itemType, the list count, each SmelterInfo in list order, then a zero short.
 * needWait is passed straight to SendPackage.
 */
using System.Collections.Generic;

public class SmelterCGMessage : CGMessage
{
    public static void CG_Smelter_Decompose(int itemType, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Smelter_Decompose);
        msgWriter.writeInt(itemType);
        // The count precedes the entries so a reader knows how many SmelterInfo blocks follow; for
        // a list of three items it writes 3 and then three blocks.
        msgWriter.writeInt(smelterList.Count);
        foreach (SmelterInfo item in smelterList)
        {
            item.Write(msgWriter);
        }
        // Ends the body with a zero short, the same marker SmelterInfo.Write emits when it carries
        // no optional bytes.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Smelter_Recover(int itemType, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Smelter_Recover);
        msgWriter.writeInt(itemType);
        msgWriter.writeInt(smelterList.Count);
        foreach (SmelterInfo item in smelterList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Smelter_Show_Decompose(int itemType, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Smelter_Show_Decompose);
        msgWriter.writeInt(itemType);
        msgWriter.writeInt(smelterList.Count);
        foreach (SmelterInfo item in smelterList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Smelter_Show_Recover(int itemType, List<SmelterInfo> smelterList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Smelter_Show_Recover);
        msgWriter.writeInt(itemType);
        msgWriter.writeInt(smelterList.Count);
        foreach (SmelterInfo item in smelterList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
