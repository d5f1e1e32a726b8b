public enum EmClubFunctionID
{
    /// <summary>
    /// Values are explicit, 1 to 11 with no gaps, and 0 names no function.
    /// </summary>
    Hall = 1,//大厅
    Treasure = 2,//金库
    Contribution = 3,//联盟贡献

    Instance = 4,//副本
    RedEnvelope = 5,//红包
    
    Fight = 6,//联盟大战
    NormalShop = 7,//商店
    PickBuyShop = 8,//精选
    AwardShop = 9,//奖励
    ShakeDice=10,
    ArmyBoss=11,
    
}
