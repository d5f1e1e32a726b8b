using UnityEngine;

/// <summary>
/// Entrance from the city buildings: opened with 1 for the infinite tower or 2 for the arena, it
/// shows that competition and enters it.
/// </summary>
public class CompetitiveEntranceUIpanel : UIPanelCtrlBase
{
    public const int TYPE_INFINITE_TOWER = 1;
    public const int TYPE_ARENA = 2;

    public UILabel lblName;
    public UILabel lblDesc;

    private int curType;

    protected override void _OnOpen(params object[] obj)
    {
        curType = (int)obj[0];
        lblName.text = StormLocalization.Get("CompetitiveEntrance_Name_" + curType);
        lblDesc.text = StormLocalization.Get("CompetitiveEntrance_Desc_" + curType);
    }

    public void OnEnterBtnClicked()
    {
        uimgr.ClosePanel(_panelID);
        if (curType == TYPE_INFINITE_TOWER)
        {
            Main.StartTowerScene();
        }
        else if (curType == TYPE_ARENA)
        {
            Main.StartArenaScene();
        }
    }
}
