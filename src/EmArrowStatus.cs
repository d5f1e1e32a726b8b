/// <summary>
/// 引导用 状态
/// </summary>
public enum EmArrowStatus
{
    /// <summary>
    /// Values are implicit: Up is 0 and Down is 1, so Up is the default.
    /// </summary>
    Up,//上
    Down,//下
}
