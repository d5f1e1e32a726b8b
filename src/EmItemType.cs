/// <summary>
/// Item types (EItemType) of the entries in the choose lists.
/// </summary>
public enum EmItemType
{
    EMIT_EQUIP = (int)EItemType.EquipmentAndDebris,
    EMIT_HeroFragment = (int)EItemType.HeroDebris,
    EMIT_HERO = (int)EItemType.Hero,
    EMIT_Islands = (int)EItemType.ornaments,
}
