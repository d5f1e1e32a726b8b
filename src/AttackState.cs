public enum AttackState
{
    /// <summary>
    /// Values are implicit, 0 to 3, and AS_CREATE at 0 is the default.
    /// </summary>
    AS_CREATE,    // 创建阶段
    AS_MOVE,      // 移动阶段
    AS_WAIT,      // 等待阶段
    AS_END,       // 结束阶段
}
