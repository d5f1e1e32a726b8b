/*
 * Receives daily instance messages into DailyInstanceDataCenter and builds the end-of-instance
 * report. Each of the three CG_ methods fills a WarDailyEnd with the current instance's ID and a
 * value that depends on how the instance ended: a monster kill score, or the boss's or NPC's
 * hpPer10000. It then sends the report through WarDailyCGMessage.
 */
using UnityEngine;

public class WarDailyGCHandler
{
	public WarDailyGCHandler()
    {
	}

	public static void GC_WarDaily_ChallengeTimes(GC_WarDaily_ChallengeTimes_Msg msg)
	{
		// A single challenge-times message feeds both the challenge counts and the wave info list.
		DailyInstanceDataCenter.ReceiveChallegeTimes(msg);
		DailyInstanceDataCenter.ReceiveWarDailyWaveInfoList(msg);
    }

	public static void GC_WarDaily_Challenge(GC_WarDaily_Challenge_Msg msg)
	{
		DailyInstanceDataCenter.RecevieChallege(msg);
	}

	public static void GC_WarDaily_Hero_In(GC_WarDaily_Hero_In_Msg msg)
	{
		DailyInstanceDataCenter.ReceiveHeroIn(msg);
	}

	public static void GC_WarDaily_Show_Hero(GC_WarDaily_Show_Hero_Msg msg)
	{
		DailyInstanceDataCenter.ReceiveShowHero(msg);
	}

	public static void GC_Update_WarDailyPvp(GC_Update_WarDailyPvp_Msg msg)
	{
		DailyInstanceDataCenter.UpdateWarDailyWaveInfoList(msg);
	}

	//发送杀死目标，
	public static void CG_WarDaily_End_Kill()
	{
		WarDailyEnd warDailyEnd = new WarDailyEnd();
		warDailyEnd.warDailyId = DailyInstanceDataCenter.curInstance.ID;
        warDailyEnd.warDailyValue = WaveRecord.GetScoreMonsterDead();
		WarDailyCGMessage.CG_WarDaily_End(warDailyEnd);
	}

	//发送杀死目标，怪物为boss
	public static void CG_WarDaily_End_Boss(MonsterAI bossAi)
	{
		WarDailyEnd warDailyEnd = new WarDailyEnd();
		warDailyEnd.warDailyId = DailyInstanceDataCenter.curInstance.ID;
		// With a null boss, warDailyValue keeps whatever WarDailyEnd starts with, and the report
		// is still sent.
		if (null != bossAi)
		{
            warDailyEnd.warDailyValue = bossAi.actorInfo.hpPer10000;
        }
		WarDailyCGMessage.CG_WarDaily_End(warDailyEnd);
	}

	//发送单挑，npc比较
	public static void CG_WarDaily_End_NPC(NpcAI npcAi)
	{
		WarDailyEnd warDailyEnd = new WarDailyEnd();
		warDailyEnd.warDailyId = DailyInstanceDataCenter.curInstance.ID;
		if (null != npcAi)
		{
            warDailyEnd.warDailyValue = npcAi.actorInfo.hpPer10000;
        }
		WarDailyCGMessage.CG_WarDaily_End(warDailyEnd);
    }
}
