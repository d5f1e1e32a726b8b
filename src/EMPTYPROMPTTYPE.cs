/// <summary>
/// 神器和宠物的枚举
/// </summary>
public enum EMPTYPROMPTTYPE
{
    /// <summary>
    /// Numbering starts at 1, and 0 names no prompt type.
    /// </summary>
    PetTip=1,
    TreasureTip=2
}
