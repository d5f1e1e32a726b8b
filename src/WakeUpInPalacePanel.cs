/*
 * Plays a wake-up intro as a chain of callbacks: a black-screen dialogue, the eye-opening
 * animation for openEyeTime seconds, a camera blur animation, and a second dialogue. The chain
 * ends by entering a guide wave and closing the panel. The blur component is enabled on open for
 * the whole sequence.
 */
using UnityEngine;


public class WakeUpInPalacePanel : UIPanelCtrlBase
{
    public GameObject openEyeAnima;
    public int blackScreenDlgId;
    public float openEyeTime;
    public int wakeUpDlgId;

    protected override void _OnOpen(params object[] obj)
    {
        // With blackScreenDlgId at 0 or below nothing starts the chain, so the panel stays open.
        if (blackScreenDlgId > 0)
        {
            DialogueLogic.PlayDialog(blackScreenDlgId, false, OnBlackScreenDlgPlayEnd);
        }

        BlurOptimizedMore blurCamer = UIScreenBackgroundDrag.instance.GetComponent<BlurOptimizedMore>();
        blurCamer.enabled = true;
    }

    protected override void _OnClose()
    {
    }

    public void OnBlackScreenDlgPlayEnd()
    {
        openEyeAnima.SetActive(true);
        Invoke("OnOpenEyeAnimaPlayEnd", openEyeTime);
    }

    public void OnOpenEyeAnimaPlayEnd()
    {
        openEyeAnima.SetActive(false);
        BlurOptimizedMore blurCamer = UIScreenBackgroundDrag.instance.GetComponent<BlurOptimizedMore>();
        blurCamer.PlayBlurAnimation(OnCameraBlurFinished);
    }

    public void OnCameraBlurFinished()
    {
        DialogueLogic.PlayDialog(wakeUpDlgId, false, OnWakeUpDlgPlayEnd);
    }

    public void OnWakeUpDlgPlayEnd()
    {
        BeginnersGuideLogic.EnterNewbeWave(100001);
        CloseClick();
    }
}
