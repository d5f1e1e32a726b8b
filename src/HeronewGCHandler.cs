/// <summary>
/// Stores hero fragment lists, detailed hero lists, decompose results and skills in HeroDataCenter,
/// then raises the matching data event and reruns the red-point checks. The data center is updated
/// first, so listeners of HERO_DATA_LIST or HERO_DEBRIS_DATA_LIST and the red-point checks see the
/// new data. Fragment messages recheck only whether a hero can be composed. The hero-list messages
/// also check for strong equipment. Hero swaps notify the formation panel only when it is open.
/// </summary>
public class HeronewGCHandler
{
    #region Send packet 

    /// <summary>
    /// 游戏GC事件- 英雄碎片列表
    /// </summary>
    public static void GC_HeroFragment_ShowList(GC_HeroFragment_ShowList_Msg msg)
    {
        HeroDataCenter.OnHeroDebrisListReceived(msg.showHeroFragmentList);
        // The event carries no payload, so listeners read the fragments from HeroDataCenter.
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DEBRIS_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
    }

    /// <summary>
    /// 游戏GC事件- 英雄详细列表
    /// </summary>
    public static void GC_HeroDetailedList_Show(GC_HeroDetailedList_Show_Msg msg)
    {
        HeroDataCenter.OnHeroDetailedListReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
        RedPointManager.GetInstance().HeroHasStrongEquip();       
    }

    /// <summary>
    /// 游戏GC事件- 分解英雄
    /// </summary>
    public static void GC_HeroDecomposeList(GC_HeroDecomposeList_Msg msg)
    {
        // Decompose replies raise the same HERO_DATA_LIST event as a full list load, so the hero
        // views refresh the same way.
        HeroDataCenter.OnHeroDecomposeListReceived(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
        RedPointManager.GetInstance().HeroHasStrongEquip();  
    }

    /// <summary>
    /// 游戏GC事件- 英雄技能
    /// </summary>
    public static void GC_HeroSkill_Show(GC_HeroSkill_Show_Msg msg)
    {
        HeroDataCenter.OnHeroSkillDataReceived(msg);
    }

    /// <summary>
    /// 游戏GC事件- 英雄碎片列表更新
    /// </summary>
    public static void GC_Update_HeroFragment_Info(GC_Update_HeroFragment_Info_Msg msg)
    {
        // A fragment update goes through OnUpdateDebrisList but raises the same event and check as
        // the full fragment list.
        HeroDataCenter.OnUpdateDebrisList(msg);
        DynamicDataCenter.ReceiveData(EmDataType.HERO_DEBRIS_DATA_LIST);
        RedPointManager.GetInstance().HeroCanComposite();
    }

    /// <summary>
    /// 游戏GC事件- 兑换英雄碎片
    /// </summary>
    public static void GC_Convert_HeroFragment(GC_Convert_HeroFragment_Msg msg)
    {
        // Shows only a success tip; this handler updates no data.
        UIPopTipsManager.PopText(StormLocalization.Get("commonly_fragment_exchange_success"), true);
    }

    /// <summary>
    /// 英雄替换刷新
    /// </summary>
    public static void GC_Change_Hero(GC_Change_Hero_Msg msg)
    {
        // The formation panel is notified only when its static instance exists.
        if (FormationPanel.instance != null)
            FormationPanel.instance.OnServerReceivedChangeHero();
    }

    /// <summary>
    /// 游戏GC事件-卸下第几位置上的英雄 ping服务器用 
    /// </summary>
    public static void GC_Exchange_Hero_Index(GC_Exchange_Hero_Index_Msg msg)
    {
    }

    #endregion
}
