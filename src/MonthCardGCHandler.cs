/// <summary>
/// Stores full or updated month card info in ChargeDataCenter, then rechecks the claimable red
/// point so it reflects the new data.
/// </summary>
public class MonthCardGCHandler
{
    #region Send packet

    public static void GC_Show_MonthCard_Info(GC_Show_MonthCard_Info_Msg msg)
    {
        ChargeDataCenter.ReceiveMonthCardInfo(msg);
        RedPointManager.GetInstance().MonthCardCanAward();
    }

    public static void GC_Update_MonthCard_Info(GC_Update_MonthCard_Info_Msg msg)
    {
        ChargeDataCenter.UpdateMonthCardInfo(msg);
        RedPointManager.GetInstance().MonthCardCanAward();
    }

    #endregion
}
