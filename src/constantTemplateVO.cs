/// <summary>
/// Serializable flat record of game-wide values, with one field per named setting and no methods,
/// so readers take values straight from the fields. Every field is an int except worldBossOpenTime,
/// and any int left unset stays 0. Fields sit in loose named runs rather than nested types.
/// Numbered sets such as two to six, the star-numbered fields and the pretermission slots are
/// separate fields, so adding a slot means adding a field.
/// </summary>
[System.Serializable]
public class constantTemplateVO
{
	public int id;
	public int time;
	public int angle;
	public int frameRate;
	public int chance;
	public int critChance;
	public int dodge;
	public int parryChance;
	public int blockValue;
	public int parabola;
	public int ejection;
	public int lightningChain;
	public int rangeAtkNumHeight;
	public int angularVelocity;
	/// <summary>
	/// loseLvCoe and loseAdjCoe are ints, so they cannot hold a fractional coefficient directly.
	/// </summary>
	public int loseLvCoe;
	public int loseAdjCoe;
	public int attackAnger;
	public int hitAnger;
	/// <summary>
	/// two through six are five separate int fields named by number word, not an array.
	/// </summary>
	public int two;
	public int three;
	public int four;
	public int five;
	public int six;
	public int heroEnd;
	public int playerEnd;
	public int heroBreach;
	public int refiningLimit;
	public int upperLimit;
	public int mianzhan1;
	public int mianzhan2;
	public int energyConsumption;
	public int promotion;
	public int dailyInstanceConsume;
	public int resolve;
	public int bagCap;
	public int lowExp;
	public int highExp;
	public int worldBoss;
	public int rankingList;
	public int vip;
	public int eliteBattle;
	public int pvpSp;
	public int mammon;
	public int firstRecharge;
	public int greenHeroGrowUp;
	public int blueHeroGrowUp;
	public int strengthInterval;
	public int mpMax;
	/// <summary>
	/// Six pretermission fields start here; pretermissionArtifact, a seventh, is declared much
	/// further down among the artifact fields.
	/// </summary>
	public int pretermissionWeapon;
	public int pretermissionHeadpiece;
	public int pretermissionCuirass;
	public int pretermissionShoes;
	public int pretermissionTrump;
	public int pretermissionphylactery;
	public int unbreak;
	public int unbreakDam;
	public int lvupbanlevel;
	public int hornbanlevel;
	public int physicalRecoverTime;
	public int energyRecoverTime;
	public int ornamentsprojectlimit;
	public int initroleicon;
	public int grapMaxLevel;
	public int goalHero;
	public int goalHeroDialogue;
	/// <summary>
	/// worldBossOpenTime is the one string field in this class, so unlike its neighbours it cannot
	/// be used directly in integer arithmetic.
	/// </summary>
	public string worldBossOpenTime;
	public int commonTime;
	public int goalHeroLevel;
	public int highHurple;
	public int mammonNum;
	/// <summary>
	/// growthFundBase sits beside a Min and a Max field; nothing in this class keeps Min at or
	/// below Max.
	/// </summary>
	public int growthFundBase;
	public int growthFundMin;
	public int growthFundMax;
	public int worldBossBattleCount;
	public int worldBossKillgift;
	public int greenHeroID;
	public int blueHeroID;
	public int purpleHeroID1;
	public int purpleHeroID2;
	public int onSaleShopTime;
	public int arenaBaseSpace;
	public int arenaWaveSpace;
	public int worldoutid;
	public int worldoutmax;
	public int worldoutdatacount;
	public int arenaRank;
	public int bluerefiningLimit;
	public int useHornCount;
	public int ornamentobtain;
	/// <summary>
	/// Eight ratio fields follow: arena and ornament, each with win and lose variants for exp and
	/// gold.
	/// </summary>
	public int arenawinexpratio;
	public int arenawingoldratio;
	public int arenaloseexpratio;
	public int arenalosegoldratio;
	public int ornamentwinexpratio;
	public int ornamentwingoldratio;
	public int ornamentloseexpratio;
	public int ornamentlosegoldratio;
	public int hornintervaltime;
	public int hornrequesttime;
	public int hornloginrequesttime;
	public int notificationavoidbegintime;
	public int notificationavoidendtime;
	public int hornpanelintervaltime;
	public int sendmsgtimeGap;
	public int emailcount;
	public int hardBattle;
	public int limitpubpoint;
	/// <summary>
	/// hardBattleAidNumStar1 to 3, like eliteBattleTimeStar1 to 3 further down, are three separate
	/// fields numbered by star.
	/// </summary>
	public int hardBattleAidNumStar1;
	public int hardBattleAidNumStar2;
	public int hardBattleAidNumStar3;
	public int towerSpeedThreeVIP;
	public int towerSpeedThreeLevel;
	public int limitpubhero;
	public int bindAccountRoleLev;
	public int worldbossbufftime;
	public int ornamentExp3;
	public int ornamentExp4;
	public int mailpvpnum;
	public int seven;
	public int mysticalLayer;
	public int impress5;
	public int invitegift;
	/// <summary>
	/// The correct fields below run through atk, both defenses, hp, crit, tenacity, hit, dodge,
	/// damage, block and storm, and include two fightpowercorrect fields.
	/// </summary>
	public int atkcorrect;
	public int pdefcorrect;
	public int mdefcorrect;
	public int hpdefcorrect;
	public int critcorrect;
	public int tenacitycorrect;
	public int hitcorrect;
	public int dodgecorrect;
	public int damcorrect;
	public int undamcorrect;
	public int damupcorrect;
	public int damdowncorrect;
	public int fightpowercorrect;
	public int blockcorrect;
	public int stormcorrect;
	public int fightpowercorrect2;
	public int godherotime;
	public int godherogametime;
	public int godherochangetime;
	public int godheroicon;
	public int energyCode;
	public int eliteBattleTimeStar1;
	public int eliteBattleTimeStar2;
	public int eliteBattleTimeStar3;
	public int cluboutmax;
	public int cluboutdatacount;
	public int warhighest_type2_score;
	public int warhighest_type3_score;
	public int clubHornCount;
	public int hornLengthMax;
	/// <summary>
	/// diceHavetodonemin and max, like mustbevaluemin and max and chargefeeLow and chargefeeTop,
	/// are bounds pairs whose order this class does not enforce.
	/// </summary>
	public int diceHavetodonemin;
	public int diceHavetodonemax;
	public int maxChapterNum;
	public int growupAdvanceLimit;
	public int nextWaveReward;
	public int successiveKill;
	public int bagPage;
	public int newGuidehero;
	public int purpleHeroGrowUp;
	public int redHeroGrowUp;
	public int arenaCD;
	public int arenaSweepNum;
	/// <summary>
	/// The artifact fields hold an enhance item id and cost, a succinct item id, three return
	/// values, artifactback and a prompt value.
	/// </summary>
	public int artifactenhanceitemid;
	public int artifactenhanceitemcost;
	public int artifactsuccinctitemid;
	public int artifactenhancereturn;
	public int artifactsuccinctreturn;
	public int artifactfastenhancereturn;
	public int artifactback;
	public int pretermissionArtifact;
	public int artifactsuccinctprompt;
	public int openDays;
	public int refreshTime;
	public int armyBOSS;
	public int armyBOSSNum;
	public int interruptCast;
	public int failstrengthnum;
	public int settlementTime1;
	public int settlementTime2;
	public int chargefeetime;
	public int freetalknum;
	public int chargefeeintervaltime;
	public int mustbevaluemin;
	public int mustbevaluemax;
	public int luckynum;
	public int worshipReward;
	public int petEssence;
	public int petEssenceID;
	public int treasureHuntCountdown;
	public int messageMaxNum;
	public int powerRankTime;
	public int heroRankTime;
	public int chargefeeLow;
	public int chargefeeTop;
}
