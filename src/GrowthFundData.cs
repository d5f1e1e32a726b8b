/*
 * Keeps the growth fund tiers the client shows: eleven level and gold pairs read from template 1,
 * each tagged with the server's reward record for that level, plus the activation flag. Show
 * messages rebuild the list and attach records, award messages attach one record, and the panel
 * reads and sorts the same list through GetGrowthFundList.
 */
using System;
using System.Collections.Generic;

public class GrowthFundDataCenter
{
    public static int IsActive;        //是否激活
    private static List<GrowthFundData> growthFundList;

    /// <summary>
    /// Builds a fresh list on every call, so reward records attached earlier are discarded; tier n
    /// takes receiveLvn as its level and goldIngotn as its reward count.
    /// </summary>
    public static void Init()
    {
        GrowthFundTemplateVO vo = GrowthFundTemplateVODataCenter.GetTemplateVO(1, true);
        GrowthFundData data1 = new GrowthFundData();
        data1.growthTmplData = new GrowthTmplData(vo.receiveLv1, vo.goldIngot1);

        GrowthFundData data2 = new GrowthFundData();
        data2.growthTmplData = new GrowthTmplData(vo.receiveLv2, vo.goldIngot2);

        GrowthFundData data3 = new GrowthFundData();
        data3.growthTmplData = new GrowthTmplData(vo.receiveLv3, vo.goldIngot3);

        GrowthFundData data4 = new GrowthFundData();
        data4.growthTmplData = new GrowthTmplData(vo.receiveLv4, vo.goldIngot4);

        GrowthFundData data5 = new GrowthFundData();
        data5.growthTmplData = new GrowthTmplData(vo.receiveLv5, vo.goldIngot5);

        GrowthFundData data6 = new GrowthFundData();
        data6.growthTmplData = new GrowthTmplData(vo.receiveLv6, vo.goldIngot6);

        GrowthFundData data7 = new GrowthFundData();
        data7.growthTmplData = new GrowthTmplData(vo.receiveLv7, vo.goldIngot7);

        GrowthFundData data8 = new GrowthFundData();
        data8.growthTmplData = new GrowthTmplData(vo.receiveLv8, vo.goldIngot8);

        GrowthFundData data9 = new GrowthFundData();
        data9.growthTmplData = new GrowthTmplData(vo.receiveLv9, vo.goldIngot9);

        GrowthFundData data10 = new GrowthFundData();
        data10.growthTmplData = new GrowthTmplData(vo.receiveLv10, vo.goldIngot10);

        GrowthFundData data11 = new GrowthFundData();
        data11.growthTmplData = new GrowthTmplData(vo.receiveLv11, vo.goldIngot11);

        growthFundList = new List<GrowthFundData>();
        growthFundList.Add(data1);
        growthFundList.Add(data2);
        growthFundList.Add(data3);
        growthFundList.Add(data4);
        growthFundList.Add(data5);
        growthFundList.Add(data6);
        growthFundList.Add(data7);
        growthFundList.Add(data8);
        growthFundList.Add(data9);
        growthFundList.Add(data10);
        growthFundList.Add(data11);
    }

    /// <summary>
    /// Init runs first, so only levels present in this message keep a record and every other tier
    /// goes back to null; if the message repeats a level, the first entry wins because of the
    /// break.
    /// </summary>
    public static void GrowthFundShow(GC_Show_LevelUpFund_Msg msg)
    {
        Init();
        IsActive = msg.isActive;
        foreach (var i in growthFundList)
        {
            foreach (var j in msg.fundRewardList)
            {
                if (j.lv == i.growthTmplData.lv)
                {
                    i.fundRewardInfo = j;
                    break;
                }
            }
        }
    }

    public static void GrowthFundActive(GC_Active_LevelUpFund_Msg msg)
    {
        IsActive = msg.isActive;
    }

    /// <summary>
    /// Does nothing before the first Show message has built the list; otherwise the record goes to
    /// the first tier with the same level, and a level with no tier is ignored.
    /// </summary>
    public static void GrowthFundAward(GC_Award_LevelUpFund_Msg msg)
    {
        if (growthFundList != null)
        {
            foreach (var i in growthFundList)
            {
                if (i.growthTmplData.lv == msg.fundRewardInfo.lv)
                {
                    i.fundRewardInfo = msg.fundRewardInfo;
                    break;

                }
            }
        }
    }

    /// <summary>
    /// Returns the shared list itself, so sorting it elsewhere changes the order for every caller;
    /// it is null until Init has run.
    /// </summary>
    public static List<GrowthFundData> GetGrowthFundList()
    {
        return growthFundList;
    }
}


public class GrowthFundData : IComparable
{
    public FundRewardInfo fundRewardInfo;
    public GrowthTmplData growthTmplData;

    /// <summary>
    /// Tiers without a record sort before tiers with one, and within each group they sort by
    /// ascending level. For example, lv 10 with a record and lv 20 without sort as lv 20 first.
    /// other must be a GrowthFundData, or the cast throws.
    /// </summary>
    public int CompareTo(object other)
    {
        GrowthFundData temp = (GrowthFundData) other;
        if (fundRewardInfo == null && temp.fundRewardInfo == null)
        {
            return growthTmplData.lv.CompareTo(temp.growthTmplData.lv);
        }
        else if (fundRewardInfo != null && temp.fundRewardInfo == null)
        {
            return 1;
        }
        else if (fundRewardInfo == null && temp.fundRewardInfo != null)
        {
            return -1;
        }
        else
        {
            return growthTmplData.lv.CompareTo(temp.growthTmplData.lv);
        }
    }
}

/// <summary>
/// One tier's required level and the reward amount granted at that level.
/// </summary>
public class GrowthTmplData
{
    public int lv;
    public int rewardCount;

    public GrowthTmplData(int lv, int rewardCount)
    {
        this.lv = lv;
        this.rewardCount = rewardCount;
    }
}
