/*
 * Plays legacy Animation clips on the first Animation component found on this object or its
 * children, looking each clip up by the string form of an AniType. The play methods pick a clip,
 * falling back to a substitute clip where the name is missing. They pass it to PlayClip, which
 * sets its speed and restarts playback, and return a duration in seconds for the caller to wait
 * on. PlayClip records the clip so that PauseAnimation and ResumeAnimation act on that same state.
 */
using UnityEngine;
using FengBao;

public class AnimationController : MonoBehaviour
{
	public delegate void AniCallBackHandler( bool isInterupted );	
	public delegate void AniFrameCallBackHandler();
	
	private Animation ani = null;
	
	private AnimationClip curClip;
	private AniType curAniType;
	
	public Animation myAnimation
	{
		get
		{ 
			// The search runs again on every access until a component is found, so an object with
			// no Animation repeats a child search on each call.
			if( null == ani )
			{
				ani = ( Animation )transform.GetComponentInChildren<Animation>();
			}
			return ani;
		}
	}

	public bool HasAniABC( AniType aniID )
	{
		if( myAnimation == null )
		{
			return false;
		}
		
		// Only the "a" variant is checked; a clip that exists only under another letter makes this
		// return false.
		AnimationClip clip = myAnimation.GetClip( aniID.ToString() + "a" );
		if( clip != null )
		{
			return true;
		}
		
		return false;
	}
	
	public float PlayAniABC( AniType aniID, char addName )
	{
		if( myAnimation == null )
		{
			return 0;
		}
		
		// The char is appended to the enum name, e.g. an AniType named X with 'b' looks up "Xb";
		// unlike PlayAni, no fallback clip is tried.
		string name = aniID.ToString() + addName;
		AnimationClip clip = myAnimation.GetClip( name );
		
		if( clip != null )
		{
			PlayClip( clip, 1.0f );
			return clip.length;
		}
		
		return 0f;
	}

	public float PlayAni( AniType aniID, float speed=1f )
	{
		if( myAnimation == null )
		{
			return 1.0f;
		}

		AnimationClip clip = myAnimation.GetClip( aniID.ToString() );
		if( clip == null )
		{
			clip = RandomSameAniClip( aniID.ToString() );
		}
		
		if( clip != null )
		{
			PlayClip( clip, speed );
			// The return is the real playing time: a 2-second clip at speed 2 returns 1.
			return clip.length / speed;
		}
		else
		{
			TDDebug.LogAnim( myAnimation.name + " don't have animation clip: " + aniID.ToString(), DebugLevel.Info );
		}

		return 1.0f;
	}

	public float PlayAniWithTime( AniType aniID, float playTime )
	{
		if( myAnimation == null )
		{
			return playTime;
		}
		
		AnimationClip clip = myAnimation.GetClip( aniID.ToString() );
		if( clip == null )
		{
			clip = RandomSameAniClip( aniID.ToString() );
		}
		
		if( clip != null )
		{
			// Speed is scaled so the clip fills playTime exactly: a 1.5-second clip with playTime
			// 3 plays at speed 0.5.
			PlayClip( clip, clip.length / playTime );
		}
		else
		{
			TDDebug.LogAnim( myAnimation.name + " don't have animation clip: " + aniID.ToString(), DebugLevel.Info );
		}

		return playTime;
	}

	/// <summary>
	/// 播放指定时间的动画，如果原本动画大于指定时间，则只播放原本的时间长度
	/// 返回播放动画的时间长度
	/// </summary>
	/// <param name="aniID">Ani I.</param>
	/// <param name="playTime">Play time.</param>
	public float PlayAniInTime( AniType aniID, float playTime )
	{
		if( myAnimation == null )
		{
			return playTime;
		}
		
		AnimationClip clip = myAnimation.GetClip( aniID.ToString() );
		if( clip == null )
		{
			clip = RandomSameAniClip( aniID.ToString() );
		}
		
		if( clip != null )
		{
			float time = playTime;
			if( playTime > clip.length )
			{
				time = clip.length;
			}
			// Example: a 2-second clip with playTime 5 plays at speed 1 and returns 2; with
			// playTime 1 it plays at speed 2 and returns 1.
			PlayClip( clip, clip.length / time );
			return time;
		}
		else
		{
			TDDebug.LogAnim( myAnimation.name + " don't have animation clip: " + aniID.ToString(), DebugLevel.Info );
		}
		
		return playTime;
	}

	public void PlayClip( AnimationClip clip, float speed )
	{
		curClip = clip;
		// Speed is written to the clip's state first; Stop then halts and rewinds every state, so
		// the new clip plays alone from its start.
		myAnimation[ curClip.name ].speed = speed;
		myAnimation.Stop();
		myAnimation.Play( curClip.name );
	}

	/// <summary>
	/// Fallback order: for names containing "GongJi", GongJi01, then 02, then 03; then, for every
	/// name, ZhanDouDaiJi01 and finally DaiJi01. Returns null when none of these exist.
	/// </summary>
	private AnimationClip RandomSameAniClip( string aniType )
	{
		AnimationClip clip = null;
		if( aniType.Contains( "GongJi" ) )
		{
			clip = myAnimation.GetClip( AniType.GongJi01.ToString() );
			if( clip == null )
			{
				clip = myAnimation.GetClip( AniType.GongJi02.ToString() );
			}
			if( clip == null )
			{
				clip = myAnimation.GetClip( AniType.GongJi03.ToString() );
			}
		}
		
		if( clip == null )
		{
			clip = myAnimation.GetClip( AniType.ZhanDouDaiJi01.ToString() );
		}
		if( clip == null )
		{
			clip = myAnimation.GetClip( AniType.DaiJi01.ToString() );
		}

		return clip;
	}
	
	private AnimationClip CopyClipIntoAnimation( AnimationClip clip, AniType type )
	{
		// The copy is registered under the type's name, so later GetClip calls with that AniType
		// find it.
		AnimationClip newClip = (AnimationClip)Instantiate( clip );
		myAnimation.AddClip( newClip, type.ToString() );
		return newClip;
	}
	
	public void PauseAnimation()
	{
		if( myAnimation == null || curClip == null )
		{
			return;
		}
		
		// A disabled state has its time paused until ResumeAnimation enables it again; both
		// methods set the weight to 1.
		myAnimation[ curClip.name ].enabled = false;
		myAnimation[ curClip.name ].weight = 1f;
	}

	public void ResumeAnimation()
	{
		if( myAnimation == null || curClip == null )
		{
			return;
		}
		
		myAnimation[ curClip.name ].enabled = true;
		myAnimation[ curClip.name ].weight = 1f;
	}
}
