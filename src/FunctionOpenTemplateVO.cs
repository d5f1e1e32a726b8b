/// <summary>
/// Holds function ID constants for equipment burning and refining.
/// </summary>
public class FunctionOpenTemplateVO
{
	public const int FC_ID_11_EQUIP_BURNING = 11;
	public const int FC_ID_35_EQUIP_REFINE = 35;
}
