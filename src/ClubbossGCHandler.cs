/// <summary>
/// Forwards the guild boss server replies straight to ClubBossDataCenter; nothing is done on the
/// client between receive and store.
/// </summary>
public class ClubbossGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-玩家大急人物数据 协议返回
    /// </summary>
    public static void GC_Get_Club_BossInfo(GC_Get_Club_BossInfo_Msg msg)
    {
        ClubBossDataCenter.RecieveBossList(msg);
    }

    /// <summary>
    /// 游戏GC事件-获得个人挑战排名 协议返回
    /// </summary>
    public static void GC_Get_Club_BossRanking(GC_Get_Club_BossRanking_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_RankList(msg);
    }

    /// <summary>
    /// 游戏GC事件-购买挑战次数 协议返回
    /// </summary>
    public static void GC_ClubBoss_Buy_BattleCount(GC_ClubBoss_Buy_BattleCount_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_BuyCount(msg);
    }

    /// <summary>
    /// 游戏GC事件-请求挑战Boss  协议返回
    /// </summary>
    public static void GC_ClubBoss_battle(GC_ClubBoss_battle_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-获得挑战Boss奖励 协议返回
    /// </summary>
    public static void GC_ClubBoss_battle_reward(GC_ClubBoss_battle_reward_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_GetBattleReward(msg);
    }

    /// <summary>
    /// 游戏GC事件- 联盟Boss展示出背包物品 协议 
    /// </summary>
    public static void GC_ClubBoss_Show_BagInfo_List(GC_ClubBoss_Show_BagInfo_List_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_Warehouse(msg);
    }

    /// <summary>
    /// 游戏GC事件- 分发联盟Boss物品  协议 
    /// </summary>
    public static void GC_ClubBoss_Send_Item(GC_ClubBoss_Send_Item_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_FenFaItem(msg);
    }

    /// <summary>
    /// 游戏GC事件- 请求联Boss宝箱信息列表 协议返回
    /// </summary>
    public static void GC_ClubBoss_Lv_Reward_List(GC_ClubBoss_Lv_Reward_List_Msg msg)
    {
        ClubBossDataCenter.RecieveClubBoss_RewardList(msg);
    }

    /// <summary>
    /// 游戏GC事件- 领取Boss宝箱奖励 协议返回
    /// </summary>
    public static void GC_Get_ClubBoss_Lv_Reward(GC_Get_ClubBoss_Lv_Reward_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_GetReward(msg);
    }

    /// <summary>
    /// 游戏GC事件- 联军Boss伤害排名 协议返回
    /// </summary>
    public static void GC_Show_Club_Boss_Rank(GC_Show_Club_Boss_Rank_Msg msg)
    {
        ClubBossDataCenter.RecieveArmyBoss_TotalRanking(msg);
    }

    #endregion
}
