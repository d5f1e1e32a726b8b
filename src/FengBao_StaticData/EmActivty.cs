namespace FengBao_StaticData
{
    /// <summary>
    ///  活动状态
    /// </summary>
    public enum ActivityRewardState
    {
        /// <summary>
        /// 未完成
        /// </summary>
        unFinish =0,
        /// <summary>
        /// 完成
        /// </summary>
        Finish,
        /// <summary>
        /// 领取奖励
        /// </summary>
        Gained,
    }

    /// <summary>
    /// 活动子类类型
    /// </summary>
    public enum ActivityType
    {
        /// <summary>
        /// 单笔充值
        /// </summary>
        SINGLE_CHARGE = 1,
        /// <summary>
        /// 每日充值
        /// </summary>
        DAILY_CHARGE = 2,
        /// <summary>
        /// 累计充值
        /// </summary>
        TOTAL_CHARGE = 3,
        /// <summary>
        /// 消费
        /// </summary>
        CONSUME_GOAL = 304,
        /// <summary>
        /// 等级
        /// </summary>
        LEVEL_GOAL = 5,
        /// <summary>
        /// 装备袍尔卡强化
        /// </summary>
        EQUIP_STRENG_GOAL = 6,
        /// <summary>
        /// 英雄升星
        /// </summary>
        HERO_TRAIT_GOAL = 7,
        /// <summary>
        /// 波
        /// </summary>
        WAVE_GOAL = 8,
        /// <summary>
        /// 爬塔层数
        /// </summary>
        CILMB_GOAL = 9,
        /// <summary>
        /// 战斗力
        /// </summary>
        FIGTH_POWER_GOAL = 10,
        /// <summary>
        /// 限时兑换
        /// </summary>
        LIMIT_TIME_EXCHANGE = 11,
        /// <summary>
        /// 半价兑换
        /// </summary>
        HALF_PRICE_EXCHANGE = 12,
        /// <summary>
        /// 装备分解获得物品数量
        /// </summary>
        EQUIP_SUCCINCT=313,
        /// <summary>
        /// 饰品洗练数量
        /// </summary>
        ORNAMENTS_REFINE=314,
        /// <summary>
        /// 竞技场排名
        /// </summary>
        ARENA_RANK=315,
        /// <summary>
        /// 饰品融合
        /// </summary>
        COMBINE_ORNAMENTS = 16,
        /// <summary>
        /// 神秘商店刷新
        /// </summary>
        SPECIAL_SHOP_REFRESH = 17,
        /// <summary>
        /// 招募次数
        /// </summary>
        RECRUIT_GOAL = 18,
        /// <summary>
        /// FT次数
        /// </summary>
        LOTTERY_GOAL = 19,
        /// <summary>
        /// 限时招募次数
        /// </summary>
        LIMIT_RECRUIT=320,
        /// <summary>
        /// 进军简单精英据点三倍奖励
        /// </summary>
        WAR_REWARD_DOUBLE = 21,
        /// <summary>
        /// 神灵抽卡次数
        /// </summary>
        GOD_GAMBLING = 50,
        /// <summary>
        /// 宠物升级
        /// </summary>
        PET_GOAL=326,
        /// <summary>
        /// 宠物包
        /// </summary>
        STAR_PACKET=360,
        /// <summary>
        /// 限定宠物包
        /// </summary>
        SEND_PACKET=361,
        ActivityType_TimeLimited = 22,
        ActivityType_LimitRecruitRank = 23,
        ActivityType_SilentEmissary = 24,
    }
    /// <summary>
    /// 活动模板类型
    /// </summary>
    public enum ActivtyTemplateType
    {
        /// <summary>
        /// 普通
        /// </summary>
        Common,
        /// <summary>
        /// 每日
        /// </summary>
        Daily,
        /// <summary>
        /// 兑换
        /// </summary>
        Exchange,
        /// <summary>
        /// 跳转
        /// </summary>
        Jump,
    }

    /// <summary>
    /// 活动奖励领取条件
    /// </summary>
    public enum ActivityConditionType
    {
        /// <summary>
        /// 充值的金额达到条件的值
        /// </summary>
        Charge = 1,
        /// <summary>
        /// 消耗了条件的值的魔晶
        /// </summary>
        Consume = 2,
        /// <summary>
        /// 角色达到了条件的等级
        /// </summary>
        Level = 3,
        /// <summary>
        /// 装备袍尔卡到达+几
        /// </summary>
        EquipStreng = 4,
        /// <summary>
        /// 英雄升星等级
        /// </summary>
        HeroUpStar = 5,
        /// <summary>
        /// 打关卡条件，classid类型的关卡，打到id号几波
        /// </summary>
        Wave = 6,
        /// <summary>
        /// 爬塔层数
        /// </summary>
        Climb = 7,
        /// <summary>
        ///  战斗力条件
        /// </summary>
        FightPower = 8,
    }
}
