/*
 * Builds and sends the war requests. Each method obtains a writer for its message type into the
 * shared msgWriter, writes its fields in a fixed order, ends with a zero short and sends with
 * needWait. The order of writes is the message layout. Lists go out as an int count followed by
 * each element's own Write, so the count always comes first.
 */
using System.Collections.Generic;

public class WarCGMessage : CGMessage
{
    /// <summary>
    /// Carries no fields, only the closing zero short.
    /// </summary>
    public static void CG_Buy_EliteWaveTimes(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_EliteWaveTimes);
        // The zero short matches the empty optional-size field that WarDailyPvp.Write emits when
        // it has no optional bytes.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Buy_HardWaveTimes(bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Buy_HardWaveTimes);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The elite and hard-wave reward requests share one layout: chapter id, then reward id.
    /// </summary>
    public static void CG_EliteWar_getReward(int chapterId, int rewardId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_EliteWar_getReward);
        msgWriter.writeInt(chapterId);
        msgWriter.writeInt(rewardId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_HardWave_getReward(int chapterId, int rewardId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_HardWave_getReward);
        msgWriter.writeInt(chapterId);
        msgWriter.writeInt(rewardId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// The PvP check and the wave reset each send a single wave id.
    /// </summary>
    public static void CG_Pvp_CheckInfo(int waveId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Pvp_CheckInfo);
        msgWriter.writeInt(waveId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_Reset_WaveInfo(int waveId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_Reset_WaveInfo);
        msgWriter.writeInt(waveId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_War_Hero_In(int levelId, int waveId, List<HeroXYInfo> heroXYInfoList, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_War_Hero_In);
        msgWriter.writeInt(levelId);
        msgWriter.writeInt(waveId);
        // An empty list writes a count of 0 and no entries.
        msgWriter.writeInt(heroXYInfoList.Count);
        foreach (HeroXYInfo item in heroXYInfoList)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_War_Info(int levelId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_War_Info);
        msgWriter.writeInt(levelId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Writes ep, the UTF report id, the info and user blocks, then four count-prefixed lists:
    /// heroes, hero calls, monsters and interact skills.
    /// </summary>
    public static void CG_War_Report(long ep, string reportUid, WarReportInfo warReportInfo, WarReportUser warReportUser, List<WarReportHero> warReportHero, List<WarReportMonster> warReportHeroCall, List<WarReportMonster> warReportMonster, List<WarReportSkill> warReportInteractSkill, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_War_Report);
        msgWriter.writeLong(ep);
        msgWriter.writeUTF(reportUid);
        warReportInfo.Write(msgWriter);
        warReportUser.Write(msgWriter);
        msgWriter.writeInt(warReportHero.Count);
        foreach (WarReportHero item in warReportHero)
        {
            item.Write(msgWriter);
        }
        // Hero calls and monsters both use WarReportMonster, so only their position tells them
        // apart.
        msgWriter.writeInt(warReportHeroCall.Count);
        foreach (WarReportMonster item in warReportHeroCall)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeInt(warReportMonster.Count);
        foreach (WarReportMonster item in warReportMonster)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeInt(warReportInteractSkill.Count);
        foreach (WarReportSkill item in warReportInteractSkill)
        {
            item.Write(msgWriter);
        }
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Start and sweep requests write the same three ints in the same order and differ only in
    /// message type.
    /// </summary>
    public static void CG_War_Start(int type, int waveId, int times, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_War_Start);
        msgWriter.writeInt(type);
        msgWriter.writeInt(waveId);
        msgWriter.writeInt(times);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    public static void CG_War_Sweeps(int type, int waveId, int times, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_War_Sweeps);
        msgWriter.writeInt(type);
        msgWriter.writeInt(waveId);
        msgWriter.writeInt(times);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }

    /// <summary>
    /// Unlike the chapter reward requests, this one is keyed by level id, then reward id.
    /// </summary>
    public static void CG_War_getReward(int levelId, int rewardId, bool needWait = true)
    {
        msgWriter = ObtainWriter(NetMessageType.CG_War_getReward);
        msgWriter.writeInt(levelId);
        msgWriter.writeInt(rewardId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
}
