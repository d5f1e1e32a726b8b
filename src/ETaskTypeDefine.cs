/// <summary>
/// 任务类型
/// </summary>
public enum ETaskTypeDefine
{
    /// <summary>
    /// Values are explicit, 1 to 4, and 0 names no task type.
    /// </summary>
    TRUNK = 1, //主线
    RECHARGE = 2, //充值
    VIP = 3, //vip
    BRANCH = 4, // 支线
}
