/// <summary>
/// 分解or重生
/// </summary>
public enum ERetrieveType
{
    /// <summary>
    /// Values are implicit: Split is 0 and Rebron is 1, so Split is the default.
    /// </summary>
    Split, // 分解
    Rebron,// 重生
}
