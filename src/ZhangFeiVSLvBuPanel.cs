/*
 * Runs a scripted pre-battle scene. It plays a dialogue, moves the first tower hero to a set
 * position, waits zhangFeiMoveDuration seconds and plays a second dialogue. Finally it reveals the
 * battle panels and starts the battle.
 */
using UnityEngine;

public class ZhangFeiVSLvBuPanel : UIPanelCtrlBase
{
    public int beforeFightDlgId;
    public float zhangFeiMoveDuration;
    public int zhangFeiDlgId;
    public Vector3 zhangFeiMovePos;

    protected override void _OnOpen(params object[] obj)
    {
        DialogueLogic.PlayDialog(beforeFightDlgId, false, OnBeforeFightDlgPlayEnd);
    }

    protected override void _OnClose()
    {
    }

    #region UI_PageEvent
    public void OnBeforeFightDlgPlayEnd()
    {
        // Only the first tower that has a hero is moved; the wait starts even if no hero is found.
        foreach (TowerCtrl tower in LevelManagerBattle.towerCtrlList)
        {
            if (tower.myHero != null)
            {
                tower.myHero.SetAssemblePos(zhangFeiMovePos, true);
                Debug.Log("found hero: " + tower.myHero.actorInfo.myId + " " + tower.myHero.name);
                break;
            }
        }
        Invoke("OnZhangFeiMoveEnd", zhangFeiMoveDuration);
    }

    public void OnZhangFeiMoveEnd()
    {
        DialogueLogic.PlayDialog(zhangFeiDlgId, false, OnZhangFeiDialogPlayEnd);
    }

    public void OnZhangFeiDialogPlayEnd()
    {
        LevelManagerBattle.battlePanel.gameObject.SetActive(true);
        LevelManagerBattle.postedPanel.gameObject.SetActive(true);
        // The battle starts from here, and this panel is not closed by its own code.
        LevelManagerBattle.instance.AutoStartBattale();
    }
    #endregion
}
