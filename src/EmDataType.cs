/// <summary>
/// 全数据类型
/// </summary>
public enum EmDataType
{
    /// <summary>
    /// NONE is -1, so a zeroed or default field reads as MALL_ALL_CUSTOM rather than NONE.
    /// </summary>
    NONE = -1,
    /// <summary>
    /// Values are explicit and run 0 to 154 with no gap or repeat, so the next free number is 155.
    /// </summary>
    MALL_ALL_CUSTOM = 0, // 商城数据
    NEW_FUNCTION_OPEN = 1, //新功能开放
    EQUIP_REFINE_DATA = 2, // 装备精炼
    ORNAMENT_IN_SLOT = 3, //饰品栏 数据
    ORNAMENTCHIPS_INFO = 4, //饰品碎片 数据


    PLAYERINFO = 5, //玩家信息
    PLAYER_STRENGTH_ENERY = 6, //玩家精力 体力
    HERO_DATA_LIST = 7, // 英雄数据列表
    HERO_DEBRIS_DATA_LIST = 8, // 英雄碎片数据列表
    ITEM_IN_SLOT = 9, // 背包物品
    FRAGMENT_IN_SLOT = 10, // 背包碎片
    EQUIP_IN_SLOT = 11, // 背包装备
    BAG_COMPOSE_EQUIP = 12, // 背包可合成装备
    PLAYER_ALL_TASK = 13, // 玩家所有任务
    BATTLE_FIELD_LEVEL_INFO = 14, // 关卡信息


    POST_HERO_IN = 15, //上阵英雄

    RECRUIT_SHOW = 16, //视野 聚贤台
    RECRUIT_HERO = 17, //招聘英灵 和 碎片

    //英雄特训
    RECRUIT_SPECIALLY_HERO = 18, //英雄解封,英雄苏醒


    //购买。商城
    SHOP_SHOW_LIST = 19, //营商店显示
    SHOP_BUY = 20, //商城购买

    //成长基金
    GROWTHFUND_SHOW = 21, //显示
    GROWTHFUND_ACTIVE = 22, //激活
    GROWTHFUND_AWARD = 23, //领取


    //排行榜 
    RANKING_SHOW = 24, //排行榜显示
    RANKING_SELF = 25, //某玩家的
    RANKING_HERO = 26, //英雄最强榜
    RANKING_EQUIPMENT = 27, //装备最强榜
    RANKING_ORNAMNET = 28, //宝石最强榜

    //竞技场
    PVP_SHOW_ROLE_HERO = 29, //竞技场某玩家查看英魂榜
    ARENA_DATA = 30, //竞技场数据

    //邮件
    GET_MAIL_LIST = 31, //获取邮件
    UPDATE_MAIL_LIST = 32, //更新邮件列表
    CHECK_MAIL = 33, //读取邮件
    CHECK_ANNEX = 34, //领取邮件


    //每日副本
    DAILY_INSTANCE_CHALLEGE_TIME = 35, //每日副挑战次数
    DAILY_INSTANCE_CHALLEGE = 36, //每日副挑战
    DAILY_INSTANCE_CHALLEGE_END = 37, //每日副挑战结算
    DAILY_INSTANCE_HERO_IN = 38, //每日副本上阵各种英灵
    DAILY_INSTANCE_SHOW_HERO = 39, //每日副本查看某个玩家英灵
    DAILY_INSTANCE_IS_PASSED_PVP = 40, //每日副本是否通关pvp模式


    //宝藏
    TREASURE_INFO = 41, //宝藏信息

    //爬塔最强榜
    CLIMB_RANK_SHOW = 42, //爬塔最强榜

    //神秘商店
    MYSTERY_SHOP_SHOW = 43, //神秘商店显示
    /// <summary>
    /// MYSTERY_SHOP_SHOW is 43 and MYSTERY_SHOP_LIST is 44; they are separate values even though
    /// they share a comment.
    /// </summary>
    MYSTERY_SHOP_LIST = 44, //神秘商店显示
    MYSTERY_SHOP_BUY = 45, //神秘商店购买

    //世界BOSS
    WORLDBOSS_INFO = 46, //世界BOSS

    //平价购
    PRICE_SHOP_SHOW = 47, //平价购显示
    PRICE_SHOP_BUY = 48, //平价购显示


    //回收 分解 重生
    RETRIEVE_REBRON = 49, //重生
    RETRIEVE_SPLIT = 50, //分解
    RETRIEVE_SHOW_REBRON = 51, //重生
    RETRIEVE_SHOW_SPLIT = 52, //分解


    //战旗
    FLAG_OPEN_PET = 53, //战旗开启灵兽
    FLAG_SELECT_PET = 54, //战旗选择灵兽
    FLAG_INSTALL_FLAG = 55, //安装战旗
    FLAG_GET_PATLIST = 56, //选择灵兽
    FLAG_INSTALL_FLAGLIST = 57, //替换战旗
    FLAG_GET_FLAGLIST = 58, //开启战旗栏位后获取战旗列表
    FLAG_UPDATE_FLAGLIST = 59, //战旗刷新界面
    FLAG_COMPOSE_FLAG = 60, //战旗碎片合成

    
    FIRST_RECHARGE_DATA = 61,           //初次充值的标志
    FIRST_RECHARGE_DOUBLE_DATA = 62,    //初次充值2倍的标志

    MONTH_CARD_DATA = 63,               //月卡

    //每日任务
    DailyTaskList = 64,
    DailyTaskUpdate = 65,
    DailyTaskIntegral = 66,
    DailyTaskReward = 67,
    DailyTaskIntegrationReward = 68,

    /// <summary>
    /// STRENGTH_RAISE_FEEDBACK, at 69, sits between the daily task group and the operation activity
    /// group.
    /// </summary>
    STRENGTH_RAISE_FEEDBACK = 69,//体力提升反馈
        
    //运营活动
    OperationActivityShowList = 70,             //获得运营活动列表
    OperationActivityShowItemDetail = 71,       //查看活动条目详情
    OperationActivityReward = 72,               //领取活动奖励

    //限时招募
    LimitRecruitShowDetail = 73,                //进入活动详情
    LimitRecruitUpdateRank = 74,                //更新排行榜
    LimitRecruitGetScore = 75,                  //领取积分目标

    //联盟相关
    CLUB_LIST = 76,                 //搜索联盟列表
    CLUB_PUBLIC_INFO = 77,          //联盟公开信息
    CLUB_PERSONAL_INFO = 78,        //个人公开信息
    CLUB_NOTICE_INFO = 79,          //联盟公告
    CLUB_LOG_INFO = 80,             //联盟记录
    CLUB_CONTRIBUTION_STATE = 81,   //联盟贡献状态查询
    CLUB_SCORE_REWARD=82,  //联盟积分目标
    CLUB_CONTRIBUTION=83,//成员贡献信息
    CLUB_RECEIVE_LIMIT_SHOP=84,//领取枚举
    CLUB_UPDATE_LIMIT_SHOP=85,//更新枚举
    CLUB_BUY_LIMIT_SHOP = 86,//限时购买
    CLUB_SHOW_RANK=87,//联盟成员排行榜
    
    //联盟Boss相关
    ARMY_BOSS_INFOLIST=88,      //联盟boss，boss列表
    ARMY_BOSS_HURTRANKLIST = 89,//联盟boss，伤害排行榜
    ARMY_BOSS_BUYCOUNT = 90,    //联盟boss，购买挑战次数
    ARMY_BOSS_WAREHOUSE = 91, //联盟boss，分红仓库
    ARMY_BOSS_FENFAITEM = 92, //联盟boss，我获取了的道具列表
    ARMY_BOSS_REWARDLIST = 93,  //联盟boss，奖励列表
    ARMY_BOSS_GETREWARD = 94,   //联盟boss，领取伤害奖励
    ARMY_BOSS_GETBattleREWARD = 95, //联盟boss，领取击杀奖励
    ARMY_BOSS_RANKING = 96,      //联盟boss，巅峰排行
    
     

    //联盟红包
    CLUB_REDPACKET_SEND_TIMES=97,//联盟红包-发送红包的次数
    CLUB_REDPACKET_PICK_TIMES = 98,//抢联盟红包的次数
    CLUB_ROLE_REDPACKET_INFO=99,//个人红包信息
    CLUB_MY_REDPACKET_INFO = 100,//查看个人抢红包（还有发红包）的记录
    CLUB_CLUB_REDPACKET_INFO = 101,//查看联盟红包（在vip3以上才可以）
    
    //联盟竞技相关
    CLUB_BATTLE_ENTER = 102,//进入联盟竞技
    CLUB_BATTLE_PVP_RANK = 103,//本关排行
    CLUB_BATTLE_MY_INSPIRE = 104,//我的加成
    CLUB_BATTLE_BUY_CHALLENGE = 105,//购买挑战
    CLUB_BATTLE_SEL_LEVEL = 106,//选择关卡    
    CLUB_BATTLE_ALL_INSPIRE = 107,//总鼓舞    
    CLUB_BATTLE_MY_HERO = 108,//个人历史最高纪录(保留)
    CLUB_BATTLE_HERO_UPDATE = 109,//我的英魂更新，在每关开始之前刷新
    CLUB_BATTLE_CLUB_RANK = 110,//联盟排行榜
    CLUB_BATTLE_HERO_IN = 111,//上阵以前的英魂，在退出战斗时保存
    CLUB_BATTLE_CHALLENGE = 112,//点击关卡挑战的时候发送，检测客户端是否有非法数据

    
    CLUB_BATTLE_STATUS = 113,//联盟活动状态
    INFINITE_TOWER_INFO = 114,//无限城 钥匙信息


    /// <summary>
    /// UseHornSendResult at 115 and UseHornContent at 116 are separate values for the horn feature.
    /// </summary>
    UseHornSendResult = 115,//发送喇叭

    //聊天中累计喊话
    UseHornContent = 116,

    worldRedPacketRequestTime = 117,  //世界红包 抢红包的次数 数据
    
    BeastData = 118, // 通用获取号令之王数据
    BeasSoulData = 119, // 通用获取号令之王之魂数据

    InviteActiveMainInfo = 120,	//邀请活动主要信息
    InviteRewardidInfo = 121,	//邀请获取过哪些奖励
    InviteActiveCountInfo = 122,	//邀请分享了几次

	#region 聚义厅分享
    /// <summary>
    /// Regions do not affect values, so ShareList continues at 123 straight after
    /// InviteActiveCountInfo at 122.
    /// </summary>
    ShareList = 123,        // 分享列表
	UpdateShare = 124,      // 发送转发信息
	ShareReturn = 125,      // 分享返回监听
    GiveShareReward = 126,      // 领取分享奖励
	#endregion

	#region 摇一摇
	ShakeData = 127,
    ShakeBestPlayer = 128,          // 摇奖名次
	#endregion

    #region 枭雄榜

    /// <summary>
    /// Members inside this region take 129 to 133 and are numbered like any other.
    /// </summary>
    WarHighestRankInfo = 129,
    WarHighestMyRank = 130,
    WarHighestMyScore = 131,
    WarHighestLevelDataList = 132,
    WarHighestWaveDataList = 133,

	#endregion

    #region 联盟竞技
    /// <summary>
    /// The Competition_ members take 134 to 146, one value each with none shared.
    /// </summary>
    Competition_SignState = 134, //报名状态
    Competition_Status = 135, //赛事状态
    Competition_Round = 136, //今天回合
    Competition_YesterdayTop3 = 137, //昨日名单
    Competition_TodayKnockout = 138, //今日直通车
    Competition_HistoryKnockout = 139, //直通车历史
    Competition_MyHistory = 140, //我的历史
    Competition_MyBattleData = 141, //最近战报
    Competition_AuditionInfo = 142, //预选赛状态
    Competition_BetRoleInfo = 143, //投注信息
    Competition_BetStatus = 144, //竞猜阶段是否下注
    Competition_MeetCondition = 145, //参与资格
    Competition_Buff = 146, //已获得buff
    #endregion

    #region 大奥相关
    /// <summary>
    /// The harem members take 147 to 150.
    /// </summary>
    Show_Harem_Info = 147,//查询大奥信息
    Harem_Interact=148,//大奥内交互
    Harem_Award=149,//领取奖励
    Get_AdvFigure=150,//获取立绘
    #endregion

    #region 周活动豪礼相关
    /// <summary>
    /// The weekly gift pair takes 151 and 152.
    /// </summary>
    GET_STARGIFTBAG_DATA_Msg = 151,//得到周活动豪礼礼包数据反馈
    GET_STARGIFTBAG = 152,//获取周活动豪礼礼包数据
    #endregion

    GET_RECHARGE_GIFT_DATA_Msg=153,//得到新版首充陌陌礼包反馈
    /// <summary>
    /// SignInData, at 154, is the highest value in use.
    /// </summary>
    SignInData=154,//七天签到数据
}
