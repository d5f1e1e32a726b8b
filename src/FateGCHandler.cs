/// <summary>
/// Forwards the activated hero fate data to HeroDataCenter, which stores it for the hero views.
/// </summary>
public class FateGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-已经激活的缘分信息
    /// </summary>
    public static void GC_Update_HeroFate_Info(GC_Update_HeroFate_Info_Msg msg)
    {
        HeroDataCenter.OnHeroFateDataReceived(msg);
    }

    #endregion
}
