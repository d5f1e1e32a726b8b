/// <summary>
/// The competition's shop (Competition/CompetitionShop, opened with its mall type): the competition tab of the
/// combined shop, which it opens in its place.
/// </summary>
public class CompetitionShop : UIPanelCtrlBase
{
    protected override void _OnResume()
    {
        uimgr.ClosePanel(_panelID);
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.CombineShopPanel, (int)CombineShopType.COMPETITIONSHOP);
    }
}
