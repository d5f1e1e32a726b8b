/*
 * Sends the daily-instance requests in the same form as the other senders: fields in order, lists
 * as a count then their elements, and a closing zero short.
 */
using System.Collections.Generic;

public class WarDailyCGMessage : CGMessage
{
    public static void CG_WarDaily_ChallengeTimes(int type, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarDaily_ChallengeTimes);
        msgWriter.writeInt(type);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_WarDaily_End(WarDailyEnd warDailyEnd, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarDaily_End);
        // WarDailyEnd writes its own fields, and nothing precedes them in the message.
        warDailyEnd.Write(msgWriter);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_WarDaily_Hero_In(int instanceType, List<HeroXYInfo> heroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarDaily_Hero_In);
        msgWriter.writeInt(instanceType);
        // Unlike CG_War_Hero_In, only the instance type precedes the hero count; there is no level
        // or wave id.
        msgWriter.writeInt(heroXYInfoList.Count);
        foreach (HeroXYInfo item in heroXYInfoList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_WarDaily_Show_Hero(int instanceType, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_WarDaily_Show_Hero);
        msgWriter.writeInt(instanceType);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
