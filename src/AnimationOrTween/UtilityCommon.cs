/*
 * Declares shared types for a Unity game as global enums and delegate signatures, plus tween enums
 * in the AnimationOrTween namespace and a state-change handler in statemap. The delegates give
 * callers fixed callback shapes, such as byte or string server replies and texture loads. The
 * enums turn numeric codes into named values.
 */
using System;
using UnityEngine;

public delegate void OnProgressBarFinish();

public enum OperationStatusType
{
    None,
    Hot,
    ChaoZhi,
    XianShi
}

public struct OriginData
{
    public int iconId;
    public string goTo;
    public string originA;
    public string goToArgument;
}

public enum PortalType
{
    Invisible,
    Jump,
    Fly
}

/// <summary>
/// DISABLE is 0, so casting an int 0 or reading this enum's default gives DISABLE.
/// </summary>
public enum PushMessageStatus
{
    ENABLE = 1,
    DISABLE = 0
}



public enum QianTongAniType
{
    DaiJi01,
    YaoDong01,
}
/// <summary>
/// No member is 0, so default(RecruitPreviewType) is an unnamed value.
/// </summary>
public enum RecruitPreviewType
{
    LowType = 1,
    HighType = 2
}
public delegate void RequestServerByteCallBack(byte[] resBytes);
public delegate void RequestServerCallBack(string resStr);
public enum SceneInteractiveTriggerConditions
{
    OnHaveAI = 1,
    OnHavePlayer = 2,
    OnHaveAIOrPlayer = 3,
    OnHaveAIAndPlayer = 4,
    OnHaveAICastMagic = 5,
    OnHavePlayerCastMagic = 6,
    OnHaveAIOrPlayerCastMagic = 7,
    OnHaveAIAndPlayerCastMagic = 8,
    OnHaveAIDead = 9,
    OnHavePlayerDead = 10,
    OnHaveAIOrPlayerDead = 11,
    OnHaveAIAndPlayerDead = 12,
    OnPlayerCastSelfSkill = 13
}

/// <summary>
/// Only UNREACH is set explicitly, so SHARE, REWARD and GAIN are 1, 2 and 3.
/// </summary>
public enum ShareStatu
{
    UNREACH = 0,
    SHARE,
    REWARD,
    GAIN
}
/// <summary>
/// Numbering starts at 1, so a zero-initialised field matches none of these limits.
/// </summary>
public enum ShopLimitType
{
    NoLimit = 1,        
 	ForeverLimit = 2,    
	DayLimit = 3,       
	WeekLimit = 4      
}
/// <summary>
/// NOSHOW is 0 and so is the default; SHOW must be set as 1.
/// </summary>
public enum ShowBattleNumberType
{
    SHOW=1,
    NOSHOW=0,
}
public enum SkillAddEffectPoint
{
    TargetHpPercent = 1,
    TargetBuff = 2,
    MyHpPercent = 3,
    MyBuff = 4
}
public enum SkillRangeType
{
    Circle = 1,
    Sector = 2,
    Rectangle = 3
}
public enum SkillRangeCenter
{
    mine = 1,
    worldPoint = 2,
    target = 3,
    enemyPath = 4
}
public enum SkillSpecialEffect
{
    None,
    Bounce,
    ChainLightning,
    MultiShot,
    Penetrate,
    ChainHeal,
    Follow,
    Ground,
    Screen,
    ScrAuto

}
public enum SkillEffectPoint
{
    Damage = 1,
    Cure = 2,
    Vampire = 3,
    Counterattack = 4,
    Summon = 5,
    GroundDamage = 6,
    Buff = 7,
    Aura = 8,
    ChangeId = 9,
    GroundCure = 10,
    Revive = 11,
    Taunt = 12,
    SummonShadow = 13,
    /// <summary>
    /// No member is 14, so casting 14 gives an unnamed value that Enum.IsDefined rejects.
    /// </summary>
    SummonShow = 15,
    MaxHpCure = 16
    
}
/// <summary>
/// Normal is 0 and is the default; None uses -1.
/// </summary>
public enum SkillType
{
    Normal = 0,
    Active = 1,
    Passive = 2,
    Buff = 3,
    None = -1
}
public enum SkillTargetType
{
    NoTarget = 0,
    EnemyAll = 1,
    EnemyHpMax = 2,
    EnemyHpMin = 3,
    FriendAll = 9,
    FriendHpMaxLose = 10,
    FriendHpMinLose = 11,
    Mine = 14,
    Target = 15
}
/// <summary>
/// OnPressSkill is declared out of order but keeps its explicit value 13. No member has the value
/// 4, so casting 4 matches nothing.
/// </summary>
public enum SkillTriggerConditions
{
    OnAttack = 1,
    BeDodge = 2,
    OnDodge = 3,
    OnPressSkill = 13,
    BeCrit = 5,
    BeParry = 6,
    OnParry = 7,
    BeHpPercent = 8,
    OnHppercent = 9,
    OnDie = 10,
    OnKill = 11,
    OnAttackCount = 12,
    Always = 14,
    BeAttack = 15,
    OnSomeOneHpNotEnough = 16,
    BeAttackCount = 17,
    BeSkillAttack = 18,
    OnHit = 19,
    OnCastSkill = 20,
    OnPathPercent = 21,
    BeforeSkill = 22
}

public delegate void StateChangeCallBack();

public enum StarAwardLevel
{
    Level1 = 1,
    Level2 = 2,
    Level3 = 3
}
/// <summary>
/// From WEB=1 the rest count up, so IPAD is 2 and AND_KINDLE is 6.
/// </summary>
public enum TerminalTypeEnum
{
    /// <summary>
    /// 网页
    /// </summary>
    WEB=1,
    /// <summary>
    /// iPad
    /// </summary>
    IPAD,
    /// <summary>
    /// iPhone
    /// </summary>
    IPHONE,
    /// <summary>
    /// Android
    /// </summary>
    ANDDROID,
    /// <summary>
    /// Android_GooglePlay渠道
    /// </summary>
    AND_GPLAY,
    /// <summary>
    /// GPLAY kindle
    /// </summary>
    AND_KINDLE
};

public delegate void TextureCallBack(Texture2D texturename, TextureData pTexturedata, GameObject go);
/// <summary>
/// Values run 0 to 3 in declaration order, and TowerNoHero is the default.
/// </summary>
public enum TowerState
{
    TowerNoHero = 0,
    TowerNoHeroSelect,
    TowerHero,
    TowerHeroSelect,
}
public delegate void VoidDelegate();
public delegate void Vector2Delegate(Vector2 v);

public delegate IJsonWrapper WrapperFactory();

public enum battleTipsType
{
    Damage = 1,
    Dodge = 2,
    Crit = 3,
    Block = 4,
    Cure = 5,
    CommonTimes = 6,
    Grave = 7,
    Skill = 8,
    Res = 9,
    Score = 10,
    CastInterrupt = 11,
}

/// <summary>
/// Without an access modifier this struct is internal to its assembly.
/// </summary>
struct PropertyMetadata
{
    public System.Reflection.MemberInfo Info;
    public bool IsField;
    public System.Type Type;
}
namespace AnimationOrTween
{
    /// <summary>
    /// Reverse and Forward are -1 and 1, and Toggle is 0, so Toggle is the default.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// The disable values reuse Direction's signs: -1 for reverse, 1 for forward, and 0 for none.
    /// </summary>
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}

namespace statemap
{
    /// <summary>
    /// Follows the usual .NET (object sender, args) shape for event handlers.
    /// </summary>
    public delegate void StateChangeEventHandler(object sender, StateChangeEventArgs args);
}
