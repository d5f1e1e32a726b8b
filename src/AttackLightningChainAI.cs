/*
 * Draws one link of a lightning chain from a source to a target and damages that target. After the
 * skill duration, it spawns the next link toward the closest remaining target. Each link is a
 * separate effect, and InitLightningChain must run after InitAI. It passes its link index and the
 * shared list of damageable targets on to the next link.
 */
using UnityEngine;

public class AttackLightningChainAI : AttackAIBase
{
	private ActorAIBase targetActor;
	private Transform targetTrans;
	
	private bool jumpToNext;
	
	public AttackLightningChainAI()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		if( seAI == null || attackTo == null )
		{
			Release();
			return false;
		}
		
		return base.InitAI( attackFrom, effect, attackTo, seAI );
	}

	public void InitLightningChain( int count=0, System.Collections.Generic.List<ActorAIBase> list=null )
	{
		if( list == null )
		{
			// The first link, with no list passed, builds the target list; later links reuse that
			// same list object, so all links work from one list.
			GetTargetList( actorTo );
		}
		else
		{
			canDamageList = list;
		}

		effectCount = count;
		jumpToNext = true;

		Follow( true );

		// stateTime counts down from the duration, and Move jumps to the next target once it
		// reaches zero.
		stateTime = StaticDataCenter.GetTime( skillEffectAI.skillEffectTemp.duration );
		
		if( actorTo.IsAvaliable() )
		{
			skillEffectAI.CalculateSkillDamage( actorTo );
		}
	}
	
	public override bool Move()
	{
		stateTime -= Time.deltaTime;
		Follow();

		if( stateTime <= 0 && jumpToNext )
		{
			// Cleared first so that each link spawns at most one successor.
			jumpToNext = false;
			AttackNextTarget();
		}

		// Move returns false once the effect's object has been deactivated.
		if( effectData != null && !effectData.gameObject.activeInHierarchy )
		{
			return false;
		}
		
		return true;
	}

	public void Follow( bool init=false )
	{
		if( actorTo != null )
		{
			posTo = actorTo.GetPointHurt().position;
		}

		// Later links start from actorFrom's hurt point rather than from the follow transform.
		if( effectCount > 0 && actorFrom != null )
		{
			myTransform.position = actorFrom.GetPointHurt().position;
		}
		else
		{
			myTransform.position = effectData.transFollow.position;
		}
		
		myTransform.LookAt( posTo );
		
		Vector3 toVect = effectData.transFollow.position - posTo;
		if( effectData.particleSize != null )
		{
			effectData.particleSize.Resize( toVect.magnitude / 1000f, init );
		}
	}

	public void AttackNextTarget()
	{
		// Link indices run from 0 up to effectCountMax; the link at effectCountMax spawns no
		// successor.
		if( effectCount >= effectCountMax )
		{
			return;
		}
		
		ActorAIBase nextTarget = GetClosestTarget( actorTo );
		if( nextTarget == null )
		{
			return;
		}

		EffectData effFly = EffectController.PlayEffect( skillEffectAI.showEffectId, 
		                                                actorTo, EffectPlayType.FLIGHT );
		if( effFly != null )
		{
			AttackLightningChainAI aai = (AttackLightningChainAI) effFly.ShootBullet( actorTo, nextTarget, skillEffectAI );
			aai.InitLightningChain( effectCount + 1, canDamageList );
		}
	}
}
