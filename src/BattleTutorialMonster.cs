/*
 * Panel that introduces a new monster: it shows the monster's model, name and special text. It
 * hides the battle scene when one is given on open, and it resumes the game when clicked.
 */
using UnityEngine;

public class BattleTutorialMonster : UIPanelCtrlBase
{
    public UILabel monsterName;
    public UILabel monsterSpecials;
    

    protected override void _OnOpen(params object[] obj)
    {
        // Exactly one argument is taken as the battle scene to hide; any other count leaves the
        // scene alone.
        if (obj.Length == 1)
        {
            GameObject battleScene = obj[0] as GameObject;

            if (battleScene != null)
                battleScene.SetActive(false);
        }

        ShowTutorial();

    }


    protected override void _OnClose()
    {
        base._OnClose();
        // The display model shown by ShowTutorial is released when the panel closes.
        DisplayModelManager.Release();

    }

    public void ShowTutorial()
    {
        MonsterTemplateVO templateVO = MonsterTemplateVODataCenter.GetTemplateVO(LevelManagerBattle.instance.newMonsterId, true);
        if (templateVO == null)
            return;
        // A showScale of 0 becomes 1; otherwise it is a percentage, so 150 gives 1.5.
        ModelDisplayInfo.SetMonsterInfo(templateVO.showY,templateVO.showDirection,templateVO.showScale==0? 1:templateVO.showScale/100f);
        DisplayModelManager.ShowModel(templateVO.model, false, EmModelDisplayType.MonsterModelDisplayInfo, null);
        monsterName.text = StormLocalization.Get(templateVO.nameID);
        monsterSpecials.text = StormLocalization.Get(templateVO.special);
    }


    public void OnClick()
    {
        Main.Resume();
        CloseClick();
    }
}
