/*
 * Opens a tip panel that shows a fixed role texture; OK only closes it, while skip closes it and
 * then calls ReadyToFight on the posted battle panel.
 */
using FengBao_StaticData;
using UnityEngine;

public class EmptyTowerTip : UIPanelCtrlBase
{
    public UITextureCtrl roleImage;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        if (roleImage != null)
        {
            roleImage.SetTexture(9000046);
        }
    }

    public void OnSkipBtnClicked()
    {
        CloseClick();
        UIBattlePostedPanel.instance.ReadyToFight();
    }

    public void OnOkBtnClicked()
    {
        CloseClick();
    }
}
