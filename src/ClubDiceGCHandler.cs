/*
 * Handles club dice messages. Dice state, best player and per-shake, change and settle results go
 * to ClubShakeDiceDataCenter. Rank lists and player head lists are shown directly on pages of
 * UIClubShakeCubePanel. That panel work runs only when the panel instance exists and is active;
 * otherwise the rank and head lists are dropped.
 */
using UnityEngine;


public class ClubDiceGCHandler
{

    public ClubDiceGCHandler()
    {

    }

    //进公会摇骰子  创建一个玩家的摇骰子界面
    public static void GC_Club_Enter_Dice(GC_Club_Enter_Dice_Msg msg)
    {
        // Entering the dice game stores the full dice info from the message.
        ClubShakeDiceDataCenter.SetShakeDiceInfo(msg);
    }

    public static void GC_Club_Dice_Best(GC_Club_Dice_Best_Msg msg)
    {
        ClubShakeDiceDataCenter.SetShakeDiceBestPlayerInfo(msg);
    }


    public static void GC_Club_Start_Dice(GC_Club_Start_Dice_Msg msg)
    {
        // Shake and change results each update a single round's info in the data center.
        ClubShakeDiceDataCenter.UpdateShakeOneTimesInfo(msg);
    }

    public static void GC_Club_Change_Dice(GC_Club_Change_Dice_Msg msg)
    {
        ClubShakeDiceDataCenter.UpdateChangeOneTimesInfo(msg);
    }

    public static void GC_Club_Accounts_Dice(GC_Club_Accounts_Dice_Msg msg)
    {
        // The settlement is stored first; the panel reset below runs only if the panel is open.
        ClubShakeDiceDataCenter.UpdateCompleteOneTimesInfo(msg);
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive)
        {
            // After settling, preShakeDiceCount on the open panel's result view is set back to 0.
            UIClubShakeCubePanel.Instance.shakeCubeResult.preShakeDiceCount = 0;
        }
    }
    
    public static void GC_Club_Dice_Rank(GC_Club_Dice_Rank_Msg msg)
    {
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive)
        {
            // The rank page receives only the clubDiceRankList field.
            UIClubShakeCubePanel.Instance.clubHeadNumRankPage.OpenPanel(msg.clubDiceRankList);
        }
     }
    public static void GC_Club_Show_Image(GC_Club_Show_Image_Msg msg)
    {
        if (UIClubShakeCubePanel.Instance != null && UIClubShakeCubePanel.Instance.isUIActive)
        {
            // The head page receives only the clubDiceRoleList field.
            UIClubShakeCubePanel.Instance.clubPlayerHeadNumPage.OpenPanel(msg.clubDiceRoleList);
        }

    }
                
}
