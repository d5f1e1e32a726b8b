/*
 * Moves the attached object through a three-phase local-position animation advanced in Update. It
 * first falls linearly from its starting spot to collidePos, then springs with springCurve placing
 * it between the start and collidePos, then slides linearly from collidePos to exchangePos before
 * going idle. Play captures the start position and begins the fall, and ChangeStatus resets the
 * timer at each phase change. Setting testBtn in the inspector triggers Play once.
 */
using UnityEngine;



//		|exchange
//    v ^ |
// v    ^ |
//    v ^ |
// v    ^ |
//      * | 
// v ^ overfly
//__^l_____ ___
//	v collide
//	
public class ArenaRankUpItemCollideAnimation : MonoBehaviour
{
	public float falldownTime;
	public float springTime;
	public float exchangeTime;
	public Vector3 collidePos;
	public Vector3 exchangePos;
	
	public AnimationCurve springCurve;
	
	private float timer;
	[HideInInspector]public ArenaRankUpPanel rankupPanel;

	
	private enum EmMyStatus:int
	{
		none,
		falldown,
		spring,
		exchange,
	}
	
	private EmMyStatus myStatus = EmMyStatus.none;
	public bool canSendMsg = false;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	

	private Vector3 falldownStartPos;
	
	private float _deltaTime
	{
		get {
			
			// Frame time is capped at 0.04 seconds, so a 0.1 second hitch advances only 0.04 and a
			// phase cannot be skipped in one frame.
			return Time.deltaTime>0.04f? 0.04f : Time.deltaTime;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(testBtn)
		{
			Play();
			testBtn=false;
		}
		if(myStatus == EmMyStatus.none)
		{
			return;
		}
		
		if(myStatus == EmMyStatus.falldown)
		{
			timer += _deltaTime;

			float per = 1f;
			if(timer < falldownTime)
			{
				per = timer/falldownTime;
			}
			else
			{
				// On the finishing frame per stays 1, so the object snaps exactly to the phase
				// target before the next phase starts.
				OnCollide();
				ChangeStatus(EmMyStatus.spring);
			}

			transform.localPosition = Vector3.Lerp(falldownStartPos,collidePos,per);
		}
		else if(myStatus == EmMyStatus.spring)
		{
			timer += _deltaTime;

			float per = 1f;
			if(timer < springTime)
			{
				per = timer/springTime;
			}
			else
			{
				ChangeStatus(EmMyStatus.exchange);
			}

			// A curve value of 0 gives the fall start and 1 gives collidePos. Values outside 0 to
			// 1 push the object past either end.
			transform.localPosition = Vector3.Lerp(falldownStartPos,collidePos,springCurve.Evaluate(per));
		}
		else if(myStatus == EmMyStatus.exchange)
		{
			timer += _deltaTime;
			
			float per = 1f;
			if(timer < exchangeTime)
			{
				per = timer/exchangeTime;
			}
			else
			{
				OnExchangeFinished();
				ChangeStatus(EmMyStatus.none);
			}

			transform.localPosition = Vector3.Lerp(collidePos,exchangePos,per);
		}
	}
	
	
	private void ChangeStatus(EmMyStatus newStatus)
	{
		myStatus = newStatus;
		timer= 0f;
	}
	
	private void OnCollide()
	{
		if(canSendMsg)
		{
		}
	}
	
	
	private void OnExchangeFinished()
	{
		if(canSendMsg)
		{
		}
	}
	
	public void Play()
	{
		// Calling Play mid-animation restarts the fall from wherever the object currently is.
		falldownStartPos = transform.localPosition;
		myStatus = EmMyStatus.falldown;
		timer = 0f;
	}
	
	public bool testBtn = false;
}
