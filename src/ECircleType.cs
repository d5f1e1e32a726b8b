/// <summary>
/// 圈的类型
/// </summary>
public enum ECircleType
{
    HeroMoveRange = 0, //角色的移动范围
    HeroAttackRange = 1, //角色的攻击范围
    SkillRange = 2, //可放技能范围
    SkillRangeForbid = 3, //禁止选取英雄的区域
    HealRange = 4, //可医疗英雄范围
    /// <summary>
    /// MAX equals the count of the types 0 to 4 above it.
    /// </summary>
    MAX = 5,
}
