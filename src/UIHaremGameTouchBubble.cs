/*
 * A pooled tap target that floats upward through three states: born and alive until lifeTime,
 * clicked and dying until dieTime, then inactive. The panel recycles it once isActive turns false
 * and calls Reborn to reuse it.
 */
using UnityEngine;

public class UIHaremGameTouchBubble : MonoBehaviour 
{

	
	public UIParticleEffect bubbleBornEffect;
	public UIParticleEffect bubbleDieEffect;
	
	public EmBubbleType bubbleType;
	
	public BoxCollider myCollider;
	
	private UIHaremGameTouchPanel gamePanel;
	
	[HideInInspector]
	public bool isActive;
		
	public float floatYSpeed = 10f;
	public float lifeTime = 2.6f;
	public float dieTime = 1f;
	
	private float timer;
	
	private EmMyStatus myStatus;
	
	private bool hasClicked;
	
	void Update()
	{
		// The bubble keeps rising in every state while enabled. Each ChangeStatus resets timer.
		transform.localPosition += new Vector3( 0f , floatYSpeed * Time.deltaTime , 0f );
		timer += Time.deltaTime;
		switch( myStatus )
		{
			case EmMyStatus.bornAndLive:
				if( timer >= lifeTime )
				{
					Dead();
				}
				break;
			case EmMyStatus.clickToDie:
				if( timer >= dieTime )
				{
					Dead();
				}	
				break;		
		}
	}

	private void Dead()
	{
		// Disabling the component stops Update. isActive false is what the panel's recycle pass
		// checks for. The GameObject itself stays active.
		enabled = false;
		isActive = false;
		myCollider.enabled = false;
		ChangeStatus( EmMyStatus.none );
	}
	
	private void ChangeStatus( EmMyStatus newStatus )
	{
		myStatus = newStatus;
		timer = 0f;
		switch( myStatus )
		{
			case EmMyStatus.bornAndLive:
				bubbleBornEffect.Play();
				break;
			case EmMyStatus.clickToDie:
				bubbleBornEffect.Stop( false );
				bubbleDieEffect.Play();
				break;
			case EmMyStatus.none:
				bubbleBornEffect.Stop( false );
				bubbleDieEffect.Stop( false );
				break;
			default:
				break;						
		}		
	}
	
	/// <summary>
	/// Only the controller is kept; the curve argument is not stored.
	/// </summary>
	public void Init( UIHaremGameTouchPanel controller , AnimationCurve curve )
	{
		gamePanel = controller;
	}
	
	public void Reborn()
	{
		ChangeStatus( EmMyStatus.bornAndLive );
		enabled = true;
		isActive = true;
		hasClicked = false;
		bubbleDieEffect.Stop( false );
		myCollider.enabled = true;
	}
	
	
	public void Kill()
	{
		Dead();
	}
	
	public void OnClick()
	{
		if( hasClicked ) return;
		hasClicked = true;
		// The panel is notified before the die state starts. A black bubble makes the panel kill
		// every active bubble, including this one, so this bubble ends disabled while its die
		// effect plays until Reborn.
		gamePanel.OnBubbleClicked( this );
		ChangeStatus( EmMyStatus.clickToDie );
	}
	
	public enum EmBubbleType
	{
		Red = 0,
		Black = 1,
		
	}
	
	private enum EmMyStatus
	{
		none  = 0,
		bornAndLive = 1,//刚生的2.6秒
		clickToDie = 2,
	}

}
