/// <summary>
/// Handles growth fund replies. Each one stores the message in GrowthFundDataCenter, raises its
/// data event with the message, and rechecks the claimable red point. The show and activate replies
/// also refresh the month-card and growth-fund notification, and activation opens the result panel.
/// </summary>
public class LevelupfundGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-进度数据基金数据
    /// </summary>
    public static void GC_Show_LevelUpFund(GC_Show_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundShow(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_SHOW, msg);
        RedPointManager.GetInstance().GrowthFundCanAward();

        // The notification refresh runs last, after the data center holds the shown fund state.
        NotificationManager.GetInstance().NotifyMonthCardAndGrowthFund();
    }

 
    /// <summary>
    /// 游戏GC事件-激活基金返回数据
    /// </summary>
    public static void GC_Active_LevelUpFund(GC_Active_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundActive(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_ACTIVE, msg);
        RedPointManager.GetInstance().GrowthFundCanAward();
        // The result panel opens after the data center update, so the activated state is already
        // stored when it opens.
        UIPanelManagerLocal.instance.OpenPanel("City/GrowthFundResultPanel");

        NotificationManager.GetInstance().NotifyMonthCardAndGrowthFund();
    }

    /// <summary>
    /// 游戏GC事件-基金领取返回数据
    /// </summary>
    public static void GC_Award_LevelUpFund(GC_Award_LevelUpFund_Msg msg)
    {
        // Unlike the show and activate replies, an award reply does not refresh the notification.
        GrowthFundDataCenter.GrowthFundAward(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_AWARD, msg);
        RedPointManager.GetInstance().GrowthFundCanAward();
    }

    #endregion
}
