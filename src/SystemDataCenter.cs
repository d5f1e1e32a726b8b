/*
 * Keeps the offset between the client and server clocks, plus capped chat, club and red-packet
 * message lists. ServerTime must run before any of the time getters, or they return plain client
 * time because serverTimeDelay is still 0. WorldOutContent sorts each incoming message by msgtype
 * into the three lists. It trims the oldest entries first, so each list stays within its
 * configured maximum.
 */
using System;
using System.Collections.Generic;

public class SystemDataCenter
{
    public static WorldOut curPickingRedInfo = null;
    public static List<WorldOut> worldChatList = new List<WorldOut>(100);
    public static List<WorldOut> clubChatList = new List<WorldOut>(100);
    public static List<WorldOut> redPacketList = new List<WorldOut>(100);

    public static DateTime worldRedPacketRequestTime;
    public static int freeChatTimes = 0;
    public static bool hasNewClubMsg = false;

    public static long serverTimeDelay = 0; // Difference between server time and client time.
    public static long minProcessTime = 300L; // Minimum network latency in milliseconds.

    public static void SetworldRedPacketRequestTime(long timestamp)
    {
        worldRedPacketRequestTime = MUtils.GetDateTimeByJAVALong(timestamp);
        DynamicDataCenter.ReceiveData(EmDataType.worldRedPacketRequestTime, new object[0]);
    }

    /// <summary>
    /// 服务器时间
    /// </summary>
    /// <param name="msg"></param>
    public static void ServerTime(GC_System_Time_Msg msg)
    {
        // The stored value is client UTC milliseconds minus server milliseconds; subtracting it
        // from a later client reading gives the estimated server time.
        serverTimeDelay = MUtils.GetUtcDateTimeJAVALong() - msg.time;
    }

    public static long GetServerTime()
    {
        return MUtils.GetUtcDateTimeJAVALong() - serverTimeDelay;
    }

    public static long GetServerLocalTime()
    {
        return MUtils.GetLocalDateTimeJAVALong() - serverTimeDelay;
    }

    public static long Now()
    {
        return MUtils.GetUtcDateTimeJAVALong() - serverTimeDelay;
    }

    public static DateTime GetServerDateTime()
    {
        // One millisecond is 10000 DateTime ticks, which converts the millisecond offset into
        // ticks before local time conversion.
        long realTicks = DateTime.UtcNow.Ticks - serverTimeDelay * 10000L;
        return new DateTime(realTicks).ToLocalTime();
    }

    /// <summary>
    /// 世界——帮会——红包内容
    /// </summary>
    /// <param name="msg"></param>
    public static void WorldOutContent(GC_WorldOut_Content_Msg msg)
    {
        freeChatTimes = msg.freeTime;

        int worldAdd = 0, clubAdd = 0, redAdd = 0;
        // The first pass only counts incoming messages per list so Clamp can make room first. A
        // msgtype other than 2 counts for world, 1 counts for club as well, and 2 counts only for
        // red packets.
        for (int i = 0; i < msg.worldOutList.Count; i++)
        {
            var other = msg.worldOutList[i];
            if (other.msgtype != 2)
                worldAdd++;
            if (other.msgtype == 1)
                clubAdd++;
            else if (other.msgtype == 2)
                redAdd++;
        }

        // While the login state is still loading, new club messages are stored but hasNewClubMsg
        // is not raised.
        bool isNotInMainThread = Main.prevState == GameState.GS_LOGIN && LoadingManager.IsLoading();
        if (clubAdd > 0 && !isNotInMainThread) // 判断是否有新的帮会聊天，避免main逻辑未完成时发送事件
        {
            hasNewClubMsg = true;
        }

        int worldMax = StaticDataCenter.GetConstVO().useHornCount;
        int clubMax = StaticDataCenter.GetConstVO().clubHornCount;
        int redMax = StaticDataCenter.GetConstVO().clubHornCount;

        Clamp(worldChatList, worldAdd, worldMax);
        Clamp(clubChatList, clubAdd, clubMax);
        Clamp(redPacketList, redAdd, redMax);

        // The second pass appends in message order and stops adding to a list once it reaches its
        // max, so when one message batch exceeds the max, the batch's later entries are dropped.
        for (int j = 0; j < msg.worldOutList.Count; j++)
        {
            WorldOut other = msg.worldOutList[j];
            if (worldChatList.Count < worldMax && other.msgtype != 2)
            {
                worldChatList.Add(other);
            }
            if (other.msgtype == 1 && clubChatList.Count < clubMax)
            {
                clubChatList.Add(other);
            }
            else if (other.msgtype == 2 && redPacketList.Count < redMax)
            {
                redPacketList.Add(other);
            }
        }
    }

    /// <summary>
    /// Removes the oldest entries so that Count plus growth fits within max, capped at removing
    /// everything. Example: 95 entries, growth 10 and max 100 give over = 5, so the first five are
    /// removed; a negative over removes nothing.
    /// </summary>
    private static void Clamp(List<WorldOut> list, int growth, int max)
    {
        int over = list.Count + growth - max;
        if (over > list.Count) over = list.Count;
        else if (over < 0) over = 0;
        list.RemoveRange(0, over);
    }

    public static void RemoveAllDatas()
    {
        worldChatList.Clear();
        clubChatList.Clear();
        redPacketList.Clear();
        hasNewClubMsg = false;
        curPickingRedInfo = null;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.worldRedPacketRequestTime);
    }
}
