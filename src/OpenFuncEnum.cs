/// <summary>
/// Gives COMPETITION the integer value of EmFunctionID.LeiTaiSai, so casts between the two match.
/// </summary>
public enum OpenFuncEnum
{
    COMPETITION = (int)EmFunctionID.LeiTaiSai,
}
