/// <summary>
/// Hero quality: hq0 to hq7 by star count, and the two gold grades compared with a hero's grade.
/// </summary>
public enum EmHeroQuality
{
    hq0 = 0,
    D暗金品质 = 5,
    E发光金色品质 = 6,
    hq7 = 7,
}
