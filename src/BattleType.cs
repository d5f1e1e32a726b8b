public enum BattleType
{
    /// <summary>
    /// Values are explicit, 0 to 5, and NORMAL_BATTLE is also the default value.
    /// </summary>
    NORMAL_BATTLE = 0,
    DAILY_BATTLE = 1,
    CLUB_BATTLE = 2,
    WARHIGHEST_BATTLE = 3,
    Tower = 4,
    Test = 5,
}
