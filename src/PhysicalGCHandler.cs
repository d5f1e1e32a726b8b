/// <summary>
/// The show and update replies both push physicalInfo to RoleDataCenter and then to
/// StrengthRaiseDataCenter. A free-add reply only raises the feedback event.
/// </summary>
public class PhysicalGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-体力和精力信息
    /// </summary>
    public static void GC_Show_Physical(GC_Show_Physical_Msg msg)
    {
        RoleDataCenter.UpdateRoleStrengthEnergyInfo(msg.physicalInfo);
        StrengthRaiseDataCenter.RefreshStrengthRaiseData(msg.physicalInfo);
    }

    /// <summary>
    /// 游戏GC事件-更新体力和精力
    /// </summary>
    public static void GC_Update_Physical(GC_Update_Physical_Msg msg)
    {
        RoleDataCenter.UpdateRoleStrengthEnergyInfo(msg.physicalInfo);
        // The update path is the same as the show path, so both stores stay in step.
        StrengthRaiseDataCenter.RefreshStrengthRaiseData(msg.physicalInfo);
    }

    /// <summary>
    /// 游戏GC事件-赠送体力
    /// </summary>
    public static void GC_Free_Add_Physical(GC_Free_Add_Physical_Msg msg)
    {
        // The constant 1 is sent as the event data; the message content is not used.
        DynamicDataCenter.ReceiveData(EmDataType.STRENGTH_RAISE_FEEDBACK,1);
    }

    #endregion
}
