/*
 * Plays a start countdown: a text that fades, rises and grows, then three number labels in turn,
 * each shrinking from an enlarged size. Play stores the end callback and starts the sequence.
 * Update moves to the next state each time the duration elapses, and after the third number it
 * calls the callback and disables itself.
 */
using UnityEngine;

public class UIHaremGameTouchStartTip : MonoBehaviour 
{
	public UILabel tipText;
	public UILabel tip1;
	public UILabel tip2;
	public UILabel tip3;
	public AnimationCurve tipTextCurve;
	public AnimationCurve tipNumCurve;
	public float tipTextEndScale = 5f;
	public float tipTextDuration = 1f;
	public float tipTextFlowY = 100f;
	public float tipNumDuration = 1f;
	public float tipNumStartScale = 5f;

	
	private EmMyStatus myStatus;
	
	private float timer;
	
	private UILabel curTipNum;
	
	/// <summary>
	/// Invoked once, when the third number ends, before the component is disabled.
	/// </summary>
	private VoidDelegate endCallback;
	
	
	private enum EmMyStatus
	{
		None = 0,
		TipText = 1,
		TipNum1 = 2,
		TipNum2 = 3,
		TipNum3 = 4,
	}
	
	void Start()
	{
		// All labels start at zero scale, so nothing shows before Play.
		tip1.transform.localScale = Vector3.zero;
		tip2.transform.localScale = Vector3.zero;
		tip3.transform.localScale = Vector3.zero;
		tipText.transform.localScale = Vector3.zero;
	}

	void Update()
	{
		if( myStatus == EmMyStatus.None )
		{
			return;
		}
		float deltaTime = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
		timer += deltaTime;
		switch( myStatus )
		{
			case EmMyStatus.TipText:
				// With a curve value of 0.5 and the default settings, the text has alpha 0.5, sits
				// 50 units up and is scaled 2.5.
				float r = (timer ) / tipTextDuration;
				r = tipTextCurve.Evaluate( r );
				tipText.alpha = 1f - r;
				tipText.transform.localPosition = new Vector3( 0f , tipTextFlowY * r , 0f );
				r *= tipTextEndScale;
				tipText.transform.localScale = new Vector3( r , r , r );
				if( timer >= tipTextDuration )
				{
					ChangeStatus( EmMyStatus.TipNum1 );
				}
				break;
			case EmMyStatus.TipNum1:
				Update_TipNum();
				// Each number lasts tipTextDuration, while its scaling uses tipNumDuration; both
				// are 1 by default.
				if( timer >= tipTextDuration )
				{
					ChangeStatus( EmMyStatus.TipNum2 );
				}
				break;
			case EmMyStatus.TipNum2:
				Update_TipNum();
				if( timer >= tipTextDuration )
				{
					ChangeStatus( EmMyStatus.TipNum3 );
				}
				break;
			case EmMyStatus.TipNum3:
				Update_TipNum();
				if( timer >= tipTextDuration )
				{
					// The callback runs before enabled is cleared and before tip3 is hidden.
					if( endCallback != null ) 
					{
						endCallback();
					}
					enabled = false;
					ChangeStatus( EmMyStatus.None );
					
						
				}
				break;
		}
	}
	
	private void Update_TipNum()
	{
		float r = timer / tipNumDuration;
		// Scale is 1 + (1 - curve) * tipNumStartScale. With the default 5, a curve value of 0
		// gives 6 and a curve value of 1 gives 1.
		r = 1f - tipNumCurve.Evaluate( r );
		r *= tipNumStartScale;
		r += 1f;
		curTipNum.transform.localScale = new Vector3( r , r , r );
	}
	
	private void ChangeStatus( EmMyStatus newStatus )
	{
		myStatus = newStatus;
		timer = 0f;
		// Entering TipText hides every label. Each number state shows only its own label, at
		// tipNumStartScale, and makes it curTipNum, which Update_TipNum needs to be set.
		if( myStatus == EmMyStatus.TipText )
		{
			tip1.transform.localScale = Vector3.zero;
			tip2.transform.localScale = Vector3.zero;
			tip3.transform.localScale = Vector3.zero;
			tipText.transform.localScale = Vector3.zero;
		}
		
		
		
		if( myStatus == EmMyStatus.TipNum1 )
		{
			curTipNum = tip1;
			tip1.transform.localScale = new Vector3( tipNumStartScale , tipNumStartScale , tipNumStartScale );
			tip2.transform.localScale = Vector3.zero;
			tip3.transform.localScale = Vector3.zero;
			
		}
		else if( myStatus == EmMyStatus.TipNum2 )
		{
			curTipNum = tip2;
			tip1.transform.localScale = Vector3.zero;
			tip2.transform.localScale = new Vector3( tipNumStartScale , tipNumStartScale , tipNumStartScale );
			tip3.transform.localScale = Vector3.zero;
		}
		else if( myStatus == EmMyStatus.TipNum3 )
		{
			curTipNum = tip3;
			tip1.transform.localScale = Vector3.zero;
			tip2.transform.localScale = Vector3.zero;
			tip3.transform.localScale = new Vector3( tipNumStartScale , tipNumStartScale , tipNumStartScale );
		}
		else if( myStatus == EmMyStatus.None )
		{
			tip3.transform.localScale = Vector3.zero;
		}
	}
	
	public void Play( VoidDelegate endCallback )
	{
		this.endCallback = endCallback;
		ChangeStatus( EmMyStatus.TipText );
		enabled = true;
	}
}
