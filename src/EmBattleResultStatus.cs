/// <summary>
/// Battle result codes grouped in numeric bands: arena is 1 to 3, ornament picks are 11 to 15, and
/// the remaining results run from 21 to 38.
/// </summary>
public enum EmBattleResultStatus
{
    Arena_Success = 1,
    Arena_Fail = 2,
    Arena_Challenge5Times = 3,
    /// <summary>
    /// Ornament pick codes start at 11, so the values 4 to 10 are unused.
    /// </summary>
    OrnamentPick_Five = 11,
    OrnamentPick_One_Success = 12,
    OrnamentPick_One_Fail = 13,
    OrnamentPick_OneKeyPick_Success = 14,
    OrnamentPick_OneKeyPick_Fail = 15,
    Tower_Success = 21,
    Tower_Fail = 22,
    pvpcheck_success = 23,
    pvpcheck_fail = 24,
    WorldBoss_Success = 31,
    WorldBoss_Fail = 32,
    Limit_Recruit_Hero_Success = 33, 
    Limit_recruit_Hero_Fail = 34,
    REWARD_STATUS_PVPREPORT_SUCCESS = 35,
    REWARD_STATUS_PVPREPORT_FAIL = 36,
    REWARD_STATUS_CLUBOSS_SUCCESS = 37,
    REWARD_STATUS_CLUBOSS_FAIL = 38,
    
    
}
