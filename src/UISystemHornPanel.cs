using System.Collections.Generic;

/// <summary>
/// Top banner for system broadcasts (UIHornPanelBase).
/// </summary>
public class UISystemHornPanel : UIHornPanelBase<UISystemHornPanel, TopSystemNotice>
{
    public static List<Broadcast> systemNoticePoolLst => noticePool;
}
