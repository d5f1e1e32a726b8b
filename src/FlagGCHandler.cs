/// <summary>
/// Forwards the god beast data and the beast soul data to GodBeastDataCenter. The Get messages load
/// full lists through the Received callbacks, and the Update messages apply later changes through
/// the Updated callbacks.
/// </summary>
public class FlagGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-装备进阶信息
    /// </summary>
    public static void GC_Install_Flag(GC_Install_Flag_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-圣碑升星信息
    /// </summary>
    public static void GC_Compose_Flag(GC_Compose_Flag_Msg msg)
    {
    }

    public static void GC_Compose_All_Flag(GC_Compose_All_Flag_Msg msg)
    {
    }

    /// <summary>
    /// 游戏GC事件-获取神兽数据
    /// </summary>
    public static void GC_Get_PetList(GC_Get_PetList_Msg msg)
    {
        // This is the initial beast list; GC_Update_PetList later sends changes through
        // OnBeastDataUpdated.
        GodBeastDataCenter.OnBeastDataReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-更新神兽数据
    /// </summary>
    public static void GC_Update_PetList(GC_Update_PetList_Msg msg)
    {
        GodBeastDataCenter.OnBeastDataUpdated(msg);
    }

    /// <summary>
    /// 游戏GC事件-获取神兽圣魂数据
    /// </summary>
    public static void GC_Get_FlagList(GC_Get_FlagList_Msg msg)
    {
        // The flag list messages carry the beast soul data, so they go to GodBeastDataCenter and
        // not to a separate flag store.
        GodBeastDataCenter.OnBeastSoulDataReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-更新神兽圣魂数据
    /// </summary>
    public static void GC_Update_FlagList(GC_Update_FlagList_Msg msg)
    {
        GodBeastDataCenter.OnBeastSoulDataUpdated(msg);
    }

    #endregion
}
