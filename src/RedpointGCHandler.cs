/// <summary>
/// Hands the server's red-point sync message to the RedPointManager singleton, which handles it.
/// </summary>
public class RedpointGCHandler
{
    #region Send packet


   /// <summary>
   /// 游戏GC事件- 数据同步 
   /// </summary>
    public static void GC_Red_Point(GC_Red_Point_Msg msg)
    {
        RedPointManager.GetInstance().HandleRedPointMessage(msg);
    }



    #endregion
}
