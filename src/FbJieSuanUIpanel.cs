/*
 * Opens the battle result panel. It reads a GC_War_End_Msg from the first open argument, shows
 * either the win or the lose sub-panel and hands the message to it, then sends the battle-account
 * event to the beginner guide.
 */
using UnityEngine;

public class FbJieSuanUIpanel : UIPanelCtrlBase {
    public FbJieSuanWinUIPanel winPanel;
    public FbJieSuanLoseUIPanel losePanel;
    
    protected override void _OnOpen(params object[] obj)
    {
        // Both early returns leave the sub-panels as they were and skip the guide event.
        if (obj.Length == 0)
        {
            Debug.LogError("params error");
            return;
        }

		GC_War_End_Msg account = (GC_War_End_Msg)obj[0];

        if (account == null)
        {
            Debug.LogError("account data is null");
            return;
        }

        // Only win == 1 counts as a win. Any other value shows the lose panel and reports a failed
        // battle.
        if (account.win == 1)
        {
            winPanel.gameObject.SetActive(true);
            losePanel.gameObject.SetActive(false);
            winPanel.SetInfo(account);
        }
        else
        {
            winPanel.gameObject.SetActive(false);
            losePanel.gameObject.SetActive(true);
            losePanel.SetInfo(account);
            BeginnersGuideLogic.BattleFailed(2);
        }

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.BattleAccount, Main.waveID);
    }
}
