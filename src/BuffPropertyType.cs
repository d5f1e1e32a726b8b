public enum BuffPropertyType
{
    /// <summary>
    /// Numbering starts at 1, so None is 5 and 0 names no type.
    /// </summary>
    Addition = 1,//增益
    Debuffs,//减益
    DurtionTime,//持续性伤害
    DamageCure,//伤害吸血
    None//无类型
}
