/// <summary>
/// Handles equipment replies. Strengthen and auto-strengthen results go to the enhance/refine panel
/// only while its static instance exists, so a reply that arrives with no instance does not reach
/// any panel. Refine info and the three refine-result replies update BagDataCenter. Master
/// activation and deactivation show a tip for the given master id.
/// </summary>
public class EquipGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-装备装备成功
    /// </summary>
    public static void GC_Dress_Equip(GC_Dress_Equip_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-装备卸下成功
    /// </summary>
    public static void GC_Unsnatch_Equip(GC_Unsnatch_Equip_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-一键装备部位成功
    /// </summary>
    public static void GC_QuickDress_Equip(GC_QuickDress_Equip_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-强化装备成功
    /// </summary>
    public static void GC_Streng_Equip(GC_Streng_Equip_Msg msg)
    {
        // The null check skips the UI call when no panel instance exists, for example when the
        // reply arrives after the panel has gone.
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnStrengthenSucced(msg);
        }
    }

    /// <summary>
    /// 游戏GC事件-自动强化装备成功
    /// </summary>
    public static void GC_QuickStreng_Equip(GC_QuickStreng_Equip_Msg msg)
    {
        // Auto-strengthen uses its own panel callback, separate from the single-strengthen one,
        // under the same null check.
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnAutoStrengthenFinished(msg);
        }
    }

    /// <summary>
    /// 游戏GC事件-装备精炼信息
    /// </summary>
    public static void GC_Equip_SuccinctInfo(GC_Equip_SuccinctInfo_Msg msg)
    {
        // The full refine data arrives here; the refine replies below use UpdateEquipRefineDatas
        // instead.
        BagDataCenter.ReceiveEquipRefineDatas(msg);
    }

    /// <summary>
    /// 游戏GC事件-装备提炼返回
    /// </summary>
    public static void GC_Succinct_Equip(GC_Succinct_Equip_Msg msg)
    {
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    /// <summary>
    /// 游戏GC事件-装备保留精炼
    /// </summary>
    public static void GC_SuccinctConfirm_Equip(GC_SuccinctConfirm_Equip_Msg msg)
    {
        // The panel callback runs before BagDataCenter is updated, and the data update runs
        // whether or not the panel exists.
        if (UIEquipEnhanceAndRefiningPanel.instance != null)
        {
            UIEquipEnhanceAndRefiningPanel.instance.OnRefineReplaceSucced();
        }
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    /// <summary>
    /// 游戏GC事件-提升器装备精炼
    /// </summary>
    public static void GC_SuccinctPromotion_Equip(GC_SuccinctPromotion_Equip_Msg msg)
    {
        BagDataCenter.UpdateEquipRefineDatas(msg);
    }

    /// <summary>
    /// 游戏GC事件-装备强化大师激活
    /// </summary>
    public static void GC_EquipMaster_Active(GC_EquipMaster_Active_Msg msg)
    {
        // Activation and deactivation pass the same master id field to two different tip setters.
        EquipmentStrengthenMaster.SetMasterUpTip(msg.equipMasterId);
    }

    /// <summary>
    /// 游戏GC事件-装备强化大师失效
    /// </summary>
    public static void GC_EquipMaster_UnActive(GC_EquipMaster_UnActive_Msg msg)
    {
        EquipmentStrengthenMaster.SetMasterDownTip(msg.equipMasterId);
    }

    #endregion
}
