/*
 * Opens with a GC_Show_GiftRewardInfo_Msg as the first argument. It sorts the message's reward
 * list by item count, highest first, and hands it to the grid, whose rows take their displayed
 * rank from list position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRPPickRankListPanel : UIPanelCtrlBase
{

    public UISuperGrid sendRPGrid;
    public GameObject prefabPickRPItem;

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            List<ClubGiftRewardBean> posDigMineralList = ((GC_Show_GiftRewardInfo_Msg)obj[0]).clubGiftRewardList;
            // The sort reorders the message's own list in place, and List.Sort is unstable, so
            // entries with equal itemNum may land in either order.
            posDigMineralList.Sort(SortRank);
            SetRPItemGridUI(posDigMineralList);
        }
    }
    private static int SortRank(ClubGiftRewardBean beanA, ClubGiftRewardBean beanB)
    {
        // Negating CompareTo reverses ascending order: with counts 50 and 20 this returns -1 * 1 =
        // -1, so 50 comes first.
        return -1 * beanA.itemNum.CompareTo(beanB.itemNum);
    }
   
    private void SetRPItemGridUI(List<ClubGiftRewardBean> clubGiftRankList)
    {
        sendRPGrid.SetInfoList<ClubGiftRewardBean>(clubGiftRankList, prefabPickRPItem, false, true);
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
