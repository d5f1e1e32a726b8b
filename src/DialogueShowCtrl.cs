/*
 * Runs the on-screen dialogue box: the top and bottom bars slide in, then the current line's text
 * fades in, up to three choice labels appear, and the left, right or center speaker portrait is
 * shown. PlayBarAnimation starts the bar slide. Until that slide ends, SetData only stores its
 * template and blanks the labels. When the slide ends, SetData is called again with the stored
 * template so the line is actually shown. A change of speaker starts a cross fade: the old
 * portrait slides out and fades while the new one slides in after a delay. Bars, portraits and
 * text all advance from Update on unscaled time, capped at 0.05 s per frame. Choice clicks decode
 * the choice value into an action type and a value and pass them to DialogueLogic.
 */
using UnityEngine;

public class DialogueShowCtrl : MonoBehaviour
{
	/// <summary>
	/// Matched against tmpl.position in SetData; a position that is neither left nor right takes
	/// the center branch there.
	/// </summary>
	public const int ALIGNMENT_LEFT = 0;
	public const int ALIGNMENT_RIGHT = 1;
	public const int ALIGNMENT_CENTER = 2;

	public DialoguePanel dialoguePanel;

	public ExpressionAndTextCtrl expressWords;
	public UILabel labelSpeakNameL;
	public UILabel labelSpeakNameR;
	
	//dialogue photo
	public UITextureCtrl leftSpeakerTexture;
	public UITextureCtrl rightSpeakerTexture;
	public UITextureCtrl centerSpeakerTexture;

	public TypewriterEffectEx typewriter;
	public GameObject indicator;

	public UISprite topBar;
	public UISprite bottomBar;
		
	/// <summary>
	/// Starting offsets of the bars. The top bar starts this far above zero and the bottom bar
	/// barMoveStartPosB below zero; both reach zero when the bar animation ends.
	/// </summary>
	public float barMoveStartPosT = 30;
	public float barMoveStartPosB = 100;

	public float barAnimaDuration;

	/// <summary>
	/// Horizontal slide distance of a portrait during the cross fade; its sign is chosen in
	/// SetFadeInOut.
	/// </summary>
	public float textureMoveDist = 100;

	public float textureFadeInDuration;
	public float textureFadeOutDuration;
	/// <summary>
	/// Delay in seconds before the incoming portrait starts to move. The outgoing portrait starts
	/// moving at once.
	/// </summary>
	public float textureFadeInStartTime;
	/// <summary>
	/// Sampled with the incoming portrait's fade-in progress, which starts at 0, to give that
	/// portrait's alpha.
	/// </summary>
	public AnimationCurve textureAlphaCurve;

	public float textFadeInDuration;
	
	private DialogueTemplateVO dlgTmpl;
	private bool isLast;

	private bool isPlayBarAnima;
	private float barAnimaTimer;

	private bool isTextureFadeInOut;
	private float textureFadeInOutTimer;

	private UITextureCtrl mFadeInTexture;
	private float mFadeInTexutreMoveX; 
	private float mFadeInTexutreStartX; 
	private UITextureCtrl mFadeOutTexture;
	private float mFadeOutTextureMoveX;
	private float mFadeOutTextureStartX;

	/// <summary>
	/// Position and photo id of the last line shown. OnOpen sets both to -1, so the first line
	/// counts as a portrait change for any non-negative position or id.
	/// </summary>
	private int preTextureID;
	private int preTexturePos;

	private bool isTextFadeIn;
	private float textFadeInTimer;
	private UIWidget wordWidget;

	/// <summary>
	/// Set false by PlayBarAnimation and true when the bar slide ends; while it is false, SetData
	/// only caches its arguments.
	/// </summary>
	private bool couldShowDialogue;

	public UIGrid grid;
	public UILabel labelChoiceA;
	public UILabel labelChoiceB;
	public UILabel labelChoiceC;


	public void OnOpen()
	{
		UIRoot root = UIRoot.list[0];
		// Screen width in UIRoot units, worked out in integer arithmetic: for example 720 * 1920 /
		// 1080 = 1280. Each bar gets 5 more units than that.
		float fitHeight = root.activeHeight * Screen.width / Screen.height;
		topBar.width = (int)fitHeight + 5;
		bottomBar.width = (int)fitHeight + 5;

		// Cached for the text fade, which writes this widget's alpha every frame.
		wordWidget = expressWords.GetComponent<UIWidget>();

		preTextureID = -1;
		preTexturePos = -1;
	}

	public void OnClose()
	{
		// Frees all three portraits, whichever one was last shown.
		leftSpeakerTexture.ReleaseTexture();
		rightSpeakerTexture.ReleaseTexture();
		centerSpeakerTexture.ReleaseTexture();
	}

	/// <summary>
	/// The three animations run independently; each one returns at once while its flag is off.
	/// </summary>
	void Update()
	{
		UpdateBarAnimation();
		UpdateTextrureFade();
		UpdateTextFadeIn();
	}

	private void UpdateBarAnimation()
	{
		if( !isPlayBarAnima )
		{
			return;
		}

		// Unscaled time keeps the slide running while Time.timeScale is 0. The 0.05 cap means a
		// long frame advances the slide by at most 0.05 s.
		float delta = Time.unscaledDeltaTime > 0.05f ? 0.05f : Time.unscaledDeltaTime;
		barAnimaTimer += delta;

		float progress = 1f;
		// Progress stays at 1 once the timer passes the duration, so the last frame lands exactly
		// on zero offset. For example, with a duration of 0.5 and a timer of 0.25, the top bar
		// sits at barMoveStartPosT * 0.5.
		if( barAnimaTimer < barAnimaDuration )
		{
			progress = barAnimaTimer / barAnimaDuration;
		}

		float offset = barMoveStartPosT * (1 - progress);
		topBar.transform.localPosition = new Vector3( 0, offset, 0 );
		
		offset = barMoveStartPosB * (1 - progress);
		bottomBar.transform.localPosition = new Vector3( 0, -offset, 0 );

		if( barAnimaTimer >= barAnimaDuration )
		{
			isPlayBarAnima = false;
			couldShowDialogue = true;

			// Replays the template cached by SetData during the slide; couldShowDialogue is now
			// true, so this time the line is displayed.
			SetData( dlgTmpl, isLast );
		}
	}

	private void UpdateTextrureFade()
	{
		if( !isTextureFadeInOut )
		{
			return;
		}

		float delta = Time.unscaledDeltaTime > 0.05f ? 0.05f : Time.unscaledDeltaTime;
		textureFadeInOutTimer += delta;

		float progress = 1f;
		float offset = 0;
		// Null when the new speaker is centered; then only the incoming portrait animates.
		if( mFadeOutTexture != null )
		{
			if( textureFadeInOutTimer < textureFadeOutDuration )
			{
				progress = textureFadeInOutTimer / textureFadeOutDuration;
			}

			// The outgoing portrait moves from 0 by mFadeOutTextureMoveX while its alpha falls
			// linearly. With a move of 100 at progress 0.5, it is at x 50 with alpha 0.5.
			offset = mFadeOutTextureMoveX * progress + mFadeOutTextureStartX;
			mFadeOutTexture.transform.localPosition = new Vector3( offset, 0, 0 );
			mFadeOutTexture.uiTexture.alpha = 1 - progress;
		}

		// The incoming portrait waits until textureFadeInStartTime has passed, while the fade-out
		// above keeps running.
		if( textureFadeInOutTimer <= textureFadeInStartTime )
		{
			return;
		}

		if( mFadeInTexture != null )
		{
			// With a start time of 0.2, a duration of 0.4 and a timer of 0.4, progress is 0.5.
			// With dir 100, x = 100 * 0.5 - 100 = -50; the portrait reaches 0 when progress
			// reaches 1.
			progress = (textureFadeInOutTimer - textureFadeInStartTime) / textureFadeInDuration;
			offset = mFadeInTexutreMoveX * progress + mFadeInTexutreStartX; 
			mFadeInTexture.transform.localPosition = new Vector3( offset, 0, 0 );
			mFadeInTexture.uiTexture.alpha = textureAlphaCurve.Evaluate(progress);
		}

		// The cross fade ends when the incoming portrait's window is over, whatever
		// textureFadeOutDuration is.
		if( textureFadeInOutTimer >= (textureFadeInStartTime + textureFadeInDuration) )
		{
			isTextureFadeInOut = false;
		}
	}

	private void UpdateTextFadeIn()
	{
		if( !isTextFadeIn )
		{
			return;
		}

		float delta = Time.unscaledDeltaTime > 0.05f ? 0.05f : Time.unscaledDeltaTime;
		textFadeInTimer += delta;

		// Alpha grows linearly: with a duration of 0.5 and a timer of 0.25, alpha is 0.5.
		wordWidget.alpha = textFadeInTimer / textFadeInDuration;

		if( textFadeInTimer >= textFadeInDuration )
			isTextFadeIn = false;
	}

	/// <summary>
	/// Call this before the first SetData. SetData then holds the line back until the bars arrive.
	/// </summary>
	public void PlayBarAnimation()
	{
		barAnimaTimer = 0;
		isPlayBarAnima = true;

		couldShowDialogue = false;
	}

	/// <summary>
	/// Snaps both portraits to their start x before Update moves them, so a cross fade that
	/// restarts part-way begins from a fixed position.
	/// </summary>
	private void PlayTextureFadeInOutAnimation()
	{
		if( mFadeInTexture != null )
		{
			mFadeInTexture.transform.localPosition = new Vector3( mFadeInTexutreStartX, 0, 0 );
		}
		if( mFadeOutTexture != null )
		{
			mFadeOutTexture.transform.localPosition = new Vector3( mFadeOutTextureStartX, 0, 0 );
		}

		textureFadeInOutTimer = 0;
		isTextureFadeInOut = true;
	}

	/// <summary>
	/// Alpha drops to 0 here so the new text is hidden on the same frame it is assigned.
	/// </summary>
	private void PlayTextFadeInAnimation()
	{
		textFadeInTimer = 0;
		isTextFadeIn = true;

		wordWidget.alpha = 0;
	}

	/// <summary>
	/// Stores the template and the last-line flag on every call, even while the bars are still
	/// moving, so UpdateBarAnimation can show the line later.
	/// </summary>
	public void SetData( DialogueTemplateVO tmpl, bool _isLast )
	{
		if( tmpl == null )
		{
			return;
		}

		dlgTmpl = tmpl;
		isLast = _isLast;

		// While the bars are animating, hide every name, text, indicator and choice and wait for
		// UpdateBarAnimation to call back.
		if( !couldShowDialogue )
		{
			labelSpeakNameL.gameObject.SetActive( false );
			labelSpeakNameR.gameObject.SetActive( false );

			labelSpeakNameL.text = string.Empty;
			labelSpeakNameR.text = string.Empty;
			expressWords.SetText( string.Empty );
			indicator.SetActive( false );
			labelChoiceA.gameObject.SetActive(false);
			labelChoiceB.gameObject.SetActive(false);
			labelChoiceC.gameObject.SetActive(false);

			return;
		}

		// Hides the widget before the text is swapped in, so the new line never shows at full
		// alpha.
		wordWidget.alpha = 0;
		expressWords.SetText( StormLocalization.Get( tmpl.textID ) );
		// The indicator appears only for the line flagged as last.
		indicator.SetActive( isLast );
		PlayTextFadeInAnimation();

		bool showChoicePanel = false;
		// A choice is shown only when its encoded value is positive; DealWithChoice decodes that
		// value.
		labelChoiceA.gameObject.SetActive(tmpl.choiceA > 0);
		labelChoiceB.gameObject.SetActive(tmpl.choiceB > 0);
		labelChoiceC.gameObject.SetActive(tmpl.choiceC > 0);
		if (tmpl.choiceA > 0)
		{
			labelChoiceA.text = StormLocalization.Get(tmpl.choiceATextID);
			showChoicePanel = true;
		}

		if (tmpl.choiceB > 0)
		{
			labelChoiceB.text = StormLocalization.Get(tmpl.choiceBTextID);
			showChoicePanel = true;
		}

		if (tmpl.choiceC > 0)
		{
			labelChoiceC.text = StormLocalization.Get(tmpl.choiceCTextID);
			showChoicePanel = true;
		}
		// The grid is re-laid out only when at least one choice label is active.
		if (showChoicePanel){
			grid.Reposition();
		}

		// Compared before the stored values are overwritten. If both the position and the photo id
		// repeat, the cross fade is skipped.
		bool isSameTexture = tmpl.position == preTexturePos && tmpl.speakerPhotoID == preTextureID;
		preTexturePos = tmpl.position;
		preTextureID = tmpl.speakerPhotoID;

		// A side speaker keeps both side portraits active so the other side can fade out; a
		// centered speaker hides both.
		leftSpeakerTexture.gameObject.SetActive( tmpl.position != ALIGNMENT_CENTER );
		rightSpeakerTexture.gameObject.SetActive( tmpl.position != ALIGNMENT_CENTER );
		centerSpeakerTexture.gameObject.SetActive( tmpl.position == ALIGNMENT_CENTER );

		labelSpeakNameL.gameObject.SetActive( tmpl.position == ALIGNMENT_LEFT );
		labelSpeakNameR.gameObject.SetActive( tmpl.position == ALIGNMENT_RIGHT );

		if( tmpl.position == ALIGNMENT_LEFT )
		{
			leftSpeakerTexture.SetTexture( dlgTmpl.speakerPhotoID );
			labelSpeakNameL.text = StormLocalization.Get( dlgTmpl.speakerNameID );
			// Passing false gives a positive distance: the left portrait slides from
			// -textureMoveDist to 0, and the right one slides from 0 to +textureMoveDist.
			SetFadeInOut( leftSpeakerTexture, rightSpeakerTexture, false );
		}
		else if( tmpl.position == ALIGNMENT_RIGHT )
		{
			rightSpeakerTexture.SetTexture( dlgTmpl.speakerPhotoID );
			labelSpeakNameR.text = StormLocalization.Get( dlgTmpl.speakerNameID );
			// Passing true flips the sign: the right portrait comes in from +textureMoveDist, and
			// the left one leaves toward -textureMoveDist.
			SetFadeInOut( rightSpeakerTexture, leftSpeakerTexture, true );
		}
		else
		{
			centerSpeakerTexture.SetTexture( dlgTmpl.speakerPhotoID );
			SetFadeInOut( centerSpeakerTexture, null, false );

			// Overwrites the offsets SetFadeInOut just set, so the center portrait stays at x 0
			// and only fades.
			mFadeInTexutreMoveX = 0;
			mFadeInTexutreStartX = 0;
		}

		// A repeated speaker keeps its portrait in place with no fade.
		if( !isSameTexture )
		{
			PlayTextureFadeInOutAnimation();
		}
	}

	/// <summary>
	/// The incoming portrait starts at -dir and moves by dir to end at 0; the outgoing one starts
	/// at 0 and ends at dir. Both therefore slide the same way.
	/// </summary>
	private void SetFadeInOut( UITextureCtrl fadeInTex, UITextureCtrl fadeOutTex, bool isLeft )
	{
		mFadeInTexture = fadeInTex;
		mFadeOutTexture = fadeOutTex;
		float dir = isLeft ? -textureMoveDist : textureMoveDist;

		mFadeInTexutreMoveX = dir;
		mFadeOutTextureMoveX = dir;

		mFadeInTexutreStartX = -dir;
		mFadeOutTextureStartX = 0;		
	}

	public void OnChoiceAClicked()
	{
		DealWithChoice(1);
	}

	public void OnChoiceBClicked()
	{
		DealWithChoice(2);
	}

	public void OnChoiceCClicked() 
	{
		DealWithChoice(3);
	}

	/// <summary>
	/// n picks choice A, B or C as 1 to 3; any other n leaves both type and value at 0.
	/// </summary>
	void DealWithChoice(int n)
	{
		if (dlgTmpl == null)
		{
			return;
		}

		int type = 0;
		int value = 0;

		if (n == 1)
		{
			// A choice value packs the action type above 10000 and its parameter below it: 20105
			// gives type 2 and value 105.
			type = dlgTmpl.choiceA / 10000;
			value = dlgTmpl.choiceA % 10000;
		}
		else if( n == 2)
		{
			type = dlgTmpl.choiceB / 10000;
			value = dlgTmpl.choiceB % 10000;
		}
		else if( n ==3 )
		{
			type = dlgTmpl.choiceC / 10000;
			value = dlgTmpl.choiceC % 10000;
		}

		DialogueContentGroup curContent = DialogueLogic.curDialogue;
		// Reports the finished line to the guide logic as dialogueID * 10000 + curStep; dialogue
		// 12 at step 3 gives 120003.
		BeginnersGuideLogic.ProcessEvent(EmGuideEvent.DialogueFinishAWord, curContent.dialogueID * 10000 + curContent.curStep);

		switch ((EmDialogueChoiceType)type)
		{
			// Ends the current dialogue, then starts the dialogue whose id is value, passing on
			// the existing end callback.
			case EmDialogueChoiceType.otherDlg:
				DialogueLogic.FinishDialogImmediatly(false);
				DialogueLogic.PlayDialog(value, Main.IsInBattle(), DialogueLogic.playEndCallback);
				break;
			case EmDialogueChoiceType.enterWave:
				// Here value is a wave id; it is stored on Main before the start request is sent.
				Main.waveID = value;
				WarCGMessage.CG_War_Start(0, value,1,true);
				DialogueLogic.FinishDialogImmediatly(true);
				break;
			case EmDialogueChoiceType.finishCurDlg:
				DialogueLogic.FinishDialogImmediatly(true);
				break;
		}

	}

	/// <summary>
	/// Only plain lines advance on click; a line with any choice waits for a choice click instead.
	/// </summary>
	public void OnWordsClicked()
	{
		if( dlgTmpl == null )
		{
			Debug.LogError("dlgTmpl is null");
			return;
		}

		if (dlgTmpl.choiceA > 0 || dlgTmpl.choiceB > 0 || dlgTmpl.choiceC > 0)
		{
			return;
		}

		dialoguePanel.OnWordsClicked();
	}
}
