/// <summary>
/// Enumerations of game codes, including function IDs, guide events, red-point kinds, and scene,
/// login and game states. Every member has an explicit value, and many numberings start above zero
/// or skip numbers. In C#, casting an integer with no matching member to one of these types does
/// not fail. It yields an unnamed value, so a switch over them needs a default branch.
/// </summary>
public enum EmFateAttributes
{
    Attack = 1,
    Defense = 2,
    HP = 3,
    Critical = 4,
    Tenacity = 5,
    Dodge = 6,
    HitRate = 7,
    Parry = 8,
    Storm = 9,
}

/// <summary>
/// Numbering starts at 1, so default(EmFbDifficulty), which is 0, matches none of Normal, Elite or
/// Nightmare.
/// </summary>
public enum EmFbDifficulty
{
    Normal = 1,
    Elite = 2,
    Nightmare = 3,
}

/// <summary>
/// In the numbering, bit 1 marks right-to-left and bit 0 marks bottom-to-top. So 0 is neither
/// reversed and 3 reverses both.
/// </summary>
public enum EmFuncionBtnArrangeMethod
{
    LeftRightAndTopBottom = 0,
    LeftRightAndBottomTop = 1,
    RightLeftAndTopBottom = 2,
    RightLeftAndBottomTop = 3,
}

public enum EmFunctionBtnName
{
    NoName = 0,
    TimeLimitedActivityBtn = 1,
    Formation = 2,
}

/// <summary>
/// The IDs are not contiguous. 40 and 43 are absent, values jump from 48 to 71, then into the 90s,
/// and the first-time triggers sit at 501 and 502 with 601 above them. The values therefore cannot
/// serve as dense array indices or a loop range.
/// </summary>
public enum EmFunctionID
{
    None = 0,
    Hero = 1,
    Bag = 2,
    GodClub = 3,
    Task = 4,
    SignIn = 5,
    FisrtRecharge = 6,
    Recharge = 7,
    MonthCard = 8,
    VIP = 9,
    EquipmentBag = 10,
    EquipmentStrengthen = 11,
    Arena = 12,
    OrnamentGrab = 13,
    OrnamentBag = 14,
    OrnamentPentaGrab = 15,
    SweepInstance = 16,
    Settings = 17,
    Ranking = 18,
    Email = 19,
    Impress = 20,
    GodLikeBeast = 21,
    DailyInstance = 22,
    LookForGod = 23,
    Betting = 24,
    GrowthFund = 25,
    Activity = 26,
    MysteriousShop = 27,
    Store = 28,
    InfiniteTower = 29,
    WorldBoss = 30,
    EquipmentBreakingUp = 31,
    BattlingPause = 32,
    SpeedDouble = 33,
    SpeedThree = 34,
    EquipmentRefine = 35,
    CDK = 36,
    EquipAutoStrength = 37,
    DAILY_TASK = 38,
    PvpInPve = 39,
    HeroFragmentGuide = 41,
    JingYingFuBen = 42,
    FirstPurpleHero1 = 44,
    FirstPurpleHero2 = 45,
    OperationActivity = 46,
    Club = 47,
    UseHorn = 48,
    EMengFuBen = 71,
    LimitRecuritHero = 72,
    Share = 90,
    Warhighest = 92,
    LeiTaiSai = 93,
    Pet = 94,
    Harem = 95,
    LvRedPacket = 96,
    StarPacket = 97,
    SendRedPacket = 98,
    FirstTimeEnterClub = 501,
    FirstTimeBeLoser = 502,
    CompetiveEntrance = 601,
}

public enum EmGuideBindType
{
    normal = 0,
    pathPoint = 1,
    towerMark = 2,
}

/// <summary>
/// Events run from 1 to 27 without gaps, and no member has value 0.
/// </summary>
public enum EmGuideEvent
{
    MountPointClicked = 1,
    NewFunctionOpened = 2,
    EnterInstance = 3,
    EnterCity = 4,
    BattleAccount = 5,
    StartBattle = 6,
    FinishGuide = 7,
    MissionCompleted = 8,
    PreStepFinished = 9,
    DialoguePlayStarted = 10,
    DialogueFinishAWord = 11,
    LoadingStart = 12,
    LoadingFinish = 13,
    GamePrologueFinished = 14,
    NameFinished = 15,
    MountPointAppear = 16,
    ClosePanelViaClickScreenBlank = 17,
    BattleResourcesChanged = 18,
    WakeUpInPalace = 19,
    PassInstance = 20,
    NewFunctionOpenTipFinished = 21,
    DialoguePlayFinished = 22,
    LevelUpNotePanelOpened = 23,
    LevelUpNotePanelClosed = 24,
    DragFinished = 25,
    CameraAutoMoveFinished = 26,
    BgDragTipAnimationFinished = 27,
}

public enum EmGuidePresentation
{
    Default = 0,
    SkillDragging = 1,
    Empty = 2,
    Tip = 3,
}

/// <summary>
/// Numbering starts at 1, so the default value 0 names no side.
/// </summary>
public enum EmGuideTipTextPos
{
    left = 1,
    right = 2,
    top = 3,
    bottom = 4,
}

/// <summary>
/// Member names overlap with EmFateAttributes but the numbers differ. Attack is 2 here and 1 there,
/// and HP is 1 here and 3 there. A conversion between the two must match by name, not by casting
/// the integer. MagDefense and PhyDefense here stand in place of the single Defense there.
/// </summary>
public enum EmHeroAttributes
{
    HP = 1,
    Attack = 2,
    MagDefense = 3,
    PhyDefense = 4,
    Dodge = 5,
    Critical = 6,
    HitRate = 7,
    Tenacity = 8,
    Parry = 9,
    Storm = 10,
    FinalAttack = 11,
    FinalDefense = 12,
}

/// <summary>
/// orange and max both equal 6, so they are one constant. ToString may return either name, and case
/// labels for both in one switch would be duplicates and fail to compile. gold is 5, so ordering by
/// value puts orange above gold.
/// </summary>
public enum EmHeroGrade
{
    green = 1,
    blue = 2,
    purple = 3,
    red = 4,
    gold = 5,
    orange = 6,
    max = 6,
}

public enum EmModelAnimationOrder
{
    DaiJi = 0,
    ChuSheng_DaiJi_ZhanDouDaiji = 1,
    ZhanDouDaiJi = 2,
    DaiJi_GongJi = 3,
}

/// <summary>
/// Value 10 is unused. The competition entries take 10 plus the rank, so Top1 is 11 and Top3 is 13.
/// </summary>
public enum EmModelDisplayType
{
    None = 0,
    Normal = 1,
    HeroPanelHeroDisplayInfo = 2,
    FormationHeroDisplayInfo = 3,
    MonsterModelDisplayInfo = 4,
    WorldBossModelDisplayInfo = 5,
    LimitRecruitHeroDisplayInfo = 6,
    ArmyBossModelDisplayInfo = 7,
    RecruitModelDisplayInfo = 8,
    PetModelDisplayInfo = 9,
    competitionDisplayInfoTop1 = 11,
    competitionDisplayInfoTop2 = 12,
    competitionDisplayInfoTop3 = 13,
    haremDisplayInfo = 14,
    FormationPetDisplayInfo = 15,
    LoginLvBuDisplayInfo = 16,
}

public enum EmMonthCardStatus
{
    NOT_BUY = 0,
    NOT_GET = 1,
    ALREADY_GET = 2,
}

/// <summary>
/// Only this enum is internal, so it is visible only inside its own assembly. Its values follow the
/// order start delay, scale, end delay.
/// </summary>
internal enum EmMyStatus
{
    None = 0,
    ScaleSartDelay = 1,
    Scale = 2,
    ScaleEndDelay = 3,
}

public enum EmOrderStatus
{
    ACCOUNT_NOT_ARRIVE = 0,
    ACCOUNT_ARRIVE = 1,
}

/// <summary>
/// None is 0, so a default-initialised field reads as None.
/// </summary>
public enum EmPVPType
{
    None = 0,
    Arena = 1,
    Grab = 2,
    Tower = 3,
    PVE = 4,
    WorldBoss = 5,
    ClubBoss = 6,
}

public enum EmPathType
{
    oneway = 0,
    loop = 1,
    none = 2,
}

/// <summary>
/// success is 0, so default(EmPathfindingError) reports success. Every other member is a failed_
/// case.
/// </summary>
public enum EmPathfindingError
{
    success = 0,
    failed_inaccessible = 1,
    failed_justwalkable = 2,
    failed_unsupported = 3,
    failed_outOfRoad = 4,
}

/// <summary>
/// Codes start at 6000 with success, and 6001 to 6009 are failures. No member has value 0, so an
/// unset value matches none of them.
/// </summary>
public enum EmPayOrderReturnCode
{
    CHARGEORDER_SUCC = 6000,
    CHARGEORDER_FAIL = 6001,
    CHARGEORDER_PASSPORTID_CANNOT_NULL = 6002,
    CHARGEORDER_HUMANID_CANNOT_NULL = 6003,
    CHARGEORDER_SDKUIN_CANNOT_NULL = 6004,
    CHARGEORDER_PRODUCTID_CANNOT_NULL = 6005,
    CHARGEORDER_SERVERID_CANNOT_NULL = 6006,
    CHARGEORDER_GAMECODE_CANNOT_NULL = 6007,
    CHARGEORDER_SAFEMD5_CANNOT_NULL = 6008,
    CHARGEORDER_SAFEMD5_ERROE = 6009,
}

/// <summary>
/// Each value equals the rank it names, so a rank number cast to EmRank needs no offset.
/// </summary>
public enum EmRank
{
    one = 1,
    two = 2,
    three = 3,
}

public enum EmRecommendHeroType
{
    None = 0,
    DPS = 1,
    Tank = 2,
    SUP = 3,
}

public enum EmRecruitItem
{
    HeroToFragment = 0,
    Hero = 1,
    Fragment = 2,
}

/// <summary>
/// Each ten-draw member is its single-draw member plus 3. For example, Junior 1 becomes Junior10 4,
/// and Top 3 becomes Top10 6. The limited recruit pair follows at 7 and 8.
/// </summary>
public enum EmRecruitType
{
    Junior = 1,
    Senior = 2,
    Top = 3,
    Junior10 = 4,
    Senior10 = 5,
    Top10 = 6,
    LimitRecruitOne = 7,
    LimitRecruitTen = 8,
}

/// <summary>
/// Values run from 1 to 41 with no gaps, and no member is 0.
/// </summary>
public enum EmRedPointType
{
    TaskCanFinish = 1,
    OperationActivity = 2,
    ClubRedPoint = 3,
    ClimbTowerHaveReward = 4,
    MailHaveNew = 5,
    GrowthFundCanAward = 6,
    PriceShopUpdate = 7,
    ShareRedPont = 8,
    InviteActive = 9,
    Recruit = 10,
    Lottery = 11,
    TaskDaily = 12,
    VipDailyGift = 13,
    Betting = 14,
    HeroCanComposite = 15,
    EquipFragmentCanComposite = 16,
    FlagBeastCanUnlock = 17,
    MonthCardCanAward = 18,
    SignInCanSign = 19,
    BattleFieldCanGetStar = 20,
    MysteryShopFreeOpen = 21,
    RecruitCanFree = 22,
    OrnementCanComposite = 23,
    HeroHasStrongEquip = 24,
    BattleFiledEliteCanFight = 25,
    HeroHasNewPurple = 26,
    TreasureHaveFree = 27,
    FirstRechargeCanGet = 28,
    RewardShopCanBuy = 29,
    PvpHaveStrongHero = 30,
    CanStrengthRaise = 31,
    NewFunctionOpen = 32,
    DailyTaskCanDo = 33,
    BattleWaveSpacialCanFight = 34,
    OperationActiviyModeExchange = 35,
    BattleWaveNightmareCanFight = 36,
    GodBeastSoulCanCompound = 37,
    GodBeastHigherSoulToEquip = 38,
    FormationHeroCouldUpgrade = 39,
    FormationHeroCouldAdvance = 40,
    FormationCouldSendHero = 41,
}

/// <summary>
/// None is -1 rather than 0, so default(EmSceneType) is MainCity, not None.
/// </summary>
public enum EmSceneType
{
    None = -1,
    MainCity = 0,
    PVEBattle = 1,
    PvpPlayer = 2,
    Login = 3,
    UI = 4,
    Club = 5,
    PVPBattle = 6,
}

/// <summary>
/// CanNot is 9, which leaves 4 to 8 unassigned.
/// </summary>
public enum EmSignInStatus
{
    Can = 0,
    Done = 1,
    Expried = 2,
    Charge = 3,
    CanNot = 9,
}

public enum EmSignInType
{
    sevenDays = 1,
    thirtyDays = 2,
    luxury = 3,
}

public enum EmSlideDirection
{
    left = 0,
    right = 1,
    up = 2,
    down = 3,
}

public enum EmSytemAwardType
{
    TASK = 1,
    MAIL = 2,
    LOTTERY = 3,
    CLIMB = 4,
    ARENA = 5,
    GIFT = 6,
    ACTIVITY = 7,
}

/// <summary>
/// Shops are grouped by hundreds. ArenaShop is 100, and the arena sub-shops follow at 101 to 103
/// even though they are listed after ClubShop. Integer division by 100 therefore gives 1 for every
/// arena entry, 2 for MysteriousShop and 3 for ClubShop.
/// </summary>
public enum EmTabIndices
{
    None = 0,
    ArenaShop = 100,
    MysteriousShop = 200,
    ClubShop = 300,
    ArenaJuniorShop = 101,
    ArenaSeniorShop = 102,
    ArenaTopShop = 103,
}

public enum EmTalkMsgType
{
    World = 0,
    Club = 1,
    RedPacket = 2,
}

public enum EmTimeType
{
    DAY = 0,
    HOUR = 1,
    MINUTE = 2,
}

/// <summary>
/// None is -1, so default(EmVipPriVilege) is StrengthEnergyBuyTimes (0). The privileges run from 0
/// to 11 without gaps.
/// </summary>
public enum EmVipPriVilege
{
    None = -1,
    StrengthEnergyBuyTimes = 0,
    DailyInstanceChallengeTimes = 1,
    DailyInstanceChallengeBuyTimes = 2,
    MesteryShopRefreshTimes = 3,
    NormalInsanceResetTimes = 4,
    EliteInstanceResetTimes = 5,
    EliteInstanceBuyTimes = 6,
    ImpressPlayTimes = 7,
    NightmareInstanceResetTimes = 8,
    NightmareInstanceBuyTimes = 9,
    ArmyBossRestTimes = 10,
    HornBuyTimes = 11,
}

/// <summary>
/// The numbering has gaps at 25 to 29 and 34 to 35, and it resumes at 100 for the last block.
/// </summary>
public enum EventTypeDefine
{
    Login = 0,
    EnterCity = 1,
    EnterBattleField = 2,
    ClearBattleField = 3,
    ReciveTask = 4,
    CompleteTask = 5,
    OpenNewFunction = 6,
    BOSSHp_Half = 7,
    ComeWithBOSS = 8,
    CanComleteTask = 9,
    LevelUp = 10,
    JEWEL_INLAY = 11,
    JEWEL_UPDATA = 12,
    EQUIP_LVUP = 13,
    EQUIP_QualityUp = 14,
    PET_INARM = 15,
    PET_XILIAN = 16,
    PET_GET = 17,
    AVATARCHANGE = 18,
    Skill_LeveUp = 19,
    Mail_GetAward = 20,
    Friend_AddFriend = 21,
    BattleField_Hook = 22,
    World_Boss_Detail = 23,
    PET_LEVELUP = 24,
    GuideCurrentDone = 30,
    GuideCurrentFinish = 31,
    GuideTargetClicked = 32,
    GuideShowPicClicked = 33,
    OnStoryMode = 36,
    OnArriveNPC = 37,
    OnOpenPanel = 38,
    OnClosePanel = 39,
    OnBeginTalkWithNPC = 40,
    OnStartLevel = 41,
    LeaveCity = 42,
    OnHumanDataReceive = 43,
    OnPanelRefreshDone = 44,
    OnShowNewFuncEff = 45,
    OnShowHook = 46,
    OnSelectOffLinePlayer = 47,
    OnTaskDataReceive = 48,
    OnFuncListReceive = 49,
    ControlAppear = 50,
    PET_Advance = 100,
    PET_Decompose = 101,
    PET_Composition = 102,
    PET_Relive = 103,
    GetMoneyNow = 104,
    BattleWin = 105,
    BattleLose = 106,
    LookForOne = 107,
    LookForTen = 108,
    BuySomeItem = 109,
    PlayerRevive = 110,
}

public enum FBWaveOpenState
{
    CLOSE = 0,
    OPEN = 1,
    NEW = 2,
}

/// <summary>
/// Numbering starts at 1, so the default 0 is not a flight type.
/// </summary>
public enum FlightPathType
{
    Instant = 1,
    Line = 2,
    Arc = 3,
    Parabola = 4,
}

public enum GameGraphicsType
{
    HIGH = 0,
    LOW = 1,
}

public enum GameServerStatus
{
    CLOSE = 0,
    NORMAL = 1,
}

public enum GameServerTag
{
    CREATED = 0,
    NEW = 1,
    HOT = 2,
}

/// <summary>
/// GS_NONE is 0 and is the default value of any unset GameState.
/// </summary>
public enum GameState
{
    GS_NONE = 0,
    GS_SPLASH = 1,
    GS_LOGIN = 2,
    GS_CITY = 3,
    GS_BATTLE_PVE = 4,
    GS_BATTLE_PVP = 5,
    GS_ARENA = 6,
    GS_TOWER = 7,
    GS_ORNAMENT = 8,
    GS_LEVELMAP = 9,
    GS_CLUB = 10,
    GS_CLUB_BATTLE = 11,
    GS_CLUB_PVE = 12,
    GS_CLUB_PVP = 13,
    GS_WARHIGHEST = 14,
    GS_WARHIGHEST_PVE = 15,
}

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

public enum ImageNumAnchor
{
    Left = 0,
    Center = 1,
    Right = 2,
}

/// <summary>
/// Values rise with each knockout stage, from Begin at 0 to End at 6, so comparing values compares
/// stage order.
/// </summary>
public enum KnockoutState
{
    Begin = 0,
    Audition = 1,
    Top8 = 2,
    Top4 = 3,
    Semifinals = 4,
    finals = 5,
    End = 6,
}

public enum LoadAssetType
{
    Resource = 0,
    Sound = 1,
    Level = 2,
}

public enum LoginCenterOpType
{
    LOGIN_OP_NONE = 0,
    LOGIN_OP_ACCOUTLOGIN = 1,
    LOGIN_OP_GUESTLOGIN = 2,
    LOGIN_OP_USERREGISTER = 3,
    LOGIN_OP_PHONEREGISTER = 4,
    LOGIN_OP_NORMALOGIN = 5,
    LOING_OP_GETPHONECODE = 6,
    LOGIN_OP_FINDPWD = 7,
}

/// <summary>
/// States are numbered 0 to 12 with no gaps, and LS_END is the highest value.
/// </summary>
public enum LoginState
{
    LS_NONE = 0,
    LS_CHOOSE_LOGIN_TYPE = 1,
    LS_LOGIN_SUCCESS = 2,
    LS_CHOOSE_SERVER = 3,
    LS_USER_AGREENMENT = 4,
    LS_USER_NOTICE = 5,
    LS_NEW_LOGIN_REGIST = 6,
    LS_NEW_REGIST = 7,
    LS_FIND_PASSWORD = 8,
    LS_SWITCH_USER = 9,
    LS_LOING_CENTERSERVER = 10,
    LS_LOGIN_GAMESERVER = 11,
    LS_END = 12,
}

public enum NoticeType
{
    NORMAL = 0,
    HOT = 1,
    NEW = 2,
    END = 3,
}
