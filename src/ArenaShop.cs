/// <summary>
/// The arena's shop (City/ArenaShop): the arena tab of the combined shop, which it opens in its place.
/// </summary>
public class ArenaShop : UIPanelCtrlBase
{
    protected override void _OnResume()
    {
        uimgr.ClosePanel(_panelID);
        UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.CombineShopPanel, (int)CombineShopType.ARENASHOP);
    }
}
