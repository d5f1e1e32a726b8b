/*
 * Opens with an item type and gathers the fee templates whose type matches: 4 for Silver, 5 for
 * Diamond, 6 for Energy. It sorts them with the data center's RedPackageSortFunc and shows them in
 * the grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRedPacketSendChoosePanel : UIPanelCtrlBase
{
    public UISuperGrid sendRPGrid;
    public GameObject prefabsendRPItem;

    private int itemType;
    private List<ClubFeeTemplateVO> clubFeeLst = new List<ClubFeeTemplateVO>();

    protected override void _OnOpen(params object[] obj)
    {
        if (obj != null && obj.Length > 0)
        {
            // The first argument must be a boxed int, because unboxing any other type throws.
            itemType = (int)obj[0];   
            SetRPItemGridUI();
        }
    }
    private void SetRPItemGridUI()
    {
        // An item type other than these three skips the fill, so the list keeps its previous
        // contents.
        switch ((EItemType)itemType)
        {
            case EItemType.Silver:
                {
                    StaticDataCenter.GetClubFeeTemplateVOByType(ref clubFeeLst, 4);
                    break;
                }
                
            case EItemType.Diamond:
                {
                    StaticDataCenter.GetClubFeeTemplateVOByType(ref clubFeeLst, 5);
                    break;
                }
            case EItemType.Energy:
                {
                    StaticDataCenter.GetClubFeeTemplateVOByType(ref clubFeeLst, 6);
                    break;
                }
        } 
        clubFeeLst.Sort(ClubRedPacketDataCenter.RedPackageSortFunc);
        sendRPGrid.SetInfoList<ClubFeeTemplateVO>(clubFeeLst, prefabsendRPItem);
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
