using UnityEngine;

/// <summary>
/// 任务条件定义
/// </summary>
public class TaskConditionDefine
{
    /// <summary>
    /// Task condition type IDs. The gaps (3 to 14) are not defined in this class, so the values
    /// must not be renumbered.
    /// </summary>
    public const int TASK_CLEARBATTLE_FIXID = 1;     //通关指定副本（副本固定）
    public const int TASK_CLEARBATTLE_TIMES = 2;     //通关副本n次（副本随机）
    public const int TASK_GET_HERO_TRAITLV = 15;         //英雄天赋等级达到XX
    public const int TASK_ROLE_LVEVL = 16;       //角色等级达到XX
    public const int TASK_SNATCH_CHIP_NUM = 17;  //竞技场掠夺XX次

    public const int TASK_ARENA_NUM = 18;        //竞技场挑战XX次
    public const int TASK_ARENA_RANK = 19;       //竞技场挑战胜利NX次，n为名次
    public const int TASK_ORNAMENT_STRENG = 20;      //饰品强化到n级，n为饰品品质
    public const int TASK_PUMPING_EQUIPMENT = 21;        //兑换n件装备，n为装备紫色品质及品质，n为品质
    public const int TASK_PUMPING_HERO = 22;     //兑换n名英雄

    public const int TASK_CHANGE_EQUIPMENT = 23;         //装备n
    public const int TASK_MYSTERIOUS_SHOP = 24;      //在神秘商店兑换n个英雄专属材料    ***
    /// <summary>
    /// The number in the comment is kept as written.
    /// </summary>
    public const int TASK_HERO_LV = 25;      //提升一名英雄n级   （type：LV，101879：品质）
    public const int TASK_EQUIPMENT_LV = 26;         //镶嵌的一个宝石等级达到n，n为宝石等级
    public const int TASK_HERO_STAR = 27;        //共n名英雄提升n星，n为品质
    public const int TASK_HERO_ORANGE_STAR = 28;         //（橙色）英雄提升n星，n为英雄星级

    public const int TASK_PUMPING_1 = 29;        //秘商减持获得 【橙色】英雄n 名**   (目标值：但是碎片ID）
    public const int TASK_PUMPING_2 = 30;            //秘商减持获得 【紫色】英雄n 名**   (目标值：但是碎片ID）
    public const int TASK_ORNAMENT_GRAB = 31;        //装备非普通饰品,两个个数
    public const int TASK_PUMPING = 32;          //寻宝100次，神秘商店次数已用完，跳转至主界面
    public const int TASK_GIVEN_HERO_STAR = 33;      //将X个英雄提升到X星级，1橙色，2 金色.....品质5及以上

}

public class TaskTypeDefine
{
    /// <summary>
    /// Task type IDs. 24 is not defined, and PET_LEVEL_UP and FINISH_PET_UP_STAR are not
    /// consecutive, so IDs must not be assumed to be contiguous.
    /// </summary>
    public const int NULL = 0;
    public const int HUMAN_LEVEL_UP = 1; //角色强化,无参数
    public const int SKILL_LEVEL_UP = 2;//宠物能力提升，无参数
    public const int ENHANCE_EQUIP = 3;//强化N次装备，参数次数
    public const int ATTACK_ARENA = 4;//挑战XX次竞技场，参数次数
    public const int FINISH_PETPUB = 5;//协同作战一次
    public const int FINISH_MISSION = 6;//通过X个章节
    /// <summary>
    /// The value is 7 even though the comment matches the one for FINISH_MISSION.
    /// </summary>
    public const int FIND_NPC = 7;//通过X个章节
    public const int ROLE_NAME = 8;//修改名字，参数0
    public const int FINISH_CUTPET = 9;//解析一个宠物
    public const int FINISH_MISSION_HOOK = 10;//挂机X分钟，
    public const int FINISH_HAS_PET = 11;//拥有XX个宠物参数：个数
    public const int FINISH_PET_TOARRAY = 12;//上阵XX个宠物参数：个数
    public const int FINISH_MONEY_TREE = 13;//在摇钱树摇出X游
    public const int FINISH_LOOK_MAIL = 14;//查看X个邮件
    public const int FINISH_MISSION_ALL = 15;  //通关XX地区100%解解冻状态 1-1
    public const int FINISH_MISSION_ONCE = 16;  //X场战斗 1-1
    public const int FINISH_MISSION_TYPE = 17; //通过XX副本X次
    public const int FINISH_MISSION_HOOK_TYPE = 18; //通过XX副本X次
    public const int GEM_LEVEL_UP = 19; //宝石强化X次
    public const int GODEQUIP_UPLEVEL = 20; //神器升阶
    public const int ATTACK_ARENA_WIN = 21; //在竞技场XX名单挑战胜利X场
    public const int OFFLINE_TEAM_MISSION = 22; //挂机达到上限X次
    public const int PET_LEVEL_UP = 23; //提升宠物技能等级X次
    public const int FINISH_PET_UP_STAR = 25; //宠物升星x次
}

/// <summary>
/// 每日活动完成情况信息
/// </summary>
public class TaskDailyCompleteInfo
{

    /// <summary>
    /// 按钮"前往"还是"已完成"
    /// </summary>
    public string btnDesStr;

    /// <summary>
    /// 按钮是否可用
    /// </summary>
    public bool btnIsEnabled;

    /// <summary>
    /// 完成次数（0/10）
    /// </summary>
    public string completeNum;
}
