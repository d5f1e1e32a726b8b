/*
 * Routes world boss messages. The boss list goes to WorldBossDataCenter, the ranking is pushed
 * into the WorldBossUIPanel, and the battle reward is kept on PvpDataCenter. Battle and buy-count
 * replies are ignored.
 */
using UnityEngine;

public class BossGCHandler
{
	public BossGCHandler()
	{
		       
     }


    /// <summary>
    /// BOSS列表
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_BossList(GC_Get_BossList_Msg msg)
    {
       
        WorldBossDataCenter.ReceiveBossFightInfoFromServer(msg);
    }


    /// <summary>
    /// BOSS排行
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_BossRanking(GC_Get_BossRanking_Msg msg)
    {
        WorldBossUIPanel panel = UIPanelManagerLocal.instance.GetPanelCtrl<WorldBossUIPanel>("City/WorldBossUIPanel");
        // If no panel controller comes back, the ranking is dropped rather than stored anywhere.
        if (panel != null)
        {
            panel.RefreshRankInfoList(msg);

        }
    }

    public static void GC_Boss_battle(GC_Boss_battle_Msg msg)
    {
       
    }
    public static void GC_Buy_BattleCount(GC_Buy_BattleCount_Msg msg)
    {
      
    }

    public static void GC_Boss_battle_reward(GC_Boss_battle_reward_Msg msg)
    {
        // Only the latest reward message is kept; each new one replaces the previous one.
        PvpDataCenter.worldBossBattleResult = msg;
    }
}
