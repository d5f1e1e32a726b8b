/// <summary>
/// HeroFragmentMsgBean.statusType, numbered as the bag updates (0 delete, 1 add, 2 modify).
/// </summary>
public enum HeroFragmentStatusType
{
    REMOVE_FRAGMENT = 0,
    NEW_FRAGMENT = 1,
    UPDATE_FRAGMENT = 2,
}
