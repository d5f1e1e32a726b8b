/// <summary>
/// 竞技场的等级划分，初级，高级，顶级
/// </summary>
public enum EmArenaLv
{
    /// <summary>
    /// Senior and Top follow as 13 and 14, and 0 names no level.
    /// </summary>
    Junior=12,
    Senior,
    Top
}
