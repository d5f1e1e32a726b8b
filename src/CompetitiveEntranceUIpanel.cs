using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Entrance to the challenge modes (function 601, open once any of them is): one entry a
/// CompetiveEntranceTemplateVO row, named after its mode, entered as the game enters it. The city
/// buildings open it with a type (1 from the infinite tower, 2 from the arena): that type's entries
/// come first.
/// </summary>
public class CompetitiveEntranceUIpanel : UIPanelCtrlBase
{
    public const int TYPE_INFINITE_TOWER = 1;
    public const int TYPE_ARENA = 2;

    public UISuperGrid entranceGrid;
    public GameObject prefabEntrance;

    private int curType;

    protected override void _OnOpen(params object[] obj)
    {
        curType = obj.Length > 0 ? (int)obj[0] : 0;
        List<CompetiveEntranceTemplateVO> entrances = new List<CompetiveEntranceTemplateVO>(CompetiveEntranceTemplateVODataCenter.instance.array);
        entrances.Sort((a, b) => (a.type == curType ? 0 : 1).CompareTo(b.type == curType ? 0 : 1));
        entranceGrid.SetInfoList<CompetiveEntranceTemplateVO>(entrances, prefabEntrance, true);
        entranceGrid.SetCallBackFunction(gameObject, "OnEntranceClicked");
        foreach (GameObject item in entranceGrid.itemObjList)
        {
            item.name = ModeName(item.GetComponent<CompetitiveEntranceItemCtrl>().entrance.functionId);
        }
    }

    static string ModeName(int functionId)
    {
        switch ((EmFunctionID)functionId)
        {
            case EmFunctionID.InfiniteTower: return "InfiniteTower";
            case EmFunctionID.Warhighest: return "Warhighest";
            case EmFunctionID.Arena: return "Arena";
            case EmFunctionID.LeiTaiSai: return "Competition";
        }
        return functionId.ToString();
    }

    void OnEntranceClicked(CompetitiveEntranceItemCtrl item)
    {
        if (!RoleDataCenter.CheckFunctionOpenStateAndShowInfo((EmFunctionID)item.entrance.functionId))
        {
            return;
        }
        uimgr.ClosePanel(_panelID);
        switch ((EmFunctionID)item.entrance.functionId)
        {
            case EmFunctionID.InfiniteTower:
                Main.StartTowerScene();
                break;
            case EmFunctionID.Warhighest:
                Main.StartEnhanceBattleScene();
                break;
            case EmFunctionID.Arena:
                Main.StartArenaScene();
                break;
            case EmFunctionID.LeiTaiSai:
                UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel");
                break;
        }
    }
}
