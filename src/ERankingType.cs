using System;
/// <summary>
/// Ranking Type
/// </summary>
public enum ERankingType
{
    None = 0,
    TowerRanking = 6,       //爬塔榜
    WorldBossRanking = 7,   //世界BOSS榜
    TowerStarRanking = 11,   //爬塔星星榜
    CompetitionRanking = 15,    //竞技场
    ArmyBossRanking = 16,       //联盟BOSS
    /// <summary>
    /// ClubRanking is 99 while its neighbours are 12 to 31. Source order does not change the
    /// values, and 1 to 5 and 8 to 10 name nothing.
    /// </summary>
    ClubRanking = 99,       //联盟榜                   
    /// <summary>
    /// The values 12 to 14 coincide with EmArenaLv Junior, Senior and Top.
    /// </summary>
    PvpLowRanking = 12,   //初级竞技场 排行榜
    PvpMiddleRanking = 13, //中级竞技场 排行榜
    PvpAdvanceRanking = 14, //高级竞技场 排行榜


    PveStarsLowRanking = 17, //加载爬塔 星星榜 初级
    PveStarsMiddleRanking = 18, //加载爬塔 星星榜 中级
    PveStarsAdvanceRanking = 19, //加载爬塔 星星榜 高级


    FightPowerLowRanking = 20,//加载初级战斗力排行榜
    FightPowerMiddleRanking = 21,//加载中级战斗力排行榜
    FightPowerAdvanceRanking = 22,//加载高级战斗力排行榜


    HeroFightLowRanking = 23,//获取英雄初级战力榜前100名单
    HeroFightMiddleRanking = 24,//获取英雄中级战力榜前100名单
    HeroFightAdvanceRanking = 25,//获取英雄高级战力榜前100名单

    EquipLowRanking = 26,//获取装备初级战力榜前100名单
    EquipMiddleRanking = 27,//获取装备中级战力榜前100名单
    EquipAdvanceRanking = 28,//获取装备高级战力榜前100名单

    OrnamentLowRanking = 29,//加载初级饰品战斗力排行榜
    OrnamentMiddleRanking = 30,//加载中级饰品战斗力排行榜
    OrnamentAdvanceRanking = 31,//高级装备战斗力排行榜

}
