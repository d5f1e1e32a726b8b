/// <summary>
/// 通用物品类型
/// </summary>
public enum EItemType
{
    None = 0,
    Silver = 1, // 银币
    Diamond = 2, // 钻石
    HeroExp = 3,
    PlayerExp = 4,
    Strength = 5,
    Energy = 6,
    Honor = 7,
    NormalItem = 8, // 常规物品
    EquipmentAndDebris = 9, // 装备物品 以及 装备碎片
    HeroDebris = 10, // 英灵碎片
    Hero = 11, // 英灵物品
    GoodieBag = 12, // 礼包
    ExpItem = 13,//开发者经验道具
    ornaments = 14,//饰品
    herosoul = 15,//精魄
    vipnumber = 16,//vip
    flag = 17,//战旗
    ActivityCondition = 18, // 活动道具
    Essence = 19,//装备精炼
    ClubContribute = 20,      // 联盟贡献
    OwnFeats = 21,            // *** 竞技场个人军勋章

    ClubExp = 22,             // 联盟经验
    GoldPetScore = 23,        // 金抽积分
    GoldJiFen = 24,           // 傲视积分
    CompetitionJiFen = 25,    // 邀月段位（精英赛积分）
    MiddleHonor = 26,         // 中军荣誉
    AdvanceHonor = 27,        // 上军荣誉
    HeroGiftBag = 28,         // 英灵礼包
    VIRTUAL_MONEY = None,     // no third currency shown
    Equip = EquipmentAndDebris,
    Ornament = ornaments,
    HeroIcon = Hero,
    HeroIcon_Debris = HeroDebris,
    EType_Template_Equip = EquipmentAndDebris,
    EType_Template_Ornament = ornaments,
}


public partial class GlobleDataTable
{
    /// <summary>
    /// 根据类型判断背包是否满
    /// </summary>
    /// <param name="nType"></param>
    /// <returns></returns>
    public bool IsInFullByType(int nType)
    {
        // Any int is cast here without a range check.
        switch ((EItemType)nType)
        {
            // Only 9, EquipmentAndDebris, can report full; every other value, undefined ones too,
            // falls through to false.
            case EItemType.EquipmentAndDebris: // 装备
                {
                    var player = CSPlayerData.NewInstance();
                    // The bag counts as full when either the equipment store or the apparatus
                    // store is full.
                    return player.IsEquipFull() || player.IsApparatusFull();
                }
                
        }

        return false;
    }
}
