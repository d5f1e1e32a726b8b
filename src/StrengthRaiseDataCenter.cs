/*
 * Reads the free-stamina status and works out the server's time of day in milliseconds, which it
 * compares against the stamina recovery windows in strengthResumeTemplateVO.
 */
using System;
using UnityEngine;

public class StrengthRaiseDataCenter
{
    public static int status = 0;
    public static void RefreshStrengthRaiseData(PhysicalInfo info)
    {
        // The red point check runs after status is stored, so it sees the new value.
        status = info.freeAddPhysicalStatus;
        RedPointManager.GetInstance().CanStrengthRaise();
    }

    public static long GetCurDayTimeJavaLong()
    {
        DateTime serverTime = SystemDataCenter.GetServerDateTime();
        // Milliseconds since midnight of the server-adjusted local time; for example, 01:02:03.004
        // gives 3600000+120000+3000+4 = 3723004.
        long timeData = serverTime.Hour * 60L * 60L * 1000L + serverTime.Minute * 60L * 1000L + serverTime.Second * 1000L + serverTime.Millisecond;
        return timeData;
    }

    /// <summary>
    /// 获取当前点的体力回复Tmpl值
    /// </summary>
    public static strengthResumeTemplateVO GetCurStrengthResumeTmpl(long time)
    {
        foreach (var tmpl in strengthResumeTemplateVODataCenter.instance.array)
        {
            // Both window bounds are inclusive; the first template in array order that matches
            // wins.
            if (tmpl.resumeStartTime <= time && tmpl.resumeEndTime >= time)
            {
                return tmpl;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取获得体力最近任意回复Tmpl值
    /// </summary>
    public static strengthResumeTemplateVO GetNextStrengthResumeTmpl(long time)
    {
        foreach (var tmpl in strengthResumeTemplateVODataCenter.instance.array)
        {
            // Returns the first template in array order that starts after time, so the result is
            // the next window only if the array is ordered by start time.
            if (tmpl.resumeStartTime > time)
            {
                return tmpl;
            }
        }
        return null;
    }

}
