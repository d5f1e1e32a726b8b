/// <summary>
/// NORMAL, NORMAL_BOSS and CLUB are set to 0 to 2; ELITE and NIGHTMARE continue as 3 and 4.
/// </summary>
public enum BattleXtreme
{
    NORMAL = 0,
    NORMAL_BOSS = 1,
    CLUB = 2,
    ELITE,
    NIGHTMARE,
}
