/*
 * Opens the shop's single tab and sets the normal and gray role images to the same texture, then
 * closes the tab with the panel.
 */
using UnityEngine;

public class UIClubShakeDiceShopPanel : UIPanelCtrlBase
{
    public UIShopTab tab1;
    public UITextureCtrl roleImage;
    public UITextureCtrl roleImage_Gray;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        tab1.OnOpen();
        if (roleImage != null)
        {
            roleImage.SetTexture(9000046);
        }
        if (roleImage_Gray != null)
        {
            roleImage_Gray.SetTexture(9000046);
        }
    }


    protected override void _OnClose()
    {
        base._OnClose();
        tab1.OnClose();
    }
}
