/*
 * Caches the lottery overview from the server and the result of the last draw, from which it
 * derives total luck and the number of critical strikes. Each lottery's freeCdTime is a
 * millisecond countdown. It is kept current by subtracting the real time passed since that
 * lottery's last timestamp in lastUpdateTreasureDataTimeLst. When a countdown runs out, a fresh
 * overview is requested from the server.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasureDataCenter
{
    /// <summary>
    /// Maps a lottery id to Time.realtimeSinceStartup at its last sync; every CD update measures
    /// elapsed seconds from here and then restamps it.
    /// </summary>
    public static Dictionary<int, float> lastUpdateTreasureDataTimeLst = new Dictionary<int, float>();    
	public static List<int> receiveLuckyItemList = new List<int>();

    private static GC_Show_Lottery_Msg treasureServerData = null;
    private static GC_Lottery_Msg lotteryServerData = null;
    public static int curLuckyValue = 0;
    public static int totalLuckValue = 0;
	public static int totalLuckCritCount = 0;
	public static bool isReceiveLuckyItem = false;
    
    public static GC_Show_Lottery_Msg GetTreasureServerData()
    {
        return treasureServerData;
    }

    /// <summary>
    /// Recomputes from the last draw message: luck values are summed and every entry with
    /// criticalStrike above 0 adds one to the crit count.
    /// </summary>
    public static void luckNum()
    {
        totalLuckValue = 0;
        totalLuckCritCount = 0;
        for (int i = 0; i < lotteryServerData.lotteryLuckList.Count; i++)
        {
            totalLuckValue += lotteryServerData.lotteryLuckList[i].luck;
            if (lotteryServerData.lotteryLuckList[i].criticalStrike > 0)
            {
                totalLuckCritCount++;
            }
        }
    }

    public static void SetTreasureServerData(GC_Show_Lottery_Msg res)
    {
        treasureServerData = res;
        curLuckyValue = res.luck;
        if (treasureServerData!=null)
        {
            foreach (LotteryInfo li in treasureServerData.lotteryList)
            {
                // Timestamps are reset for every lottery so later CD updates only subtract time
                // passed after this message.
                lastUpdateTreasureDataTimeLst[li.id] = Time.realtimeSinceStartup;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.TREASURE_INFO);
        RedPointManager.GetInstance().TreasureHaveFree();
    }

    public static void UpdateTreasureServerData(GC_Lottery_Msg res)
    {
        lotteryServerData = res;
        // luckNum reads lotteryServerData, so it has to run after the field is assigned.
        luckNum();
        if (res != null && treasureServerData!=null)
        {
            for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
			{
                if (treasureServerData.lotteryList[i].id == res.id)
                {
                    // Only the CD and remaining times are copied into the matching overview entry;
                    // other fields stay as the overview sent them.
                    treasureServerData.lotteryList[i].freeCdTime = res.freeCdTime;
                    treasureServerData.lotteryList[i].leftTimes = res.leftTimes;
                    break;
                }
            }

            lastUpdateTreasureDataTimeLst[res.id] = Time.realtimeSinceStartup;
            DynamicDataCenter.ReceiveData(EmDataType.TREASURE_INFO);
            RedPointManager.GetInstance().TreasureHaveFree();
        }
    }

    public static LotteryInfo GetLotteryInfo(int id)
    {
        LotteryInfo info = null;
        if (treasureServerData != null)
        {
            foreach (var li in treasureServerData.lotteryList)
            {
                if (li.id == id)
                {
                    info = li;
                    break;
                }
            }
        }
        return info;
    }

    public static void UpdateAllTreasureCDInfo()
    {
        float now = Time.realtimeSinceStartup;
        if (treasureServerData != null && treasureServerData.lotteryList != null && lastUpdateTreasureDataTimeLst != null)
        {
			bool hasCD = false;
            for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
            {
                if (treasureServerData.lotteryList[i].freeCdTime > 0)
                {
                    // Elapsed seconds become milliseconds before subtracting. Example: freeCdTime
                    // 5000 with 2.5 s elapsed becomes 5000 - 2500 = 2500.
                    treasureServerData.lotteryList[i].freeCdTime -= (long)((now - lastUpdateTreasureDataTimeLst[treasureServerData.lotteryList[i].id]) * 1000L);
                    if (treasureServerData.lotteryList[i].freeCdTime == 0)
                    {
                        // A countdown that lands exactly on 0 is set to -1, so the check below
                        // handles it the same way as one that overshot.
                        treasureServerData.lotteryList[i].freeCdTime = -1;
                    }
                }
                if (treasureServerData.lotteryList[i].freeCdTime < 0)
                {
                    // Any lottery that ran out is set to 0 and marked, so one request for a fresh
                    // overview goes out after the loop.
                    treasureServerData.lotteryList[i].freeCdTime = 0;
					hasCD = true;
                }
                lastUpdateTreasureDataTimeLst[treasureServerData.lotteryList[i].id] = now;
            }

			if (hasCD)
			{
				LotteryCGMessage.CG_Show_Lottery(true);
			}
        }
    }

    public static void UpdateTreasureCDInfo(int id)
    {
        float now = Time.realtimeSinceStartup;
        // Does nothing for an id that has never been timestamped; otherwise it applies the same
        // countdown rules as UpdateAllTreasureCDInfo to one lottery only.
        if (treasureServerData != null && treasureServerData.lotteryList != null && lastUpdateTreasureDataTimeLst != null && lastUpdateTreasureDataTimeLst.ContainsKey(id))
        {
            for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
			{
			    if (treasureServerData.lotteryList[i].id == id)
			    {
			        if (treasureServerData.lotteryList[i].freeCdTime > 0)
			        {
			            treasureServerData.lotteryList[i].freeCdTime -= (long)((now - lastUpdateTreasureDataTimeLst[id]) * 1000L);
			            if (treasureServerData.lotteryList[i].freeCdTime == 0)
			            {
			                treasureServerData.lotteryList[i].freeCdTime = -1;
			            }
			        }
			        if (treasureServerData.lotteryList[i].freeCdTime < 0)
			        {
			            treasureServerData.lotteryList[i].freeCdTime = 0;
			            LotteryCGMessage.CG_Show_Lottery(true);
			        }
			        lastUpdateTreasureDataTimeLst[id] = now;
			        break;
			    }
			}
        }
    }

    public static void RemoveAllDatas()
    {
        curLuckyValue = 0;
        totalLuckValue = 0;
        totalLuckCritCount = 0;
        treasureServerData = null;
        lotteryServerData = null;
        isReceiveLuckyItem = false;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.TREASURE_INFO);
        lastUpdateTreasureDataTimeLst.Clear();
    }

    /// <summary>
    /// 获取当前幸运值的说明文本
    /// </summary>
    /// <returns></returns>
    public static string GetCurrentTreasureTips(float luckyValue)
    {
        string result = string.Empty;
        // The luck value is scaled by 10000 to match the template bounds; for example, 0.25
        // becomes 2500. The first template whose inclusive [low, up] range holds it and whose
        // describe is not empty gives the localized text; otherwise an empty string is returned.
        float curLuckyPro = luckyValue *10000;
        luckyValueTemplateVO[] arr = luckyValueTemplateVODataCenter.instance.array;
        foreach (var vo in arr)
        {
            if (vo.luckyValuelow <= curLuckyPro && vo.luckyValueup >= curLuckyPro && vo.describe != string.Empty)
            {
                return StormLocalization.Get(vo.describe);
            }
        }

        return result;
    }
} 
