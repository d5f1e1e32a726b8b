/// <summary>
/// Handles recruit replies. Show data goes to RecruitDataCenter and drives the free-recruit red
/// point and notification. Special recruits raise a data event. A normal recruit result either
/// opens the result panel directly after a hero gift bag use or is passed to RecruitDataCenter.
/// </summary>
public class RecruitGCHandler
{
    #region Send packet

    /// <summary>
    /// 游戏GC事件-显示招募
    /// </summary>
    public static void GC_Show_Recruit(GC_Show_Recruit_Msg msg)
    {
        RecruitDataCenter.ShowRecruit(msg);
        RedPointManager.GetInstance().RecruitCanFree();
        // The notification's cooldown is taken from the entry at index 1 of recruitList.
        NotificationManager.GetInstance().NotifyFreeRecruit(msg.recruitList[1].freeCdTime);
    }

    /// <summary>
    /// 游戏GC事件-必得英雄抽取
    /// </summary>
    public static void GC_Hero_Recruit_Specially(GC_Hero_Recruit_Specially_Msg msg)
    {
        DynamicDataCenter.ReceiveData (EmDataType.RECRUIT_SPECIALLY_HERO,msg);
    }

    /// <summary>
    /// 游戏GC事件-英雄招募
    /// </summary>
    public static void GC_Hero_Recruit(GC_Hero_Recruit_Msg msg)
    {
        // After a hero gift bag use, the result panel is opened directly and
        // RecruitDataCenter.HeroRecruit is skipped.
        if(BagDataCenter.isHeroGiftBagUsed)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/RecruitResultUIpanel", msg, false);
            // The flag is reset, so the next recruit reply takes the normal path.
            BagDataCenter.isHeroGiftBagUsed = false;
            return;
        }

        RecruitDataCenter.HeroRecruit(msg);
    }
    #endregion
}
