/// <summary>
/// Shown once the growth fund has been bought.
/// </summary>
public class GrowthFundResultPanel : UIPanelCtrlBase
{
}
