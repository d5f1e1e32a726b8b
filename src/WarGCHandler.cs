/*
 * Applies battle progress messages to BattleFieldDataCenter for normal, elite and nightmare waves,
 * starts normal battles, and turns battle end messages into result panels. Wave-specific updates
 * look up the wave's BattleNormalSetVO template to decide which difficulty table to change, then
 * broadcast BATTLE_FIELD_LEVEL_INFO through DynamicDataCenter. GC_War_End keeps the last
 * settlement message in BattleFieldDataCenter.battleJieSuanMsg and uses it to reject a repeat for
 * the same wave.
 */
using UnityEngine;
using FengBao_StaticData;

public class WarGCHandler
{
	public WarGCHandler()
	{
	}

	public static void GC_War_Level(GC_War_Level_Msg msg)
	{
		BattleFieldDataCenter.SetNormalBattleInfo(msg);
	}

	public static void GC_War_Update_Level(GC_War_Update_Level_Msg msg)
	{
		BattleFieldDataCenter.UpdateNormalBattleInfo(msg.WaveInfo);
	}

    public static void GC_War_Start(GC_War_Start_Msg msg){
        // The scene starts first; then the help heroes are stored and the mission start is logged
        // to TalkingData.
        Main.StartBattleScene(BattleType.NORMAL_BATTLE, msg.waveId);
        HeroDataCenter.SetHeroHelpList(msg.heroHelpInfoList);
        TalkingDataScript.TalkingGame.GameMissionBegin(msg.waveId.ToString());
    }


    public static void GC_War_Xtreme_Info(GC_War_Xtreme_Info_Msg msg){
        BattleFieldDataCenter.SetEliteBattleInfo(msg);
    }
	
    public static void GC_UpdateWar_Xtreme_Info(GC_UpdateWar_Xtreme_Info_Msg msg){
        BattleFieldDataCenter.UpdateEliteBattleInfo(msg.WaveInfoList);
    }
	
    public static void GC_UpdateEliteWar_Gift_Info(GC_UpdateEliteWar_Gift_Info_Msg msg){
        BattleFieldDataCenter.UpdateEliteWaveGiftInfo(msg.eliteWaveGiftList);
    }

    public static void GC_War_HardWave_Info(GC_War_HardWave_Info_Msg msg){
        BattleFieldDataCenter.SetNightmareBattleInfo(msg);
    }
	
    public static void GC_UpdateWar_HardWave_Info(GC_UpdateWar_HardWave_Info_Msg msg){
        BattleFieldDataCenter.UpdateNightmareBattleInfo(msg.WaveInfoList);
    }
	
    public static void GC_UpdateHardWave_Gift_Info(GC_UpdateHardWave_Gift_Info_Msg msg){
        BattleFieldDataCenter.UpdateNightmareWaveGiftInfo(msg.hardWaveGiftList);
    }
    
	public static void GC_War_End(GC_War_End_Msg msg)
	{
        // The guide check sees every end message, including the club and sweep results that return
        // early below.
        BeginnersGuideLogic.IsRedundantBattleAccount(msg);

        //俱乐部战斗
        if(Main.IsInClub() || Main.IsInClubBattle() || Main.IsInClubPveBattle() || Main.IsInClubPvpBattle()){
            // Club-related scenes hand the result to ClubBattleDataCenter and skip the wave
            // updates, the duplicate check and all panels.
            ClubBattleDataCenter.ReceiveWarEnd(msg); 
            return;
        }

        // A waveId of 0 skips the wave update but still continues into the sweep and settlement
        // steps.
        if (msg.waveId != 0)
        {
            BattleFieldDataCenter.UpdateWaveInfo(msg);
        }
		
        // 兼容扫荡
        if (msg.isFast == 1)
        {
            // Sweep results open their own panel and return before battleJieSuanMsg is touched, so
            // they never trigger or update the duplicate check.
            UIPanelManagerLocal.instance.OpenPanel("City/FbSaoDangResultpanel",
                 new object[]{ msg});
            return;
        }
		
        // A second end message for the wave already held in battleJieSuanMsg is logged and
        // dropped. For example, if wave 1203 is stored because a dialog kept it, another 1203
        // stops here, while 1204 goes on and replaces it.
        if (BattleFieldDataCenter.battleJieSuanMsg != null
            && BattleFieldDataCenter.battleJieSuanMsg.waveId == msg.waveId)
        {
            Debug.LogError("GC_War_End has received!");
            return;
        }
        // The message is stored before the battle checks, so outside PVE battles it stays stored
        // and still blocks a repeat.
        BattleFieldDataCenter.battleJieSuanMsg = msg;
        
        if (Main.IsInPveBattle())
        {
            // Mission success or failure is reported to TalkingData by msg.waveId, while the guide
            // event and dialog below use Main.waveID.
            if (BattleFieldDataCenter.battleJieSuanMsg.win == 1)
            {
                TalkingDataScript.TalkingGame.GameMissionCompleted(msg.waveId.ToString());
            }
            else
            {
                TalkingDataScript.TalkingGame.GameMissionFailed(msg.waveId.ToString(), null);
            }

            bool isOpenDialog = false;
            if (BattleFieldDataCenter.battleJieSuanMsg.win == 1 && ( null != LevelManagerBattle.instance ) )
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MissionCompleted, Main.waveID);
                // A win that opens a battle dialog leaves the result panel unopened and the
                // message stored.
                isOpenDialog = LevelManagerBattle.instance.TryOpenDialog(Main.waveID, EmDialogueType.battleWinDlg, 0);
            }

            if ( isOpenDialog == false && null != LevelManagerBattle.instance)
            {
                // Only normal and daily battles get a result panel. Other battle types open no
                // panel, but the stored message is still cleared.
                if (Main.battleType == BattleType.NORMAL_BATTLE)
                {
                    UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel",
                        new object[] { BattleFieldDataCenter.battleJieSuanMsg });
                }
                else if (Main.battleType == BattleType.DAILY_BATTLE)
                {
                    UIPanelManagerLocal.instance.OpenPanel("Battle/DailyResultPanel",
                        new object[] { BattleFieldDataCenter.battleJieSuanMsg });
                }
                // Clearing after the panel opens lets a later end message for the same wave pass
                // the duplicate check.
                BattleFieldDataCenter.battleJieSuanMsg = null;
            } 
        }  
    }

    public static void GC_War_Info(GC_War_Info_Msg msg)
    {
        BattleFieldDataCenter.SetBattleFieldLevelInfo(msg);
    }

    public static void GC_War_Hero_In(GC_War_Hero_In_Msg msg)
    {
        BattleFieldDataCenter.ReceiveGCWarHeroIn(msg);
    }

    public static void GC_War_getReward(GC_War_getReward_Msg msg)
    {
        BattleFieldDataCenter.UpdateLevelStarAlreadyGetStateInfo(msg);
    }

    public static void GC_Reset_WaveInfo(GC_Reset_WaveInfo_Msg msg)
    {
        BattleFieldDataCenter.OnWaveReseted(msg.WaveInfo);
    }

	public static void GC_War_Report(GC_War_Report_Msg msg)
	{
    }

    public static void GC_Update_WavePvp(GC_Update_WavePvp_Msg msg)
    {
        BattleNormalSetVO battleNormalSetVO = BattleNormalSetVODataCenter.GetTemplateVO(msg.WaveInfo.waveId);
        // Nightmare is tested before elite, and a wave matching neither is handled as a normal
        // wave reset.
        if(EnumCollection.IsNightmare(battleNormalSetVO))
        {
            BattleFieldDataCenter.UpdateNightmareBattleWaveInfoSingle(msg.WaveInfo);
        }
        else if (EnumCollection.IsElite(battleNormalSetVO))
        {
            BattleFieldDataCenter.UpdateSpecialBattleWaveInfoSingle(msg.WaveInfo);
        }
        else
        {
            BattleFieldDataCenter.OnWaveReseted(msg.WaveInfo);
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.GetInstance().BattleWaveSpacialCanFight();
    }

    public static void GC_UpdateFirstKill_Info(GC_UpdateFirstKill_Info_Msg msg)
    {
        foreach (WarFirstKillInfo tempWarFirstKillInfo in msg.warFirstKillInfoList)
        {
            BattleNormalSetVO battleNormalSetVO = BattleNormalSetVODataCenter.GetTemplateVO(tempWarFirstKillInfo.waveId);
            if (null != battleNormalSetVO)
            {
                // These checks are independent, so a template that matches several kinds updates
                // each matching first-kill table.
                if (EnumCollection.IsNightmare(battleNormalSetVO))
                {
                    BattleFieldDataCenter.UpdateNightmareFirstKillInfo(tempWarFirstKillInfo);
                }
                if (EnumCollection.IsElite(battleNormalSetVO))
                {
                    BattleFieldDataCenter.UpdateEliteFirstKillInfo(tempWarFirstKillInfo);
                }
                if (EnumCollection.IsNormalBoss(battleNormalSetVO))
                {
                    BattleFieldDataCenter.UpdateNormalFirstKillInfo(tempWarFirstKillInfo);
                }
            }
        }

        // One broadcast follows the whole list, and an empty list still broadcasts.
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }

    public static void GC_UpdateMaxWaveCount_Info(GC_UpdateMaxWaveCount_Info_Msg msg)
    {
        BattleNormalSetVO battleNormalSetVO = BattleNormalSetVODataCenter.GetTemplateVO(msg.maxWaveId);
        // Without a template for maxWaveId, nothing is updated and no broadcast is sent.
        if (null != battleNormalSetVO)
        {
            BattleFieldDataCenter.UpdateMaxFightCountInfo(EnumCollection.IsElite(battleNormalSetVO), EnumCollection.IsNightmare(battleNormalSetVO), msg.maxWaveId, msg.fightNum);

            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        }
    }

	public static void CG_War_Report(WaveRecord wr)
	{
        // A null record sends nothing.
        if (wr == null)
        {
            return;
        }

		string reportUid = "123456Test";
		WarCGMessage.CG_War_Report(wr.ep, reportUid, wr.warReportInfo, wr.warReportUser, wr.warReportHero, wr.warReportHeroCall, wr.warReportMonster, wr.warReportInteractSkill);
	}
}
