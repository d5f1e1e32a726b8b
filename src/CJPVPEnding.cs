/*
 * Panel whose Refight starts a normal battle scene with the fixed id 1001.
 */
using UnityEngine;

public class CJPVPEnding : UIPanelCtrlBase
{


    void Refight()
    {
        Main.StartBattleScene(BattleType.NORMAL_BATTLE, 1001);
    }
}
