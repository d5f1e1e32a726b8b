/*
 * Shows either the bag's equipment or its fragments in one of two grids, and a tab switches
 * between them. Opening the panel registers OnBagUpdated for three kinds of bag data, and closing
 * it removes the same three. Each update rebuilds only the grid of the selected tab.
 */
using UnityEngine;

/// <summary>
/// Equipment list: the equipment in the bag (to strengthen or refine) on the first tab, the
/// equipment fragments (to compose) on the second; both follow the bag's updates.
/// </summary>
public class EquipListPanel : UIPanelCtrlBase
{
    public const int TAB_INDEX_EQUIP = 0;
    public const int TAB_INDEX_FRAGMENT = 1;

    public UITabCtrl tabCtrl;
    public UISuperGrid equipGrid;
    public GameObject equipItemPrefab;
    public UISuperGrid fragmentGrid;
    public GameObject fragmentItemPrefab;

    private int curSelTab;

    protected override void _OnOpen(params object[] obj)
    {
        // Reset to -1 so the next OnTabSelected call gets past its same-tab check and fills a
        // grid, even for the tab that was chosen when the panel last closed.
        curSelTab = -1;
        tabCtrl.SelectTab(TAB_INDEX_EQUIP);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, OnBagUpdated);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, OnBagUpdated);
    }

    public void OnTabSelected(int select)
    {
        // Choosing the tab already shown does nothing, so its grid is not rebuilt.
        if (curSelTab == select)
        {
            return;
        }
        curSelTab = select;
        equipGrid.gameObject.SetActive(select == TAB_INDEX_EQUIP);
        fragmentGrid.gameObject.SetActive(select == TAB_INDEX_FRAGMENT);
        OnBagUpdated();
    }

    /// <summary>
    /// Takes params so it can serve as the data callback and also be called with no arguments;
    /// while curSelTab is still -1 it changes nothing.
    /// </summary>
    void OnBagUpdated(params object[] objs)
    {
        if (curSelTab == TAB_INDEX_EQUIP)
        {
            equipGrid.SetInfoList<EquipDataInfo>(BagDataCenter.GetEquipsInBag(), equipItemPrefab, false, false);
        }
        else if (curSelTab == TAB_INDEX_FRAGMENT)
        {
            fragmentGrid.SetInfoList<FragmentDataInfo>(BagDataCenter.GetFragmentInBag(), fragmentItemPrefab, false, false);
        }
    }
}
