using System.Collections.Generic;

/// <summary>
/// Top banner for players' horn broadcasts (UIHornPanelBase).
/// </summary>
public class UIPlayerHornPanel : UIHornPanelBase<UIPlayerHornPanel, TopPlayerNotice>
{
    public static List<Broadcast> playerNoticePoolLst => noticePool;
}
