/*
 * Shows the club dice rank list; clicking a club owner's head requests that club's image by its
 * club id.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIClubShakeCubeClubRankPage : MonoBehaviour 
{
    public UISuperGrid gridRank;
    public GameObject prefabRankItem;
    public void OpenPanel(List<ClubDiceRankBean> rankMsg)
    {
        this.gameObject.SetActive(true);
        RefreshRankGrid(rankMsg);
    }
    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }
    public void RefreshRankGrid(List<ClubDiceRankBean> rankMsg)
    {
        // Cleared before refilling, so repeated calls replace the rows instead of adding to them.
        gridRank.ClearObjList();
        gridRank.SetInfoList(rankMsg, prefabRankItem, false);
        gridRank.SetCallBackFunction(gameObject, "OnClubOwnHeadClicked");
    }
    public void OnClubOwnHeadClicked(UIDiceClubRankItemCtrl item)
    {
        ClubDiceCGMessage.CG_Club_Show_Image(item.rankData.clubId, true);
    }
}
