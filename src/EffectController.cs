/*
 * Static helpers that preload and play pooled effects described by effect templates, where an ID
 * of 0 means no effect. Each play call fetches the template and returns null when it has no asset
 * for the requested play type. Otherwise it takes an EffectData from the pool and places it at a
 * world position or on an actor. It then replays an already-created instance or initializes a new
 * one.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
	public EffectController()
	{
	}

	#region static effect function
	/// <summary>
	/// 预加载特效
	/// </summary>
	/// <param name="effectID">Effect I.</param>
	public static void PreloadEffect( ActorAIBase actor, int effectID )
	{
		// Nothing is queued without an actor, since the load counter and callback live on it.
		if( effectID == 0 || actor == null )
		{
			return;
		}
		
		EffectTemplateVO effectTemp = EffectTemplateVODataCenter.GetTemplateVO( effectID, true );
		if( effectTemp == null )
		{
			return;
		}
		
		// Each of the five asset slots is requested separately, and LoadEffectAsset skips empty
		// names.
		LoadEffectAsset( actor, effectTemp.release );
		LoadEffectAsset( actor, effectTemp.flight );
		LoadEffectAsset( actor, effectTemp.placement );
		LoadEffectAsset( actor, effectTemp.hitDamage );
		LoadEffectAsset( actor, effectTemp.hitCure );
	}
	
	public static void LoadEffectAsset( ActorAIBase actor, string assetName )
	{
		if( string.IsNullOrEmpty( assetName ) )
		{
			return;
		}
		
		// The counter rises once per requested asset, and actor.EffectLoaded is passed as the
		// completion callback for that load.
		actor.effectToLoad++;
		AssetBundleLoader.GetInstance().LoadEffectAsset( assetName, new AssetBundleLoader.LoadFileFinish( actor.EffectLoaded ) );
	}
	
	/// <summary>
	/// 播放特效（展示特效）
	/// </summary>
	/// <param name="effectID">Effect I.</param>
	/// <param name="pos">Position.</param>
	/// <param name="rot">Rotation.</param>
	public static EffectData PlayEffectPlace( int effectID, Vector3 pos, Quaternion rot )
	{
		// These wrappers only fix the play type; fly and release effects use identity rotation.
		return PlayEffect( effectID, pos, rot, EffectPlayType.PLACEMENT );
	}

	/// <summary>
	/// 播放特效（飞行特效）
	/// </summary>
	/// <param name="effectID">Effect I.</param>
	/// <param name="pos">Position.</param>
	public static EffectData PlayEffectFly( int effectID, Vector3 pos )
	{
		return PlayEffect( effectID, pos, Quaternion.identity, EffectPlayType.FLIGHT );
	}
	
	/// <summary>
	/// 播放特效（发射特效）
	/// </summary>
	/// <param name="effectID">Effect I.</param>
	/// <param name="pos">Position.</param>
	public static EffectData PlayEffectRelease( int effectID, Vector3 pos )
	{
		return PlayEffect( effectID, pos, Quaternion.identity, EffectPlayType.RELEASE );
	}


	private static EffectData PlayEffect( int effectID, Vector3 pos, Quaternion rot, EffectPlayType epType )
	{
		if( effectID == 0 )
		{
			return null;
		}

		EffectTemplateVO effectTemp = EffectTemplateVODataCenter.GetTemplateVO( effectID, true );
		if( effectTemp == null )
		{
			return null;
		}

		// Play types other than these five pass through without an asset check.
		if( epType == EffectPlayType.RELEASE )
		{
			if( string.IsNullOrEmpty( effectTemp.release ) )
			{
				return null;
			}
		}
		else if( epType == EffectPlayType.FLIGHT )
		{
			if( string.IsNullOrEmpty( effectTemp.flight ) )
			{
				return null;
			}
		}
		else if( epType == EffectPlayType.PLACEMENT )
		{
			if( string.IsNullOrEmpty( effectTemp.placement ) )
			{
				return null;
			}
		}
		else if( epType == EffectPlayType.HITDAMAGE )
		{
			if( string.IsNullOrEmpty( effectTemp.hitDamage ) )
			{
				return null;
			}
		}
		else if( epType == EffectPlayType.HITCURE )
		{
			if( string.IsNullOrEmpty( effectTemp.hitCure ) )
			{
				return null;
			}
		}
		
		EffectData effData = EffectPoolManager.GetEffectData( effectTemp, epType );
		if( effData != null )
		{
			// Screen effects go through a UI panel opened for the template's totalLen, which
			// receives the transform, position and rotation; all other effects are parented under
			// the level's effect root.
			if( effData.pointType == EffectPoint.Screen )
			{
				UIScreenEffectPanel screenPanel = UIPanelManagerLocal.instance.OpenPanel( 
				                                            "Battle/UIScreenEffectPanel",
				                                            effData.effectTemp.totalLen ) as UIScreenEffectPanel;
				screenPanel.SetEffect( effData.transform, pos, rot );
			}
			else
			{
				effData.transform.parent = LevelInfo.GetEffectRoot();
				effData.transform.position = pos;
				effData.transform.rotation = rot;
			}

			// Instances already built are replayed; new ones are initialized instead.
			if( effData.isCreated )
			{
				effData.PlayEffect();
			}
			else
			{
				effData.InitEffect();
			}
		}

		return effData;
	}

	/// <summary>
	/// Runs the same checks as the position overload, but leaves placement to
	/// EffectData.SetTransform with the actor.
	/// </summary>
	public static EffectData PlayEffect( int effectID, ActorAIBase actor, EffectPlayType efPoType )
	{
		if( effectID == 0 )
		{
			return null;
		}
		
		EffectTemplateVO effectTemp = EffectTemplateVODataCenter.GetTemplateVO( effectID, true );
		if( effectTemp == null )
		{
			return null;
		}
		
		if( efPoType == EffectPlayType.RELEASE )
		{
			if( string.IsNullOrEmpty( effectTemp.release ) )
			{
				return null;
			}
		}
		else if( efPoType == EffectPlayType.FLIGHT )
		{
			if( string.IsNullOrEmpty( effectTemp.flight ) )
			{
				return null;
			}
		}
		else if( efPoType == EffectPlayType.PLACEMENT )
		{
			if( string.IsNullOrEmpty( effectTemp.placement ) )
			{
				return null;
			}
		}
		else if( efPoType == EffectPlayType.HITDAMAGE )
		{
			if( string.IsNullOrEmpty( effectTemp.hitDamage ) )
			{
				return null;
			}
		}
		else if( efPoType == EffectPlayType.HITCURE )
		{
			if( string.IsNullOrEmpty( effectTemp.hitCure ) )
			{
				return null;
			}
		}
		
		EffectData effData = EffectPoolManager.GetEffectData( effectTemp, efPoType );
		if( effData != null )
		{
			effData.SetTransform( actor );

			if( effData.isCreated )
			{
				effData.PlayEffect();
			}
			else
			{
				effData.InitEffect();
			}
		}
		
		return effData;
	}
	#endregion
}
