/// <summary>
/// Buff kinds numbered from CurHP = 1 upward to SELF_REBORN = 31, so 0 matches no member.
/// </summary>
public enum BuffType
    {
        /// <summary>
        /// Every later member counts up by one from here, so inserting a member renumbers all that
        /// follow.
        /// </summary>
        CurHP = 1,
        MaxHP,
        Attack,
        MoveSpeed,
        AttackSpeed,
        AttackRange,
        Armor,
        MagicDef,
        Hit,
        Dodge,
        Crit,
        CritDamage,
        Toughness,//韧性
        Parry,//格挡
        Storm,
        PhyAddition,
        MagAddition,
        ChangeModel,
        ChangeMonsterType,
        Dizziness,//昏迷
        Silence,
        ChangeSkillCd,
        Invincible,
        SkillEffect,
        CounterAttack,//反击
        Confusion,
        Temptation,//魅惑
        DamAddition,
        Banish,
        Poison,
        SELF_REBORN
    }
