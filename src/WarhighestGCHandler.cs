/*
 * Keeps the highest-war ranking data in WarhighestDataCenter in step with server messages, and
 * starts its PVE scene. Enter sets the rank, total score and weekly list together. Update
 * refreshes only the rank and score. Rank sets the leaderboard list along with the player's rank.
 */
using UnityEngine;

public class WarhighestGCHandler
{
	public WarhighestGCHandler()
    {
	}

	public static void GC_WarHighest_Enter(GC_WarHighest_Enter_Msg msg)
	{
		WarhighestDataCenter.SetMyRank(msg.rank);
		WarhighestDataCenter.SetMyTotalScore(msg.totleScore);
		WarhighestDataCenter.SetCurWeekonlist(msg.warhighestList);
	}

	public static void GC_WarHighest_Update(GC_WarHighest_Update_Msg msg)
	{
		WarhighestDataCenter.SetMyRank(msg.rank);
		WarhighestDataCenter.SetMyTotalScore(msg.totleScore);
	}

	public static void GC_WarHighest_Wave(GC_WarHighest_Wave_Msg msg)
	{
		WarhighestDataCenter.UpdateWarhighestWaveList(msg);
    }

	public static void GC_WarHighest_Wave_Update(GC_WarHighest_Wave_Update_Msg msg)
	{
		WarhighestDataCenter.UpdateWarhighestWaveData(msg);
    }

	public static void GC_WarHighest_Start(GC_WarHighest_Start_Msg msg)
	{
		// The battle flag is set before the scene starts, and the level id is taken from the
		// wave's BattleNormalSetVO template.
		WarhighestDataCenter.isInwarhighestBattle = true;
		Main.StartWarHighestPVEScene(BattleNormalSetVODataCenter.GetTemplateVO(msg.waveId).levelID, msg.waveId);
	}

	public static void GC_WarHighest_Rank(GC_WarHighest_Rank_Msg msg)
	{
		WarhighestDataCenter.SetWarhighestRankList(msg.warhighestRank);
		WarhighestDataCenter.SetMyRank(msg.rank);
	}

	public static void GC_WarHighest_Hero_In(GC_WarHighest_Hero_In_Msg msg)
	{
	}
}
