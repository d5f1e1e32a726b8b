
/// <summary>
/// Holds the current and post-refine combined attributes of one piece of equipment.
/// </summary>
public class EquipRefineInfo
{
    /// <summary>
    /// 当前装备综合属性
    /// </summary>
    public EquipCurSuccinct equipCurSuccinct;
    /// <summary>
    /// 精粹后装备综合属性
    /// </summary>
    public EquipFinishSuccinct equipFinishSuccinct;
}
