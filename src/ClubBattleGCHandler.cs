/*
 * Forwards each club battle message to ClubBattleDataCenter, which holds the battle, rank,
 * inspire, helper hero and first-kill state. Most handlers pass the whole message. The own-helper,
 * delete and status handlers pass a single field. No handler touches UI here, so any display
 * change has to come from the data center.
 */
using UnityEngine;

public class ClubBattleGCHandler
{
    public ClubBattleGCHandler()
    {

    }

    public static void GC_Club_Enter_Battle(GC_Club_Enter_Battle_Msg msg)
    {
        ClubBattleDataCenter.ReceiveEnterBattle(msg);
    }

    public static void GC_Club_Pvp_Rank(GC_Club_Pvp_Rank_Msg msg)
    {
        ClubBattleDataCenter.ReceivePvpRank(msg);
    }

    public static void GC_Club_BuyChallenge_Info(GC_Club_BuyChallenge_Info_Msg msg)
    {
        // Challenge purchase replies are passed on whole; nothing is read from them here.
        ClubBattleDataCenter.ReceiveBuyChallenge(msg);
    }

    public static void GC_Club_Level_Info(GC_Club_Level_Info_Msg msg)
    {
        ClubBattleDataCenter.ReceiveLevelInfo(msg);
    }


    public static void GC_Club_Battle_Inspire(GC_Club_Battle_Inspire_Msg msg)
    {
        // The caller's own inspire reply and the full inspire list go to two separate data center
        // methods.
        ClubBattleDataCenter.ReceiveBattleMyInspire(msg);
    }

    public static void GC_Club_Battle_InspireList(GC_Club_Battle_InspireList_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleInspire(msg);
    }


    public static void GC_Club_HeroHelpList_Show(GC_Club_HeroHelpList_Show_Msg msg)
    {
        ClubBattleDataCenter.ReceiveAllHeroInfo(msg);
    }

    public static void GC_Club_Help_Hero(GC_Club_Help_Hero_Msg msg)
    {
        // Passes the nested clubHeroHelpInfo to ReceiveMyHeroInfo instead of the whole message.
        ClubBattleDataCenter.ReceiveMyHeroInfo(msg.clubHeroHelpInfo);
    }

    public static void GC_Club_Help_Hero_Update(GC_Club_Help_Hero_Update_Msg msg)
    {
        ClubBattleDataCenter.ReceiveHeroUpdate(msg);
    }

    public static void GC_Club_Help_Hero_Delete(GC_Club_Help_Hero_Delete_Msg msg)
    {
        // Deletion is keyed by rolekey alone, so the data center has to find the helper hero by
        // that key.
        ClubBattleDataCenter.ReceiveHeroDelete(msg.rolekey);
    }

    public static void GC_Club_Battle_Status(GC_Club_Battle_Status_Msg msg)
    {
        // Only the status value is passed; its meaning is decided inside the data center.
        ClubBattleDataCenter.ReceiveBattleStatus(msg.status);
    }

    public static void GC_Club_Battle_Rank(GC_Club_Battle_Rank_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleRank(msg);
    }

    public static void GC_Club_Battle_HeroIn(GC_Club_Battle_HeroIn_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleHeroIn(msg);
    }

    public static void GC_Club_Battle_Challenge(GC_Club_Battle_Challenge_Msg msg)
    {
        ClubBattleDataCenter.ReceiveBattleChallenge(msg);
    }

    public static void GC_Club_Battle_FirstKill(GC_Club_Battle_FirstKill_Msg msg)
    {
        // The first-kill reply is the last battle message; it too is stored without any UI call
        // here.
        ClubBattleDataCenter.ReceiveFirstKill(msg);
    }
}
