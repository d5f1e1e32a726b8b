/*
 * Shows a narration line. Show loads the text with its label hidden, then either fades the
 * background in or goes straight to OnBgTweenerFinished, which reveals the text and restarts the
 * typewriter. Clicks do nothing until then; after that, a click first completes any typing, and
 * the next click advances the panel.
 */
using UnityEngine;

public class DialogueStorytellingCtrl : MonoBehaviour 
{
	public DialoguePanel dialoguePanel;
	public UILabel labelText;
	public TypewriterEffectEx typeEffect;
	public TweenAlpha bgTweener;
	public GameObject closeTip;

	private bool isBgTweenFinished;

	public void Show( DialogueTemplateVO tmpl, bool fadeBg = true )
	{
		// Completes any typing still running from the previous line before its text is replaced.
		typeEffect.Finish();

		labelText.gameObject.SetActive(false);
		labelText.text = StormLocalization.Get( tmpl.textID );

		if( fadeBg )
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

	public void OnBgTweenerFinished()
	{
		closeTip.SetActive(true);
		labelText.gameObject.SetActive(true);
		typeEffect.ResetToBeginning();

		isBgTweenFinished = true;
	}

	public void OnClick()
	{
		if( !isBgTweenFinished )
		{
			return;
		}

		if( typeEffect.isActive )
		{
			typeEffect.Finish();
			return;
		}

		dialoguePanel.OnWordsClicked();
	}
}
