using UnityEngine;

/// <summary>
/// Betting of the competition: the signed-up roles, one of them chosen by a tap, and an ordinary (type 1) or senior
/// (type 2) bet on it; it shows the role's bets made and the bets of each type on all roles.
/// </summary>
public class CompetitionBetPanel : UIPanelCtrlBase
{
    public UISuperGrid roleGrid;
    public GameObject roleItemPrefab;
    public UILabel bettingCountLabel;
    public UILabel type1CountLabel;
    public UILabel type2CountLabel;

    private long chosenRoleKey;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        chosenRoleKey = 0;
        roleGrid.SetCallBackFunction(gameObject, "OnRoleClicked");
        DynamicDataCenter.RequestData(EmDataType.Competition_BetRoleInfo, OnBetRoleInfoReceived);
        ContestCGMessage.CG_Get_SignupRoleList();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_BetRoleInfo, OnBetRoleInfoReceived);
        // The main field page hid itself when it opened this panel.
        UIPanelManagerLocal.instance.GetPanelCtrl<CompetitionPanel>("Competition/CompetitionPanel").mainFieldPage.gameObject.SetActive(true);
        UIPanelManagerLocal.instance.OpenPanel("Competition/CompetitionPanel", 0);
    }

    private void OnBetRoleInfoReceived(params object[] param)
    {
        // A bet's reply brings only the role's own count; the counts of each type come with the list.
        if (CompetitionDataCenter.BetRoleSuccess)
        {
            ContestCGMessage.CG_Get_SignupRoleList();
        }
        roleGrid.SetInfoList(CompetitionDataCenter.betRoleInfoList, roleItemPrefab);
        for (int i = 0; i < CompetitionDataCenter.betRoleInfoList.Count; i++)
        {
            roleGrid.GetItemObjectByDataIndex(i).GetComponent<CompetitionRoleCtrl>().SetData(CompetitionDataCenter.betRoleInfoList[i]);
        }
        bettingCountLabel.text = CompetitionDataCenter.bettingCount.ToString();
        type1CountLabel.text = CompetitionDataCenter.type1_bettingCount.ToString();
        type2CountLabel.text = CompetitionDataCenter.type2_bettingCount.ToString();
    }

    public void OnRoleClicked(UISuperGridItemCtrl item)
    {
        chosenRoleKey = CompetitionDataCenter.betRoleInfoList[item.nDataIndex].roleKey;
        roleGrid.SelectItem(item.nDataIndex);
    }

    public void OnOrdinaryBetClicked()
    {
        ContestCGMessage.CG_Contest_Betting(chosenRoleKey, 1);
    }

    public void OnSeniorBetClicked()
    {
        ContestCGMessage.CG_Contest_Betting(chosenRoleKey, 2);
    }
}
