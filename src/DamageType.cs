/// <summary>
/// Three damage shapes valued 1 to 3; the default 0 matches none of them.
/// </summary>
public enum DamageType
{

    PointDamage = 1,//单点伤害
    RangeDamage = 2,                                                                                                                            //范围伤害
    LineRangeDamage = 3,//线段伤害
}
