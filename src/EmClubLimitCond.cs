/// <summary>
/// Club join setting: 1 everybody, 2 check, 3 nobody.
/// </summary>
public enum EmClubLimitCond
{
    CLC_NO = 3,
}
