/// <summary>
/// Static handlers that pass activity-related server messages on to data centers. Activity lists,
/// detail views and limited recruit rank and score updates go to OperationActivityDataCenter, while
/// reward and gift-bag replies go to DynamicDataCenter tagged with an EmDataType. The activity list
/// also triggers a red-point refresh, and the star gift-bag data is cached on ActivitydataCenter
/// before it is sent on.
/// </summary>
public class ActivityGCHandler
{
    public ActivityGCHandler() { }

    public static void GC_Show_Activity(GC_Show_Activity_Msg msg)
    {
        OperationActivityDataCenter.ShowAcitivity(msg);
        // The red-point refresh is called only after ShowAcitivity has been given the new activity
        // list.
        RedPointManager.GetInstance().OperationActiviyModeExchange();
    }

    public static void GC_Show_ActivityDetail(GC_Show_ActivityDetail_Msg msg)
    {
        OperationActivityDataCenter.ShowActivityDetail(msg);
    }
    public static void GC_Show_ExchangeDetail(GC_Show_ExchangeDetail_Msg msg)
    {
        // Exchange and god-gambling details reach the same ShowActivityDetail entry point as
        // generic details, so that one name must accept all three message types.
        OperationActivityDataCenter.ShowActivityDetail(msg);
    }
    public static void GC_Show_GodGamblingDetail(GC_Show_GodGamblingDetail_Msg msg)
    {
        OperationActivityDataCenter.ShowActivityDetail(msg);
    }
    public static void GC_Show_LimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg msg)
    {
        OperationActivityDataCenter.ShowLimitRecruitDetail(msg);
    }

    public static void GC_Update_LimitRecruitRank(GC_Update_LimitRecruitRank_Msg msg)
    {
        OperationActivityDataCenter.UpdateLimitRecruitRank(msg);
    }

    public static void GC_Update_LimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg msg)
    {
        OperationActivityDataCenter.UpdateLimitRecruitGetScore(msg);
    }

    public static void GC_Get_ActivityReward(GC_Get_ActivityReward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityReward, msg);
    }

    public static void GC_GET_STARGIFTBAG_DATA(GC_GET_STARGIFTBAG_DATA_Msg msg)
    {
        // The message is stored before ReceiveData runs, so anything reacting to the
        // GET_STARGIFTBAG_DATA_Msg event can already read currentStarPacketData.
        ActivitydataCenter.currentStarPacketData = msg;
        DynamicDataCenter.ReceiveData(EmDataType.GET_STARGIFTBAG_DATA_Msg, msg);
    }

    public static void GC_GET_STARGIFTBAG(GC_GET_STARGIFTBAG_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GET_STARGIFTBAG, msg);
    }

    public static void GC_GET_RECHARGE_GIFT_DATA(GC_GET_RECHARGE_GIFT_DATA_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GET_RECHARGE_GIFT_DATA_Msg, msg);
    }
}
