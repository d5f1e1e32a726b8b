/*
 * Routes tower climbing messages into InfiniteTowerDataCenter. Step, expand, climb, sweep and
 * reward replies are stored there. Climb info is also announced through DynamicDataCenter, and the
 * ranking goes only to DynamicDataCenter. After a text stage, hidden or normal, the next data is
 * requested at once when pvpSkipPlay is set. Buy, reset and attribute-select replies have no
 * effect.
 */
using UnityEngine;

public class ClimbGCHandler
{
	public ClimbGCHandler()
	{
		       
	}

    public static void GC_Climb_StepsInfo(GC_Climb_StepsInfo_Msg msg)
    {
        InfiniteTowerDataCenter.OnClimbStepsInfoReceived(msg);
    }

    /// <summary>
    /// 兵不血刃通关信息返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Climb_ExpandInfo(GC_Climb_ExpandInfo_Msg msg)
    {
        InfiniteTowerDataCenter.OnClimbExpandInfoReceived(msg);
    }
	
	public static void GC_Climb_Info(GC_Climb_Info_Msg msg)
	{
		InfiniteTowerDataCenter.OnClimbInfoReceived(msg);
		// INFINITE_TOWER_INFO is raised without a payload, after the data center has the climb
		// info.
		DynamicDataCenter.ReceiveData(EmDataType.INFINITE_TOWER_INFO);
	}
	
	public static void GC_Get_ClimbRanking(GC_Get_ClimbRanking_Msg msg)
	{
        DynamicDataCenter.ReceiveData(EmDataType.CLIMB_RANK_SHOW, msg);
	}
	
	public static void GC_Buy_Precious(GC_Buy_Precious_Msg msg)
	{
		
	}

    /// <summary>
    /// 扫荡返回
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Sweep_Steps(GC_Sweep_Steps_Msg msg)
    {
        InfiniteTowerDataCenter.OnSweepFinished(msg);
    }
	
	public static void GC_Reset_Climb(GC_Reset_Climb_Msg msg)
	{
		
	}
	
	public static void GC_Select_Att(GC_Select_Att_Msg msg)
	{
		
	}

    /// <summary>
    /// 过隐藏的文字关，自动进入下一关
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Dekaron_HiddenPass(GC_Dekaron_HiddenPass_Msg msg)
    {
        // When pvpSkipPlay is false nothing happens here, and this handler does not request the
        // next stage.
        if (Main.pvpSkipPlay)
        {
            // isGoingToFight is cleared first so it is already false when RequirestSeverData runs.
            InfiniteTowerDataCenter.isGoingToFight = false;
            InfiniteTowerDataCenter.RequirestSeverData();
        }
    }

    /// <summary>
    /// 文字关结束自动进入下一关
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Dekaron_Pass(GC_Dekaron_Pass_Msg msg)
    {
        // Same flow as the hidden pass above.
        if (Main.pvpSkipPlay)
        {
            InfiniteTowerDataCenter.isGoingToFight = false;
            InfiniteTowerDataCenter.RequirestSeverData();
        }
    }

    public static void GC_Pass_Reward(GC_Pass_Reward_Msg msg)
    {
        InfiniteTowerDataCenter.OnAttainRewardGot(msg);
    }
}
