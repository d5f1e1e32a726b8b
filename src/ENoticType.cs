/// <summary>
/// 提示类型
/// </summary>
public enum ENoticType
{
    /// <summary>
    /// Numbering starts at 1, so GoldEnough is 4 and 0 names nothing.
    /// </summary>
    CoinLess = 1,
    GoldLess,
    CoinEnough,
    GoldEnough
}
