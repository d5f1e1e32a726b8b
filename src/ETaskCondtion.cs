/// <summary>
/// Task template conditions.
/// </summary>
public enum ETaskCondtion
{
    TASK_UPGRADE_POS = 6,
}
