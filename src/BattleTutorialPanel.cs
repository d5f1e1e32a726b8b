/*
 * Panel version of the wave tutorial tip. It fills its text and optional picture from the current
 * wave's template and pauses the game; clicking, or the panel being paused, hides it and resumes.
 */
using UnityEngine;
using FengBao_StaticData;

public class BattleTutorialPanel : UIPanelCtrlBase
{

    public UILabel tipText;
    public UITextureCtrl tipTexture;

    protected override void _OnOpen(params object[] obj)
    {
        ShowTutorial();
    }

    protected override void _OnPause()
    {
        // Pausing the panel dismisses it, which also resumes the game.
        OnClick();
    }

    public void ShowTutorial()
    {
        BattleTipsTemplateVO templateVO = BattleTipsTemplateVODataCenter.GetTemplateVO(Main.waveID, false);
        if (templateVO == null)
            return;
        tipText.text = StormLocalization.Get(templateVO.tipsID);
        if (tipTexture!=null)
            tipTexture.SetTexture(templateVO.pictureID);
        gameObject.SetActive(true);
        Main.Pause();
    }



    public void OnClick()
    {
        if (tipTexture != null)
            tipTexture.ReleaseTexture();
        gameObject.SetActive(false);
        Main.Resume();
    }
}
