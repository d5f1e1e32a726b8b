/// <summary>
/// ItemTemplateVO.type values; each value is the EItemType of the same thing.
/// </summary>
public enum ItemType
{
    HERO_LEVELUP_PACK = (int)EItemType.HeroGiftBag,
}
