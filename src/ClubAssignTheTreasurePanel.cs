/*
 * Lets the user pick which club member receives a boss warehouse item. Opening the panel with a
 * count and an item key subscribes to the member-list callback and then requests the list. The
 * grid is filled when the list arrives. Clicking a member sends the item to that member's uid and
 * closes the panel. Closing removes the subscription.
 */
using UnityEngine;

public class ClubAssignTheTreasurePanel : UIPanelCtrlBase
{

    public UISuperGrid allClubMemberGrid;
    public GameObject prefabMemberItem;

    private int count;
    private long key;

    protected override void _OnOpen(params object[] obj)
    {
        // With any other argument count, count and key stay unset and the member request is
        // skipped, so the grid stays empty.
        if (obj.Length != 2)
        {
            return;
        }

        count = (int)obj[0];
        key = (long)obj[1];

        ClubDataCenter.clubMemberReceivedCallBack += UpdateClubMemberGridUI;
        ClubDataCenter.RequestClubMemberLstInfo(false);
    }

    private void UpdateClubMemberGridUI(params object[] obj)
    {
        if (ClubDataCenter.myClubMemberList == null)
        {
            return;
        }
        allClubMemberGrid.SetInfoList<ClubMemberInfoBean>(ClubDataCenter.myClubMemberList, prefabMemberItem, false,false);
        allClubMemberGrid.SetCallBackFunction(gameObject, "OnClubMemberItemClicked");
    }


    public void OnClubMemberItemClicked(ClubMemberItemCtrl ctrl)
    {
        if (ctrl != null && ctrl.clubMemberInfo != null)
        {
            ClubBossDataCenter.CurSellCount = count;
            ClubbossCGMessage.CG_ClubBoss_Send_Item(key, count, ctrl.clubMemberInfo.uid);
            CloseClick();
        }
    }

    protected override void _OnClose()
    {
        base._OnClose();
        ClubDataCenter.clubMemberReceivedCallBack -= UpdateClubMemberGridUI;
    }
}
