/// <summary>
/// Hands beginner guide data to BeginnersGuideLogic, and the opened-function list with its later
/// additions to RoleDataCenter.
/// </summary>
public class NewguideGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-向服务器获取新手引导数据
    /// </summary>
    public static void GC_Load_Newguide(GC_Load_Newguide_Msg msg)
    {
        BeginnersGuideLogic.OnGuideDataReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-获取已开启功能列表
    /// </summary>
    public static void GC_Load_OpenFunction(GC_Load_OpenFunction_Msg msg)
    {
        // The full list of opened functions arrives here.
        RoleDataCenter.OnOpenedFunctionDataReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件-更新服务器已开启功能列表
    /// </summary>
    public static void GC_Update_OpenFunction(GC_Update_OpenFunction_Msg msg)
    {
        // Later openings come through a separate callback, so they are applied on top of the
        // loaded list.
        RoleDataCenter.OnNewFunctionOpened(msg);
    }

    /// <summary>
    /// 游戏GC事件- 检测是否开启哪些功能
    /// </summary>
    public static void GC_Check_OpenFunction(GC_Check_OpenFunction_Msg msg)
    {
    }

    #endregion
}
