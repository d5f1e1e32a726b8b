/*
 * Shows the dice count rank list, clearing the grid and then filling it from the given list.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubShakeCubeNumRankPage : MonoBehaviour
{
    public UISuperGrid gridRank;
    public GameObject prefabRankItem;
    public void OpenPanel(List<ClubDiceRoleBean> rankMsg)
    {
        this.gameObject.SetActive(true);
        RefreshRankGrid(rankMsg);
    }
    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }
    public void RefreshRankGrid(List<ClubDiceRoleBean> rankMsg)
    {
        gridRank.ClearObjList();
        gridRank.SetInfoList(rankMsg, prefabRankItem, false);
    }
}
