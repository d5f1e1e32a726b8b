/*
 * Runs a bubble-tapping mini-game. After the start tip finishes, Update spawns red or black
 * bubbles at random intervals, recycles dead ones through per-colour pools, and pauses during a
 * black-bubble penalty. Clicks arrive through OnBubbleClicked: red adds score, black subtracts and
 * starts the penalty, and reaching MAX_SCORE wins. The lifecycle overrides toggle Update and the
 * global click effect.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao;

public class UIHaremGameTouchPanel :UIPanelCtrlBase
{
	/// <summary>
	/// Starting from 0, ten red clicks reach MAX_SCORE, and one black click costs as much as two
	/// red ones.
	/// </summary>
	public const int RED_BUBBLE_SCORE = 10;
	public const int BLACK_BUBBLE_SCORE = 20;
	public const int MAX_SCORE = 100;
	public const int SHY_CLICK_TIMES = 5;
	
	public AnimationCurve bubbleCurve;
	public UILabel comboTimesLabel;
	public UILabel scoreLabel;
	public UIHaremGameTouchStartTip startTip;
	public UIHaremGameTouchBubble redBubblePrefab;
	public UIHaremGameTouchBubble blackBubblePrefab;
	public float bubbleEndTime = 2f;//气泡从生成到结束的时间
	public float bubbleBornMinInterval = 3f;//气泡两次生成画面的最小时间
	public float bubbleBornMaxInterval = 5f;//气泡两次生成画面的最大时间
	public int redBubbleBProbability = 50;//生成红球的几率/100
	public int bornRegionW = 400;//生成区域的x大小
	public int bornRegionH = 400;//生成区域的y大小
	public float blackBubblePuishDuration = 1f;//黑球惩罚动作持续时间
	private int score;
	private int comboTimes;
	
	private float bornInterval;
	private float timer;
	private float bornTimer;
	private float startTimer;

	private bool isGameStarted;
	private bool isWin;
	private bool isBlackBubblePunishing;
	private int shyClickedTimes;


	/// <summary>
	/// Resets score and flags and starts the countdown tip. The game runs only once
	/// OnGameStartTipEnd sets isGameStarted.
	/// </summary>
	protected override void _OnOpen( params object[] obj)
	{
		enabled = true;
		score = 0;
		comboTimes = 0;
		SetScoreAndCombo();
		startTip.Play( OnGameStartTipEnd );
		isWin = false;
		isGameStarted = false;
		isBlackBubblePunishing = false;
		shyClickedTimes = 0;
		
		UIPanelManagerGlobal.StopClickEffect();
	}
	
	protected override void _OnResume()
	{
		enabled = true;
		UIPanelManagerGlobal.StopClickEffect();
	}
	
	protected override void _OnPause()
	{
		enabled = false;
		UIPanelManagerGlobal.ResumeClickEffect();
	}
	
	protected override void _OnClose()
	{
		enabled = false;	
		UIPanelManagerGlobal.ResumeClickEffect();
	}
	
	/// <summary>
	/// Dead bubbles move from an active list to its inactive list, and GetBubble reuses inactive
	/// ones before instantiating new ones.
	/// </summary>
	private List<UIHaremGameTouchBubble> activeRedBubbleList = new List<UIHaremGameTouchBubble>( 10 );
	private List<UIHaremGameTouchBubble> inactiveRedBubbleList = new List<UIHaremGameTouchBubble>( 10 );
	private List<UIHaremGameTouchBubble> activeBlackBubbleList = new List<UIHaremGameTouchBubble>( 10 );
	private List<UIHaremGameTouchBubble> inactiveBlackBubbleList = new List<UIHaremGameTouchBubble>( 10 );
	
	private void Update()
	{
		if( !isGameStarted || isWin )
		{
			return;
		}
		
		
		// Frame time is capped at 0.04 s, so one long frame advances the game by at most 40 ms.
		float deltaTime = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
		// timer is read only by the penalty check, and a new penalty resets it.
		timer += deltaTime; 
		//如果黑球惩罚还没结束，那么所有球都不生成、都不消失
		if( isBlackBubblePunishing )
		{
		   UpdateBlackBubblePunish();
		   return;
		}
		
		bornTimer += deltaTime;
		UpdateRecycleBubbles( activeRedBubbleList , inactiveRedBubbleList );
		UpdateRecycleBubbles( activeBlackBubbleList, inactiveBlackBubbleList );
		UpdateBornBubbles();
	}
	
	private void UpdateBornBubbles()
	{
		// bornInterval is 0 before the first spawn and after each penalty, so a bubble appears on
		// the next running frame.
		if( bornTimer >= bornInterval )
		{
			//这次要生成什么球
			bool isRedBubble = UnityEngine.Random.Range( 1 , 101 ) <= redBubbleBProbability ;
			if( isRedBubble )
			{
				GetBubble( activeRedBubbleList , inactiveRedBubbleList , redBubblePrefab );
			}
			else
			{
				GetBubble( activeBlackBubbleList , inactiveBlackBubbleList , blackBubblePrefab );
			}
			// The float overload includes both bounds, giving a wait of 3 to 5 s by default.
			bornInterval = UnityEngine.Random.Range( bubbleBornMinInterval , bubbleBornMaxInterval );
			bornTimer = 0f;
		}
	}
	
	
	private void UpdateRecycleBubbles( List<UIHaremGameTouchBubble> activelist , List<UIHaremGameTouchBubble> inactivelist )
	{
		for( int i = 0; i < activelist.Count; i ++ )
		{
			var b = activelist[ i ];
			if( b.isActive == false )
			{
				// Stepping i back after RemoveAt re-checks the element that shifted into slot i.
				activelist.RemoveAt( i );
				inactivelist.Add( b );
				i--;
			}
		}
	}
	
	private void UpdateBlackBubblePunish()
	{
		if( timer >= blackBubblePuishDuration )
		{
			isBlackBubblePunishing = false;
		}
	}
	
	private UIHaremGameTouchBubble GetBubble( List<UIHaremGameTouchBubble> activeList , List<UIHaremGameTouchBubble> inactiveList , UIHaremGameTouchBubble prefab )
	{
		UIHaremGameTouchBubble r = null;
		if( inactiveList.Count == 0 )
		{
			// Only new instances are parented under the prefab's parent and given Init; pooled
			// ones keep their earlier setup.
			r = ( UIHaremGameTouchBubble ) Instantiate( prefab );
			r.transform.parent = prefab.transform.parent;
			r.Init( this , bubbleCurve );
		}
		else
		{
			r = inactiveList[ 0 ];
			inactiveList.RemoveAt( 0 );
		}
		r.Reborn();
		activeList.Add( r );
		r.gameObject.SetActive( true );
		r.transform.localScale = Vector3.one;
		Vector3 localPos = Vector3.zero;
		// The integer Range excludes its max. A width of 400 yields 0..399 minus 200, so x lies in
		// -200..199.
		localPos.x = Random.Range( 0 , bornRegionW ) - ( bornRegionW >> 1 );
		localPos.y = Random.Range( 0 , bornRegionH ) - ( bornRegionH >> 1 );
		r.transform.localPosition = localPos;
		return r;
	}
	
	private void KillActiveBubble( List<UIHaremGameTouchBubble> activeList , List<UIHaremGameTouchBubble> inactiveList )
	{
		// i++ and i-- cancel out, so i stays 0 and each pass removes the first element until the
		// list is empty.
		for( int i = 0 ; i < activeList.Count ; i ++, i -- )
		{
			UIHaremGameTouchBubble b = activeList[ i ];
			b.Kill();
			activeList.RemoveAt( i );
			inactiveList.Add( b );
		}
	}
	
	private void SetScoreAndCombo()
	{
		scoreLabel.text = score.ToString() + "/" + MAX_SCORE;
		comboTimesLabel.text = comboTimes.ToString() + "次";
	}
	
	private void Win()
	{
		isWin = true;
		UIHaremSinglePanel.GetInstance().DoSomethingAfterInteract();
		//妹子欢呼
		DisplayModelManager.instance.showModelCtrl.SetAnimaArray( UIHaremGameTouchPanel.animationArrayCheer );
		// isWin already stops Update and any further scoring before the panel is closed.
		CloseClick();
	}
	
	private void BlackBubblePunish()
	{
		isBlackBubblePunishing = true;
		timer = 0f;
		// Zeroing bornInterval makes a bubble spawn on the first frame after the penalty ends.
		bornInterval = 0f;
		KillActiveBubble( activeRedBubbleList , inactiveRedBubbleList );
		KillActiveBubble( activeBlackBubbleList , inactiveBlackBubbleList );
		Debug.Log( "todo: 黑球惩罚妹子动作" );
	}
	
	private void ComboCheer()
	{
		//连击超过两次
		if( comboTimes > 2 )
		{
			//妹子欢呼
			Debug.Log( "todo: 连击妹子欢呼动作" );
		}
	}
	
	private void Shy()
	{
		Debug.Log( "todo: 妹子害羞" );
		//妹子害羞
	}
	
	
	public void OnGameStartTipEnd()
	{
		isGameStarted = true;
	}
	
	public void OnBubbleClicked( UIHaremGameTouchBubble b )
	{
		if( isWin ) return;
		
		if( b.bubbleType == UIHaremGameTouchBubble.EmBubbleType.Red )
		{
			score += UIHaremGameTouchPanel.RED_BUBBLE_SCORE;
			comboTimes ++;
			ComboCheer();
		}
		else
		{
			score -= UIHaremGameTouchPanel.BLACK_BUBBLE_SCORE;
			comboTimes = 0;
			BlackBubblePunish();
		}
		
		// Score is clamped to 0..MAX_SCORE. For example, score 10 after a black click would be -10
		// and becomes 0.
		if( score < 0 )
		{
			score = 0;
		}
		if( score >= UIHaremGameTouchPanel.MAX_SCORE )
		{
			score = UIHaremGameTouchPanel.MAX_SCORE;
			Win();
		}
		
		SetScoreAndCombo();
		// Any bubble click breaks the run of shy clicks, so Shy needs SHY_CLICK_TIMES shy clicks
		// in a row.
		shyClickedTimes = 0;
	}
	
	public void OnShyPosClicked()
	{
		shyClickedTimes ++;
		if( shyClickedTimes >= UIHaremGameTouchPanel.SHY_CLICK_TIMES )
		{
			shyClickedTimes = 0;
			Shy();
		}
	}
	
	public static ModelAnimation[] animationArrayCheer = new ModelAnimation[]
	{
		new ModelAnimation( AniType.ChuSheng01,0, true),
		new ModelAnimation(AniType.DaiJi01,4, false),
	};

	public static ModelAnimation[] animationArrayDismay = new ModelAnimation[]
	{
		new ModelAnimation( AniType.ChuSheng01,0, true),
		new ModelAnimation(AniType.DaiJi01,4, false),
	};
	
	public static ModelAnimation[] animationArrayShy = new ModelAnimation[]
	{
		new ModelAnimation( AniType.ChuSheng01,0, true),
		new ModelAnimation(AniType.DaiJi01,4, false),
	};
}
