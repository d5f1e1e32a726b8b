/// <summary>
/// Forwards the full function switch list, and its later updates, to FunctionOpenMgr. An update
/// passes only offOnDataList.
/// </summary>
public class OffonGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-返回开启的功能列表
    /// </summary>
    public static void GC_Offon(GC_Offon_Msg msg)
    {
        FunctionOpenMgr.ReceiveFunctionList(msg);
    }

    /// <summary>
    /// 游戏GC事件-返回开启的动态功能列表
    /// </summary>
    public static void GC_Update_Offon(GC_Update_Offon_Msg msg)
    {
        FunctionOpenMgr.UpdateFunctionOffon(msg.offOnDataList);
    }

    #endregion
}
