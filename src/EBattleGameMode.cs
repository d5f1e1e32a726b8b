/// <summary>
/// 战斗玩法模式
/// </summary>
public enum EBattleGameMode
{
    /// <summary>
    /// None is -1, so the default value 0 is NORMAL rather than None.
    /// </summary>
    None = -1,
    NORMAL = 0,
    DAILY_SILVER = 1,
    DAILY_EXP = 2,
    DAILY_NPC = 3,
    DAILY_BOSS = 4,
    PVP = 4,
    NPC = 5,
    BOSS_HP = 6,
    MASS_PVP = 7,
}
