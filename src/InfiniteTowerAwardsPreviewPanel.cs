/// <summary>
/// The awards preview of a tower floor (InfiniteTowerPanel's current-floor award button), opened with the floor: its
/// page shows the floor's three star tiers.
/// </summary>
public class InfiniteTowerAwardsPreviewPanel : UIPanelCtrlBase
{
    public InfiniteTowerPanelAwardsPreviewPage page;

    protected override void _OnOpen(params object[] obj)
    {
        page.gameObject.SetActive(true);
        page.SetData((int)obj[0]);
    }
}
