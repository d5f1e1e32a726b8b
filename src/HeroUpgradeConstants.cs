/// <summary>
/// Upgrade instruction states as HeroUpgradeInstructionCtrl shows them (0 locked, 1 unlocking,
/// 2 unlocked), the bound of the growth steps (ids are heroID * 100 + step), and the not-found result.
/// </summary>
public enum HeroUpgradeConstants
{
    ASSERT_ERROR = -1,
    HERO_UPGRADE_STATUS_NOT_AVAILIBLE = 0,
    HERO_UPGRADE_STATUS_NEXT_AVAILIBLE = 1,
    HERO_UPGRADE_STATUS_GOT = 2,
    HERO_GROWUP_UPPER_LIMIT = 100,
}
