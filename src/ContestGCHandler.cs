/// <summary>
/// Routes contest server replies into CompetitionDataCenter, which keeps the competition state
/// (main info, top roles, knockout results, signup and betting state, schedules, buffs) for the
/// contest UI. Most handlers hand over the whole message unchanged. The signup-reward reply does
/// not read its message and instead asks the server again for the player's own schedule. The
/// open-condition reply sets a flag itself and then raises a data event so that listeners pick it
/// up.
/// </summary>
public class ContestGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-查询比赛基本信息
    /// </summary>
    public static void GC_Get_MainContestInfo(GC_Get_MainContestInfo_Msg msg)
    {
        // Contest panels read the main info from CompetitionDataCenter rather than from this
        // message.
        CompetitionDataCenter.SetMainCompetitionInfo(msg);
    }

    /// <summary>
    /// 游戏GC事件-等级最高的前3角色信息
    /// </summary>
    public static void GC_Get_HistroyHigh(GC_Get_HistroyHigh_Msg msg)
    {
        CompetitionDataCenter.SetTop3RoleInfo(msg);
    }

    /// <summary>
    /// 游戏GC事件-查询今日淘汰赛的赛况
    /// </summary>
    public static void GC_Get_Eliminate(GC_Get_Eliminate_Msg msg)
    {
        // Today's knockout results go to their own receiver, apart from the player's own schedule
        // and the previous contest's schedule handled below.
        CompetitionDataCenter.ReceiveKnockoutResoult(msg);
    }

    /// <summary>
    /// 游戏GC事件-报名响应
    /// </summary>
    public static void GC_ContestSignup(GC_ContestSignup_Msg msg)
    {
        // This is the reply to the signup action; the signup status query comes back separately
        // through GC_Get_ContestStatus.
        CompetitionDataCenter.ReceiveSignUpState(msg);
    }

    /// <summary>
    /// 游戏GC事件-下注响应
    /// </summary>
    public static void GC_Contest_Betting(GC_Contest_Betting_Msg msg)
    {
        CompetitionDataCenter.ReceiveBettingState(msg);
    }

    /// <summary>
    /// 游戏GC事件-玩家选择列表
    /// </summary>
    public static void GC_Get_SignupRoleList(GC_Get_SignupRoleList_Msg msg)
    {
        CompetitionDataCenter.ReceiveBettingList(msg);
    }

    /// <summary>
    /// 游戏GC事件-请求自己今日淘汰赛赛程
    /// </summary>
    public static void GC_Get_SelfScheduleInfo(GC_Get_SelfScheduleInfo_Msg msg)
    {
        CompetitionDataCenter.SetMyBattleInfoToday(msg);
    }

    /// <summary>
    /// 游戏GC事件-查询上届淘汰赛赛程
    /// </summary>
    public static void GC_Get_LastContest(GC_Get_LastContest_Msg msg)
    {
        CompetitionDataCenter.SetHistroyEliminateInfoList(msg);
    }

    /// <summary>
    /// 游戏GC事件-请求自己昨日淘汰赛
    /// </summary>
    public static void GC_Get_SelfContest(GC_Get_SelfContest_Msg msg)
    {
        CompetitionDataCenter.SetMyYestordayData(msg);
    }

    /// <summary>
    /// 游戏GC事件-请求比赛报名状态
    /// </summary>
    public static void GC_Get_ContestStatus(GC_Get_ContestStatus_Msg msg)
    {
        // Status replies use ReceiveStatusData, which is kept separate from ReceiveSignUpState,
        // the path for the signup action's own reply.
        CompetitionDataCenter.ReceiveStatusData(msg);
    }

    /// <summary>
    /// 游戏GC事件-领取报名奖励
    /// </summary>
    public static void GC_Get_ContestReward(GC_Get_ContestReward_Msg msg)
    {
        // The reward content in the message is not read. A fresh schedule request is sent, with
        // the true argument passed through as given.
        ContestCGMessage.CG_Get_SelfScheduleInfo(true);
    }

    /// <summary>
    /// 游戏GC事件-返回是否满足参赛条件
    /// </summary>
    public static void GC_Get_ContestOpen(GC_Get_ContestOpen_Msg msg)
    {
        // isopen equal to 1 sets the flag true; 0 or any other value sets it false.
        CompetitionDataCenter.isMeetCondition = msg.isopen == 1;
        // The flag is written first, so listeners of Competition_MeetCondition read the new value
        // when the event fires.
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MeetCondition);
    }

    /// <summary>
    /// 游戏GC事件-是否选择完毕buff
    /// </summary>
    public static void GC_Select_Buff(GC_Select_Buff_Msg msg)
    {
        CompetitionDataCenter.ReceiveBuffData(msg);
    }

    /// <summary>
    /// 游戏GC事件-是否完成精彩一击
    /// </summary>
    public static void GC_Click_Wonderful(GC_Click_Wonderful_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-当前32强表现
    /// </summary>
    public static void GC_TopOne_Info(GC_TopOne_Info_Msg msg)
    {
        CompetitionDataCenter.ReceiveTopOneData(msg);
    }

    #endregion
}
