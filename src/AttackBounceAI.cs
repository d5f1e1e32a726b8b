/*
 * Flies a projectile to a target and, for skills, bounces it to the closest remaining target after
 * each hit. InitAI reads the wait between bounces and fills the target list, and Move homes on the
 * target's hurt point. StopMove applies damage and then either releases or waits. StopWait picks
 * the next target and restarts movement.
 */
using UnityEngine;

public class AttackBounceAI : AttackAIBase
{
	private ActorAIBase targetActor;
	private Transform targetTrans;
	
	private float waitDuration;
	
	public AttackBounceAI()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		if( seAI == null || attackTo == null )
		{
			Release();
			return false;
		}
		
		base.InitAI( attackFrom, effect, attackTo, seAI );
		waitDuration = StaticDataCenter.GetTime( seAI.skillEffectTemp.duration );
		
		GetTargetList( actorTo );
		myTransform.LookAt( posTo );

		return true;
	}
	
	public override bool Move()
	{
		if( actorTo != null )
		{
			posTo = actorTo.GetPointHurt().position;
		}

		myTransform.position = Vector3.MoveTowards( myTransform.position, posTo, 
		                                        Time.deltaTime * moveSpeed );
		myTransform.LookAt( posTo );
		
		return true;
	}
	
	public override void StopMove()
	{
		// skillType 0 deals a plain attack and ends after one hit.
		if( (int) skillType == 0 )
		{
			actorTo.CalculateAttackDamage( actorFrom, effectData.GetEffectId() );
			Release();
		}
		else
		{
			skillEffectAI.CalculateSkillDamage( actorTo );
			
			effectCount++;
			// With effectCountMax 3 the third hit releases; with 0 the count never ends it, and
			// bouncing stops only when no next target is found.
			if( effectCount >= effectCountMax && effectCountMax > 0 )
			{
				Release();
			}
			else
			{
				SetWait( waitDuration );
			}
		}
	}
	
	public override void StopWait()
	{
		actorTo = GetNextTarget( actorTo );
		
		if( actorTo == null )
		{
			Release();
			return;
		}
		else
		{
			SetMoveNext( actorTo );
		}
	}
	
	public ActorAIBase GetNextTarget( ActorAIBase target )
	{
		// When nothing is found, the list is rebuilt around the current target and queried once
		// more before giving up.
		ActorAIBase nextTarget = GetClosestTarget( target );
		if( nextTarget == null )
		{
			GetTargetList( target );

			nextTarget = GetClosestTarget( target );
		}
		return nextTarget;
	}
}
