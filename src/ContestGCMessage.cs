//自动生成
using UnityEngine;

public class ContestGCMessage : GCMessage
{

    /// <summary>
    /// Binds 15 incoming message IDs to the handlers below. The IDs are not in numeric order, so
    /// match a handler to its ID by its Register line, not by its position.
    /// </summary>
    protected override void CollectObservers()
    {
        Register(14102, GC_Get_MainContestInfo);
        // 14101, 14105 and 14129 have no matching sender in ContestCGMessage; each pairs with a
        // handler of its own.
        Register(14101, GC_Get_HistroyHigh);
        Register(14105, GC_Get_Eliminate);
        Register(14108, GC_ContestSignup);
        // The betting reply uses 14120 even though its request goes out as 14109, while most other
        // replies here are the request ID plus one.
        Register(14120, GC_Contest_Betting);
        Register(14111, GC_Get_SignupRoleList);
        Register(14113, GC_Get_SelfScheduleInfo);
        Register(14117, GC_Get_LastContest);
        Register(14119, GC_Get_SelfContest);
        Register(14122, GC_Get_ContestStatus);
        Register(14124, GC_Get_ContestReward);
        Register(14104, GC_Get_ContestOpen);
        Register(14126, GC_Select_Buff);
        Register(14128, GC_Click_Wonderful);
        Register(14129, GC_TopOne_Info);
    }
    /// <summary>
    /// 16强(决赛) 赛况信息 14102
    /// </summary> 
    public void GC_Get_MainContestInfo(MsgReader reader)
    {
        // Every handler in this class has this shape: it builds a fresh message object, lets it
        // consume the reader, and hands it to ContestGCHandler only when ShowGCMessageError
        // returns false for its feedback.
        GC_Get_MainContestInfo_Msg msg = new GC_Get_MainContestInfo_Msg();
        // Read is called before feedback is checked; moving the check ahead of it would inspect a
        // newly constructed object rather than the decoded one.
        msg.Read(reader);
        // When ShowGCMessageError returns true, the message is dropped here and ContestGCHandler
        // is not called.
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // The call goes through the type name, so the target is a static method and needs no
            // reference to this receiver.
            ContestGCHandler.GC_Get_MainContestInfo(msg);
        }
    }
    /// <summary>
    ///  14101
    /// </summary> 
    public void GC_Get_HistroyHigh(MsgReader reader)
    {
        GC_Get_HistroyHigh_Msg msg = new GC_Get_HistroyHigh_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply for 14101, which no sender in ContestCGMessage requests; it is gated by
            // feedback like the rest.
            ContestGCHandler.GC_Get_HistroyHigh(msg);
        }
    }
    /// <summary>
    /// 助威-淘汰赛决斗 14105
    /// </summary> 
    public void GC_Get_Eliminate(MsgReader reader)
    {
        GC_Get_Eliminate_Msg msg = new GC_Get_Eliminate_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply for 14105, which also has no request in ContestCGMessage.
            ContestGCHandler.GC_Get_Eliminate(msg);
        }
    }
    /// <summary>
    /// 预赛(海选) 报名 14108
    /// </summary> 
    public void GC_ContestSignup(MsgReader reader)
    {
        GC_ContestSignup_Msg msg = new GC_ContestSignup_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ContestGCHandler.GC_ContestSignup(msg);
        }
    }
    /// <summary>
    ///  精彩赛事竞猜 14120
    /// </summary> 
    public void GC_Contest_Betting(MsgReader reader)
    {
        GC_Contest_Betting_Msg msg = new GC_Contest_Betting_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Forwards the betting result that arrives under 14120.
            ContestGCHandler.GC_Contest_Betting(msg);
        }
    }
    /// <summary>
    /// 获取报名角色 14111
    /// </summary> 
    public void GC_Get_SignupRoleList(MsgReader reader)
    {
        GC_Get_SignupRoleList_Msg msg = new GC_Get_SignupRoleList_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to CG_Get_SignupRoleList, which was sent as 14110.
            ContestGCHandler.GC_Get_SignupRoleList(msg);
        }
    }
    /// <summary>
    /// 拿自身报名的赛程进度 14113
    /// </summary> 
    public void GC_Get_SelfScheduleInfo(MsgReader reader)
    {
        GC_Get_SelfScheduleInfo_Msg msg = new GC_Get_SelfScheduleInfo_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ContestGCHandler.GC_Get_SelfScheduleInfo(msg);
        }
    }
    /// <summary>
    ///  获取上次比赛玩法信息  14117
    /// </summary> 
    public void GC_Get_LastContest(MsgReader reader)
    {
        GC_Get_LastContest_Msg msg = new GC_Get_LastContest_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ContestGCHandler.GC_Get_LastContest(msg);
        }
    }
    /// <summary>
    /// 获取参赛、择位赛信息 14119
    /// </summary> 
    public void GC_Get_SelfContest(MsgReader reader)
    {
        GC_Get_SelfContest_Msg msg = new GC_Get_SelfContest_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ContestGCHandler.GC_Get_SelfContest(msg);
        }
    }
    /// <summary>
    ///  获取罗刹海市状态状态 14122
    /// </summary> 
    public void GC_Get_ContestStatus(MsgReader reader)
    {
        GC_Get_ContestStatus_Msg msg = new GC_Get_ContestStatus_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ContestGCHandler.GC_Get_ContestStatus(msg);
        }
    }
    /// <summary>
    /// 领取每周奖励（每周末关闭后发） 14124
    /// </summary> 
    public void GC_Get_ContestReward(MsgReader reader)
    {
        GC_Get_ContestReward_Msg msg = new GC_Get_ContestReward_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to the stage-and-round reward request sent as 14123; a failed claim stops at
            // the feedback check.
            ContestGCHandler.GC_Get_ContestReward(msg);
        }
    }
    /// <summary>
    ///  罗刹海市活动入口开启 14104
    /// </summary> 
    public void GC_Get_ContestOpen(MsgReader reader)
    {
        GC_Get_ContestOpen_Msg msg = new GC_Get_ContestOpen_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            ContestGCHandler.GC_Get_ContestOpen(msg);
        }
    }
    /// <summary>
    /// 选择天赋Buff 0 14126
    /// </summary> 
    public void GC_Select_Buff(MsgReader reader)
    {
        GC_Select_Buff_Msg msg = new GC_Select_Buff_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to CG_Select_Buff, which sends no arguments beyond the trailing short.
            ContestGCHandler.GC_Select_Buff(msg);
        }
    }
    /// <summary>
    /// 点赞 14128
    /// </summary> 
    public void GC_Click_Wonderful(MsgReader reader)
    {
        GC_Click_Wonderful_Msg msg = new GC_Click_Wonderful_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply to CG_Click_Wonderful, which was sent as 14127.
            ContestGCHandler.GC_Click_Wonderful(msg);
        }
    }
    /// <summary>
    ///  14129
    /// </summary> 
    public void GC_TopOne_Info(MsgReader reader)
    {
        GC_TopOne_Info_Msg msg = new GC_TopOne_Info_Msg();
        msg.Read(reader);
        if (MUtils.ShowGCMessageError(msg.feedback) == false)
        {
            // Reply for 14129, the last registered ID; no sender in ContestCGMessage uses 14128
            // plus one.
            ContestGCHandler.GC_TopOne_Info(msg);
        }
    }

}
