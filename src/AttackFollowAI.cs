/*
 * Keeps a skill effect aimed at its target each frame and scales its particles by the distance
 * from the follow point. It releases the effect once the skill stops dealing damage.
 */
using UnityEngine;

public class AttackFollowAI : AttackAIBase
{
	public AttackFollowAI()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		base.InitAI( attackFrom, effect, attackTo, seAI );

		Follow( true );

		return true;
	}

	public override bool Move()
	{
		Follow();
		skillEffectAI.UpdateSkillEffectTime( 0 );

		if( !skillEffectAI.UpdateSkillDamage() )
		{
			Release();
		}
		
		return true;
	}

	public void Follow( bool init=false )
	{
		if( actorTo != null )
		{
			posTo = actorTo.transform.position;
		}
		
		myTransform.LookAt( posTo );
		
		Vector3 toVect = effectData.transFollow.position - posTo;
		if( effectData.particleSize != null )
		{
			// Size is distance divided by 1000, e.g. 500 units gives 0.5; init is true only from
			// InitAI.
			effectData.particleSize.Resize( toVect.magnitude / 1000f, init );
		}
	}
}
