/*
 * Keeps the state of the daily altar instances: which instance runs today, the selected instance,
 * its hero display, challenge counts and per-wave PvP flags. SetInstance clears the previous hero
 * display and asks the server for a new one, whose reply arrives in ReceiveShowHero. The other
 * receive methods store their part of a message and notify DynamicDataCenter.
 */
using System.Collections.Generic;
/// <summary>
/// 祭坛副本（练元阵、炼妖壶、归墟）的数据中心
/// </summary>
public class DailyInstanceDataCenter
{
    public static DailyInstanceTemplateVO curInstance;
    public static GC_WarDaily_Show_Hero_Msg warDailyShowHeroMsg;
    public static SubCustomsCountData SubCustomsList = new SubCustomsCountData();
    public static List<WarDailyPvp> warDailyWaveInfoList = new List<WarDailyPvp>();
    /// <summary>
    /// Returns the type of the first template whose comma-separated openWeek contains today's
    /// weekday, counting Monday as 1 and Sunday as 7, or 0 when none matches; e.g. "1,3,5" matches
    /// on Wednesday. Matching uses exact string equality, so an entry with surrounding spaces never
    /// matches.
    /// </summary>
    public static int GetCurrentInstanceType()
    {
        foreach (DailyInstanceTemplateVO item in DailyInstanceTemplateVODataCenter.instance.array)
        {
            System.DateTime curTime = SystemDataCenter.GetServerDateTime();
            // Moves server time back 180000000000 ticks, i.e. five hours, before taking the
            // weekday, so the day switches five hours after midnight.
            System.DateTime utcTime = new System.DateTime(curTime.Ticks - 180000000000L);
            int weekDay = (int)utcTime.DayOfWeek;
            if (weekDay == 0)
            {
                weekDay = 7;
            }
            string curWeekDay = weekDay.ToString();
            string[] openWeek = item.openWeek.Split(',');
            foreach (string str in openWeek)
            {
                if (string.Equals(str, curWeekDay))
                {

                    return item.instanceType;
                }
            }
        }
        return 0;
    }
    public static void SetInstance(DailyInstanceTemplateVO instanceVO)
    {
        //清空上回打的波数
        warDailyShowHeroMsg = null;
        curInstance = instanceVO;
        WarDailyCGMessage.CG_WarDaily_Show_Hero(curInstance.instanceType, true);
    }
    public static void ReceiveChallegeTimes(GC_WarDaily_ChallengeTimes_Msg msg)
    {
        SubCustomsList = msg.SubCustoms;
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, msg);
    }
    public static void ReceiveWarDailyWaveInfoList(GC_WarDaily_ChallengeTimes_Msg msg)
    {
        warDailyWaveInfoList = msg.WaveInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_IS_PASSED_PVP);
    }
    /// <summary>
    /// Updates isPvp on the entry with the same waveId, or appends the message's entry when no such
    /// entry exists.
    /// </summary>
    public static void UpdateWarDailyWaveInfoList(GC_Update_WarDailyPvp_Msg msg)
    {
        bool isFind = false;
        foreach (WarDailyPvp var in warDailyWaveInfoList)
        {
            if (var.waveId == msg.WaveInfoList.waveId)
            {
                var.isPvp = msg.WaveInfoList.isPvp;
                isFind = true;
                break;
            }
        }

        if (!isFind)
        {
            warDailyWaveInfoList.Add(msg.WaveInfoList);
        }

        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_IS_PASSED_PVP);
    }
    public static void RecevieChallege(GC_WarDaily_Challenge_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_CHALLEGE, msg);
    }
    public static void ReceiveHeroIn(GC_WarDaily_Hero_In_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_HERO_IN, msg);
    }
    public static void ReceiveShowHero(GC_WarDaily_Show_Hero_Msg msg)
    {
        warDailyShowHeroMsg = msg;
		//进入战火祭坛，将帮手列表清空，防止在其他副本内设置过帮手，导致本次进入直接扫荡，忽略了英雄选择
		HeroDataCenter.SetHeroHelpList(null);
        DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_SHOW_HERO, msg);
    }
    /// <summary>
    /// Returns null for a wave id not in the list.
    /// </summary>
    public static WarDailyPvp GetWarDailyWaveInfo(int waveid)
    {
        foreach (WarDailyPvp var in warDailyWaveInfoList)
        {
            if (var.waveId == waveid)
            {
                return var;
            }
        }
        return null;
    }
    public static void RemoveAllDatas()
    {
        curInstance = null;
        warDailyShowHeroMsg = null;
        warDailyWaveInfoList.Clear();
    }
}
