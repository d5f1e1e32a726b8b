/// <summary>
/// 战斗状态
/// </summary>
public enum EBattleState
{
    /// <summary>
    /// Values are explicit, 0 to 5, and NONE is also the default.
    /// </summary>
    NONE = 0,
    INIT = 1,
    FORMATIONS = 2,
    PREPARING = 3,
    FIGHTING = 4,
    END = 5,
}
