/*
 * Shows the current beginner-guide step, either at once or after a countdown run in Update.
 * SetGuide records the template and chooses the route. Presentation 1 waits for the battle skill
 * bar tween before showing. Presentation 3 plays a tip dialog instead of the pointer. Other values
 * place the pointer. A background click either finishes a non-forced guide or plays a focus effect
 * sized from the pointer to the farthest screen corner.
 */
using UnityEngine;
using FengBao_StaticData;

public class BeginnersGuidePanel : UIPanelCtrlBase
{
	/// <summary>
	/// Set in _OnOpen and cleared in _OnClose, so it is null whenever the panel is closed.
	/// </summary>
	public static BeginnersGuidePanel instance;

	public GuidePointerCtrl guidePointer;

	public GuideFocusEffect focusEffect;

	public GameObject maskBg;

	/// <summary>
	/// Seconds left before a delayed guide shows. Update acts only on the frame this drops to zero
	/// or below.
	/// </summary>
	private float countdown;

	private BeginnersGuideTemplateVO curGuideTmpl;

	private void Update()
	{
		if (countdown > 0f)
		{
			countdown -= Time.deltaTime;
			if (countdown <= 0f)
			{
				// Presentation 1 hands off to the skill bar tween. OnSkillBarTweenFinished shows
				// the guide and then clears this callback.
				if (curGuideTmpl.presentation == 1)
				{
					LevelManagerBattle.battlePanel.skillBarTweenFinishedNotify = OnSkillBarTweenFinished;
					LevelManagerBattle.battlePanel.ShowSkillBar();
				}
				else
				{
					ShowGuide(curGuideTmpl);
				}
			}
		}
	}

	protected override void _OnOpen(params object[] obj)
	{
		instance = this;
		focusEffect.Stop();
		BeginnersGuideTemplateVO curGuideTemplate = BeginnersGuideLogic.GetCurGuideTemplate();
		SetGuide(curGuideTemplate);
	}

	protected override void _OnClose()
	{
		instance = null;
		if (guidePointer != null)
		{
			guidePointer.OnClose();
		}
		// While a countdown is pending, the template is kept. Reopening with the same template is
		// then skipped by SetGuide, so the remaining countdown is not restarted.
		if (countdown <= 0f)
		{
			curGuideTmpl = null;
		}
	}

	public void SetGuide(BeginnersGuideTemplateVO tmpl)
	{
		if (tmpl == null)
		{
			Debug.Log("guideTmpl is null");
		}
		else if (!(tmpl == curGuideTmpl))
		{
			curGuideTmpl = tmpl;
			if (tmpl.presentation == 1)
			{
				if (tmpl.openArgument2 > 0)
				{
					// openArgument2 is in milliseconds, so 1500 gives a delay of 1.5 s.
					countdown = (float)tmpl.openArgument2 / 1000f;
				}
				else
				{
					// A tiny countdown makes Update start the skill bar route on the next frame
					// rather than inside this call.
					countdown = 0.001f;
				}
				maskBg.SetActive(value: false);
				guidePointer.gameObject.SetActive(value: false);
			}
			else if (tmpl.openArgument2 > 0)
			{
				countdown = (float)tmpl.openArgument2 / 1000f;
				maskBg.SetActive(value: false);
				guidePointer.gameObject.SetActive(value: false);
			}
			else
			{
				ShowGuide(tmpl);
			}
		}
	}

	private void ShowGuide(BeginnersGuideTemplateVO guideTmpl)
	{
		maskBg.SetActive(value: true);
		if (guideTmpl.presentation == 3)
		{
			guidePointer.gameObject.SetActive(value: false);
			DialogueLogic.PlayDialog(guideTmpl.tipDialogID, Main.IsInBattle());
		}
		else
		{
			guidePointer.gameObject.SetActive(value: true);
			guidePointer.SetData(guideTmpl);
		}
	}

	public void PlayFocusEffect()
	{
		Vector2 vector = new Vector2(guidePointer.transform.localPosition.x, guidePointer.transform.localPosition.y);
		// Half the UI height and the matching half width give the four screen corners. For
		// activeHeight 720 on a 16:9 screen this is 360 and 640. With the pointer at the origin,
		// the farthest corner is about 734.3 away, so Play receives 734.3/4096, about 0.179.
		float num = (float)UIRoot.list[0].activeHeight * 0.5f;
		float num2 = num * (float)Screen.width / (float)Screen.height;
		float num3 = 0f;
		float sqrMagnitude = new Vector2(0f - num2 - vector.x, num - vector.y).sqrMagnitude;
		if (num3 < sqrMagnitude)
		{
			num3 = sqrMagnitude;
		}
		sqrMagnitude = new Vector2(0f - num2 - vector.x, 0f - num - vector.y).sqrMagnitude;
		if (num3 < sqrMagnitude)
		{
			num3 = sqrMagnitude;
		}
		sqrMagnitude = new Vector2(num2 - vector.x, num - vector.y).sqrMagnitude;
		if (num3 < sqrMagnitude)
		{
			num3 = sqrMagnitude;
		}
		sqrMagnitude = new Vector2(num2 - vector.x, 0f - num - vector.y).sqrMagnitude;
		if (num3 < sqrMagnitude)
		{
			num3 = sqrMagnitude;
		}
		focusEffect.Play(Mathf.Sqrt(num3) / 4096f);
	}

	public void FastOpen()
	{
		// The object is activated before _OnOpen runs. In FastClose, _OnClose runs before the
		// object is deactivated.
		MUtils.SetActive(base.transform, bActive: true);
		_OnOpen();
	}

	public void FastClose()
	{
		_OnClose();
		MUtils.SetActive(base.transform, bActive: false);
	}

	public void OnBgClicked()
	{
		BeginnersGuideTemplateVO curGuideTemplate = BeginnersGuideLogic.GetCurGuideTemplate();
		if (curGuideTemplate != null)
		{
			// The guide counts as non-forced only when the template's isForced is not 1 and the
			// current group is not a newbie forced guide.
			if (curGuideTemplate.isForced != 1 && !BeginnersGuideLogic.curGroup.isNewbieForcedGuide)
			{
				BeginnersGuideLogic.FinishNoneForcementGuideImmediately();
			}
			else
			{
				PlayFocusEffect();
			}
		}
	}

	public void OnSkillBarTweenFinished()
	{
		ShowGuide(curGuideTmpl);
		LevelManagerBattle.battlePanel.skillBarTweenFinishedNotify = null;
	}
}
