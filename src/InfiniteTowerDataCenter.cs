using System.Collections.Generic;

/// <summary>
/// Static store for the endless tower: the climb, floor and expand messages of the server, the
/// state of the bonus floor and treasure prompts, and the floor whose star rewards are still to
/// be shown. The open tower panel is refreshed as the messages arrive.
/// </summary>
public class InfiniteTowerDataCenter
{
    public static GC_Climb_Info_Msg climbInfo = null;
    public static GC_Climb_StepsInfo_Msg floorInfo = null;
    public static GC_Climb_ExpandInfo_Msg expandInfo = null;

    /// <summary>
    /// Star list and number of the floor just left by fighting; the panel shows its star rewards
    /// and clears the list.
    /// </summary>
    public static List<PassStar> preFloorStarList = null;
    public static int challengeFloor = 0;
    public static int challengeDifficulty = 0;

    public static bool isGoingToFight = false;

    public static bool isMysteriousFloorOpened = false;
    public static bool isMysteriousFloorNewOpen = false;
    public static bool isInfiniteTreasureOpened = false;
    public static bool isInfiniteTreasureNewOpen = false;

    /// <summary>
    /// Prompt for a newly opened bonus floor or treasure, run by the panel when it may show it.
    /// </summary>
    public static StateChangeCallBack ExpandInfoFunc = null;

    /// <summary>
    /// Floor swept last: leaving it by the sweep shows the sweep result instead of star rewards.
    /// </summary>
    private static int sweepFloor = 0;

    public static void RequirestSeverData()
    {
        ClimbCGMessage.CG_Get_ClimbInfo(true);
    }

    public static void OnClimbInfoReceived(GC_Climb_Info_Msg msg)
    {
        climbInfo = msg;
        if (InfiniteTowerPanel.intance != null)
        {
            InfiniteTowerPanel.intance.OnClimbInfoReceived();
            if (floorInfo != null)
                InfiniteTowerPanel.intance.OnClimbInfoAndFloorInfoReceived();
        }
    }

    public static void OnClimbStepsInfoReceived(GC_Climb_StepsInfo_Msg msg)
    {
        if (floorInfo != null && climbInfo != null && msg.steps > floorInfo.steps && floorInfo.steps != sweepFloor)
        {
            preFloorStarList = climbInfo.passStarList;
            challengeFloor = floorInfo.steps;
        }
        floorInfo = msg;
        if (InfiniteTowerPanel.intance != null)
        {
            InfiniteTowerPanel.intance.OnFloorInfoReceived();
            if (climbInfo != null)
                InfiniteTowerPanel.intance.OnClimbInfoAndFloorInfoReceived();
        }
    }

    /// <summary>
    /// A bonus floor or treasure counts as newly opened until the panel has shown it; once it
    /// closes it may open anew.
    /// </summary>
    public static void OnClimbExpandInfoReceived(GC_Climb_ExpandInfo_Msg msg)
    {
        expandInfo = msg;
        if (msg.hiddenpassstatus != 1)
            isMysteriousFloorOpened = false;
        if (msg.preciousstatus <= 0)
            isInfiniteTreasureOpened = false;
        isMysteriousFloorNewOpen = msg.hiddenpassstatus == 1 && !isMysteriousFloorOpened;
        isInfiniteTreasureNewOpen = msg.preciousstatus > 0 && !isInfiniteTreasureOpened;

        if (InfiniteTowerPanel.intance != null)
            InfiniteTowerPanel.intance.OnExpandInfoReceived();
    }

    public static void SweepOut()
    {
        ClimbCGMessage.CG_Sweep_Steps(true);
    }

    public static void OnSweepFinished(GC_Sweep_Steps_Msg msg)
    {
        sweepFloor = floorInfo.steps;
        if (InfiniteTowerPanel.intance != null)
            InfiniteTowerPanel.intance.ShowSweepResult(sweepFloor);
    }

    public static void Reset()
    {
        sweepFloor = 0;
        ClimbCGMessage.CG_Reset_Climb(true);
    }

    public static void ChallengeMysteriousFloor()
    {
        isGoingToFight = true;
        ClimbCGMessage.CG_Dekaron_HiddenPass(true);
    }

    public static void OnAttainRewardGot(GC_Pass_Reward_Msg msg)
    {
        climbInfo.passrewardids.Add(msg.rewardId);
        DynamicDataCenter.ReceiveData(EmDataType.INFINITE_TOWER_INFO);
    }

    /// <summary>
    /// A floor below the best one ever reached has been fought before, so its battle may be
    /// skipped.
    /// </summary>
    public static bool CouldSKipPVP()
    {
        return floorInfo != null && climbInfo != null && floorInfo.steps < climbInfo.historymaxpass;
    }

    public static string GetPassConditionText(int condition, int conditionType)
    {
        return string.Format(StormLocalization.Get("Id_InfiniteTower_PassCondition" + conditionType), condition);
    }

    public static void CreateBossModels()
    {
        if (LevelManagerInfiniteTower.instance != null)
            LevelManagerInfiniteTower.instance.CreateBosses();
    }
}
