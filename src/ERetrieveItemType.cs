/// <summary>
/// 回收类型
/// </summary>
public enum ERetrieveItemType
{
    /// <summary>
    /// Numbering starts at 1: Hero is 1, Equip 2 and Ornament 3.
    /// </summary>
    Hero = 1,
    Equip,
    Ornament,
}
