/// <summary>
/// Handles lottery replies. Show and result messages go into TreasureDataCenter, a result also
/// hides the treasure panel's drop background and opens the reward panel, and broadcasts open the
/// treasure panel. Lucky-prop replies act only when feedback equals 1000: a refresh shows a tip,
/// and a lucky-prop reply sets the received flag and appends the prop id.
/// </summary>
public class LotteryGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-扭蛋抽奖信息
    /// </summary>
    public static void GC_Show_Lottery(GC_Show_Lottery_Msg msg)
    {
        TreasureDataCenter.SetTreasureServerData(msg);
    }

    /// <summary>
    /// 游戏GC事件-扭蛋抽奖结果
    /// </summary>
    public static void GC_Lottery(GC_Lottery_Msg msg)
    {
        TreasureDataCenter.UpdateTreasureServerData(msg);
        // This uses TreasureUIpanel.Instance, so it relies on that panel having an instance when
        // the result arrives.
        TreasureUIpanel.Instance.dropsBG.SetActive(false);
        // The reward list and the lottery id are passed as separate panel arguments.
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureRewardPanel",
            msg.lotteryRewardList,
            msg.id);
    }

    /// <summary>
    /// 游戏GC事件-扭蛋跑马灯
    /// </summary>
    public static void GC_Get_Lottery_BroadCast(GC_Get_Lottery_BroadCast_Msg msg)
    {
        UIPanelManagerLocal.instance.OpenPanel("City/TreasureUIPanel",msg);
    }

    /// <summary>
    /// 游戏GC事件-幸运物品刷新
    /// </summary>
    public static void GC_Ref_Prop(GC_Ref_Prop_Msg msg)
    {
        // Only a feedback of 1000 shows the tip; any other value does nothing here.
        if(msg.feedback == 1000)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Treasure_RefreshSuccess"),true);
        }
    }

    /// <summary>
    /// 游戏GC事件-幸运物品子弹
    /// </summary>
    public static void GC_Get_Luck_Prop_Id(GC_Get_Luck_Prop_Id_Msg msg)
    {
        if(msg.feedback == 1000)
        {
            // The flag is set and the id is appended; the list grows by one entry per qualifying
            // reply.
            TreasureDataCenter.isReceiveLuckyItem = true;
            TreasureDataCenter.receiveLuckyItemList.Add(msg.luckyPropsId);
        }
    }

    #endregion
}
