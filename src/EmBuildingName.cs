/// <summary>
/// 主城建筑名称
/// </summary>
public enum EmBuildingName
{
	/// <summary>
	/// City buildings take 0 to 14 and club rooms take 100 to 107, so the two ranges never collide.
	/// </summary>
	None = 0,						      //没有类型
    CityInstanceEntrance = 1,		      // 副本入口
	CityArena=2,			              // 竞技场
	CityJuXianTai=3,			          // 聚贤台
	CityKunLunMirror=4,					  // 昆仑镜
	CityLunHuiFurnase=5,				  // 轮回炉
    CityGrabField = 6,					  // 藏宝阁
    CityShop = 7,						  // 铜钱商店
    CityMysteriousShop = 8,				  // 神秘商店
    CityInfiniteTower = 9,				  // 无限城 
    CityMailOffice = 10,				  // 发财要塞
    CityGuillotineForMonsters = 11,		  // 枭雄台
    CityLookForFairy = 12,				  // 仙娥楼
    CityClub = 13,                        // 联盟
    CityHarem = 14,                       // 大奥
    ClubHall=100,//联盟大厅
    ClubTreasury=101,//联盟金库
    ClubContribution=102,//联盟贡献
    ClubInstance=103,//联盟副本
    ClubRedEnvelope=104,//联盟红包
    ClubFight=105,//联盟竞技
    ClubNotice=106,//联盟公告
    ClubShakeDice=107,//摇骰子
}
