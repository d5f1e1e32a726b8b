//自动生成
using UnityEngine;

/// <summary>
/// Every sender in this class follows one pattern: it obtains a writer for the request ID, writes
/// the arguments in parameter order, appends a short 0 and sends. The write order is the packet
/// layout, so arguments must not be rearranged.
/// </summary>
public class ContestCGMessage : CGMessage
{
    #region CG methods

    /// <summary>
    /// Parameterless constructor; every sender here is static, so none of them needs an instance.
    /// </summary>
    public ContestCGMessage()
    {
    }
    /// <summary>
    /// 拿决赛（16强）赛况信息 
    /// </summary>
    public static void CG_Get_MainContestInfo(bool needWait = true)
    {
        // msgWriter is assigned from a static method, so it is a static inherited member, and each
        // call replaces the writer that the previous send left in it. The reply arrives at
        // GC_Get_MainContestInfo under 14102.
        msgWriter = ObtainWriter(14100);
        // Requests with no arguments still carry this trailing short 0, as every sender in this
        // class does.
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 预赛(海选) 报名
    /// </summary>
    public static void CG_ContestSignup(int teamNum, bool needWait = true)
    {
        msgWriter = ObtainWriter(14107);
        // teamNum goes first as an int, ahead of the trailing short.
        msgWriter.writeInt(teamNum);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 精彩赛事竞猜
    /// </summary>
    public static void CG_Contest_Betting(long uid, int bettingtype, bool needWait = true)
    {
        msgWriter = ObtainWriter(14109);
        // uid is written as a long before the int bettingtype. The reply handler
        // GC_Contest_Betting is registered under 14120, not 14110; this class uses 14110 for
        // CG_Get_SignupRoleList.
        msgWriter.writeLong(uid);
        msgWriter.writeInt(bettingtype);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取报名角色
    /// </summary>
    public static void CG_Get_SignupRoleList(bool needWait = true)
    {
        msgWriter = ObtainWriter(14110);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 拿自身报名的赛程进度
    /// </summary>
    public static void CG_Get_SelfScheduleInfo(bool needWait = true)
    {
        msgWriter = ObtainWriter(14112);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取上次比赛玩法信息
    /// </summary>
    public static void CG_Get_LastContest(bool needWait = true)
    {
        msgWriter = ObtainWriter(14116);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取参赛、择位赛信息
    /// </summary>
    public static void CG_Get_SelfContest(bool needWait = true)
    {
        msgWriter = ObtainWriter(14118);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 获取罗刹海市状态状态
    /// </summary>
    public static void CG_Get_ContestStatus(bool needWait = true)
    {
        msgWriter = ObtainWriter(14121);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 领取每周奖励（每周末关闭后发）
    /// </summary>
    public static void CG_Get_ContestReward(int stage, int round, bool needWait = true)
    {
        msgWriter = ObtainWriter(14123);
        // stage is written before round. Both are ints, so swapped arguments compile and go out in
        // swapped positions.
        msgWriter.writeInt(stage);
        msgWriter.writeInt(round);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 罗刹海市活动入口开启
    /// </summary>
    public static void CG_Get_ContestOpen(bool needWait = true)
    {
        msgWriter = ObtainWriter(14103);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 选择天赋Buff 0
    /// </summary>
    public static void CG_Select_Buff(bool needWait = true)
    {
        msgWriter = ObtainWriter(14125);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    /// <summary>
    /// 点赞
    /// </summary>
    public static void CG_Click_Wonderful(long clickWonderfulId, bool needWait = true)
    {
        msgWriter = ObtainWriter(14127);
        // The liked entry's id is written as a long; the reply arrives under 14128.
        msgWriter.writeLong(clickWonderfulId);
        msgWriter.writeShort(0);
        msgWriter.SendPackage(needWait);
    }
    #endregion
}
