/*
 * Opens with a GC_Show_RoleSendGiftRank_Msg and shows its rank list, in the order received, in the
 * send grid built from prefabSendRPItem. OnClick closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRPSendTotalRankPanel : UIPanelCtrlBase
{
    public UISuperGrid sendRPGrid;
    public GameObject prefabSendRPItem;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            SetRPItemGridUI(((GC_Show_RoleSendGiftRank_Msg)obj[0]).clubGiftRankList);
        }
    }
    private void SetRPItemGridUI(List<ClubGiftRankBean> pickRankList)
    {
        sendRPGrid.SetInfoList<ClubGiftRankBean>(pickRankList, prefabSendRPItem);
    }


    public void OnClick()
    {
        CloseClick();
    }
}
