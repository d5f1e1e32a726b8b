/*
 * Opens with a GC_Show_RoleSendGiftRank_Msg. It passes the message's rank list to the grid
 * unsorted, since each row reads its own rank field. Both click handlers just close the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRPPickTotalRankPanel : UIPanelCtrlBase
{
    public UISuperGrid pickRPGrid;
    public GameObject prefabPickRPItem;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            SetRPItemGridUI(((GC_Show_RoleSendGiftRank_Msg)obj[0]).clubGiftRankList);
        }
    }
    private void SetRPItemGridUI(List<ClubGiftRankBean> pickRankList)
    {
        pickRPGrid.SetInfoList<ClubGiftRankBean>(pickRankList, prefabPickRPItem);
    }



    public void OnClickClose()
    {
        CloseClick();
    }

    public void OnClick()
    {
        CloseClick();
    }
}
