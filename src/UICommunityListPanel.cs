/*
 * The panel's open step does nothing. ShowEquipDetail opens the global equipment detail for the
 * item id in a compose bag message, and closing removes the refine-data callback.
 */
using UnityEngine;

public class UICommunityListPanel : UIPanelCtrlBase
{
    public UISuperGrid grid;
    public GameObject prefabCommunityItem;
    EquipDataInfo defaultOpenEquip;

    protected override void _OnOpen(params object[] obj)
    {
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, UpdateCommunityItemGridUI);
    }

    public void ShowEquipDetail(params object[] objs)
    {
        // Empty arguments are ignored; otherwise objs[0] must be a GC_Compose_BagInfo_Msg.
        if (objs.Length == 0)
        {
            return;
        }
        GC_Compose_BagInfo_Msg bagData = (GC_Compose_BagInfo_Msg)objs[0];

        UIPanelManagerGlobal.instance.OpenPanel("Global/EquipDetailPanel", bagData.itemId);
    }

    void UpdateCommunityItemGridUI(params object[] objs)
    {
    }
}
