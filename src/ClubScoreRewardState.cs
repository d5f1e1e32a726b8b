/// <summary>
/// 联盟积分目标状态
/// </summary>
public enum ClubScoreRewardState
{
    /// <summary>
    /// UnReach is 0, so a state that was never set reads as not reached.
    /// </summary>
    UnReach = 0,//未满足
    Reached,//已满足未领取
    Finished//已完成领取
}
