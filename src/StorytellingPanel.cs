/*
 * Shows a story line with a typewriter effect, optionally after a background fade. _OnOpen needs
 * the text in obj[0] and takes an optional bool in obj[1] that asks for the fade. Without the
 * fade, OnBgTweenerFinished runs at once, showing the text and close tip and restarting the
 * typewriter.
 */
using UnityEngine;

/// <summary>
/// 剧情对话
/// </summary>
public class StorytellingPanel : UIPanelCtrlBase
{
    public UILabel labelText;
    public TypewriterEffect typeEffect;
    public TweenAlpha bgTweener;
    public GameObject closeTip;

    private bool isBgTweenFinished;

    protected override void _OnOpen(params object[] obj)
    {
        labelText.gameObject.SetActive(false);
        labelText.text = (string)obj[0];
        bool showBgTween = false;
        if (obj.Length >= 2)
            showBgTween = (bool)obj[1];

        if (showBgTween)
        {
            bgTweener.ResetToBeginning();
            bgTweener.PlayForward();
            closeTip.SetActive(false);
            isBgTweenFinished = false;
        }
        else
        {
            OnBgTweenerFinished();
        }
    }

    protected override void _OnClose()
    {
    }

    public void OnBgTweenerFinished()
    {
        closeTip.SetActive(true);
        labelText.gameObject.SetActive(true);
        typeEffect.ResetToBeginning();
        isBgTweenFinished = true;
    }

    /// <summary>
    /// Clicks are ignored until the background is done. A running typewriter is finished first, and
    /// the next click ends the prologue if the beginner guide is not yet finished.
    /// </summary>
    public void OnClick()
    {
        if (!isBgTweenFinished)
            return;

        if (typeEffect.isActive)
        {
            typeEffect.Finish();
        }
        else
        {
            if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
            {
                CloseClick(); // 必须先关闭，否则第一场战斗会crash
                BattleFieldDataCenter.StartFirstBattle();
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.GamePrologueFinished);
            }
            else
            {
                Debug.LogWarning("StoryTellingPanel.OnClick: unhandled");
            }
        }
    }
}
