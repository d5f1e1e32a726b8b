/// <summary>
/// Flag.statusType of a flag update; numbered as the bag updates (0 delete, 2 modify).
/// </summary>
public class EmFlagUpdateStatus
{
    public const int DATA_DELETE = 0;
    public const int DATA_MODIFY = 2;
    public const int DATA_IN_PACK_CHANGE_NUM = 3;
}
