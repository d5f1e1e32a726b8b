/*
 * Shows the tutorial tip configured for the current wave, with optional picture, and pauses the
 * game until it is clicked away.
 */
using UnityEngine;
using FengBao_StaticData;


public class BattleTutorialCtrl : MonoBehaviour
{

    public UILabel tipText;
    public UITextureCtrl tipTexture;
    
    public void ShowTutorial()
    {
        BattleTipsTemplateVO templateVO = BattleTipsTemplateVODataCenter.GetTemplateVO(Main.waveID, false);
        // When the wave has no tutorial template, nothing is shown and the game is not paused.
        if (templateVO == null)
            return;
        tipText.text = StormLocalization.Get(templateVO.tipsID);
        if (tipTexture != null)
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
