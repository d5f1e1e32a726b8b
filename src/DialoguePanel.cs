/*
 * Shows the current dialogue one entry at a time. _OnOpen needs DialogueLogic.curDialogue, and
 * SetData picks the speech view (type 0) or the storytelling view (type 1) and toggles the
 * background. Each words click reports a guide event and advances curContentIndex. After the last
 * entry it closes the panel, resumes the game if it was paused, and calls DialogueLogic.PlayEnd.
 */
using UnityEngine;

public class DialoguePanel : UIPanelCtrlBase
{
	public DialogueShowCtrl dialogueShowCtrl;

	public DialogueStorytellingCtrl storytellingCtrl;

	public UITextureCtrl dialogueBackGround;

	protected override void _OnOpen(params object[] obj)
	{
		if (DialogueLogic.curDialogue == null)
		{
			Debug.LogError("there is no dialogue to show");
			return;
		}
		dialogueShowCtrl.OnOpen();
		dialogueShowCtrl.PlayBarAnimation();
		dialogueBackGround.gameObject.SetActive(value: false);
		SetData(DialogueLogic.curDialogue);
	}

	protected override void _OnClose()
	{
		if (dialogueShowCtrl != null)
		{
			dialogueShowCtrl.OnClose();
			dialogueShowCtrl.gameObject.SetActive(value: false);
		}
		dialogueBackGround.gameObject.SetActive(value: false);
	}

	private void SetData(DialogueContentGroup dialogue)
	{
		DialogueTemplateVO dialogueTemplateVOByIndex = DialogueLogic.GetDialogueTemplateVOByIndex(dialogue.curContentIndex);
		if (dialogueTemplateVOByIndex != null)
		{
			if (dialogueTemplateVOByIndex.backGroundID == 0)
			{
				dialogueBackGround.gameObject.SetActive(value: false);
			}
			else
			{
				dialogueBackGround.gameObject.SetActive(value: true);
				dialogueBackGround.SetTexture(dialogueTemplateVOByIndex.backGroundID);
			}
			// Pause is called on every entry shown while pauseGame is set, but Resume is called
			// only once, at the end.
			if (DialogueLogic.pauseGame)
			{
				Main.Pause();
			}
			if (dialogueTemplateVOByIndex.dialogueType == 0)
			{
				dialogueShowCtrl.gameObject.SetActive(value: true);
				storytellingCtrl.gameObject.SetActive(value: false);
				// The flag is true for every entry except the last one.
				dialogueShowCtrl.SetData(dialogueTemplateVOByIndex, dialogue.curContentIndex != dialogue.lastContentIndex);
			}
			else if (dialogueTemplateVOByIndex.dialogueType == 1)
			{
				dialogueShowCtrl.gameObject.SetActive(value: false);
				storytellingCtrl.gameObject.SetActive(value: true);
				storytellingCtrl.Show(dialogueTemplateVOByIndex);
			}
		}
	}

	public void OnWordsClicked()
	{
		DialogueContentGroup curDialogue = DialogueLogic.curDialogue;
		if (curDialogue != null)
		{
			// The event argument packs the dialogue and step, so dialogue 12 at step 3 gives 1203.
			BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialogueFinishAWord, curDialogue.dialogueID * 100 + curDialogue.curStep);
			curDialogue.curContentIndex++;
			// The comparison is inclusive, so lastContentIndex itself is still shown.
			if (curDialogue.curContentIndex <= curDialogue.lastContentIndex)
			{
				SetData(curDialogue);
				return;
			}
			CloseClick();
			if (DialogueLogic.pauseGame)
			{
				Main.Resume();
			}
			DialogueLogic.PlayEnd();
		}
	}
}
