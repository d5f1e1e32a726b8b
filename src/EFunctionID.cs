/// <summary>
/// Function ids (EmFunctionID) of the equipment list buttons.
/// </summary>
public enum EFunctionID
{
    FUNCTION_ID_EQUIPSTRENGTHEN = (int)EmFunctionID.EquipmentStrengthen,
    FUNCTION_EQUIP_REFINE = (int)EmFunctionID.EquipmentRefine,
}
