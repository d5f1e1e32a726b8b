/// <summary>
/// Refine attribute types, as numbered by the localisation keys EquipRefineType1, 2, 3 and 10.
/// </summary>
public enum ERefineProType
{
    RefinePro_ATK = 1,
    RefinePro_PHYDEF = 2,
    RefinePro_HP = 3,
    RefinePro_MAGICDEF = 10,
}
