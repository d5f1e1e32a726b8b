/*
 * Flies a projectile in a straight line. Normally it homes on the target's hurt point and deals
 * damage on arrival. With Penetrate it flies a fixed distance along the flattened target direction
 * and damages targets it passes on the way.
 */
using UnityEngine;

public class AttackLineAI : AttackAIBase
{
	public AttackLineAI()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		if( attackTo == null )
		{
			return false;
		}
		
		base.InitAI( attackFrom, effect, attackTo, seAI );

		if( specialEffect == SkillSpecialEffect.Penetrate )//穿透射击
		{
			if( seAI != null && seAI.skillTargetTemp.castAngle != 0 )
			{
				// A nonzero castAngle is used as the penetration distance; otherwise the
				// attacker's range, truncated to an integer, is used.
				totalDistance = seAI.skillTargetTemp.castAngle;
			}
			else
			{
				totalDistance = (int) actorFrom.actorInfo.range;
			}
			posTo = actorTo.GetPointHurt().position - posFrom;
			posTo.y = 0;
			// Example: from the origin toward a hurt point (3,5,4) with distance 10, the flattened
			// direction (0.6,0,0.8) gives posTo (6,0,8).
			posTo = posTo.normalized * totalDistance + posFrom;
			GetTargetList( null );
		}

		myTransform.LookAt( posTo );
		
		return true;
	}
	
	public override bool Move()
	{
		if( specialEffect != SkillSpecialEffect.Penetrate && actorTo != null )
		{
			posTo = actorTo.GetPointHurt().position;
		}
		
		myTransform.position = Vector3.MoveTowards( myTransform.position, posTo, 
		                                        Time.deltaTime * moveSpeed );
		myTransform.LookAt( posTo );

		if( specialEffect == SkillSpecialEffect.Penetrate )
		{
			CheckAttackTarget();
		}
		
		return true;
	}
	
	public override void StopMove()
	{
		// Penetrate shots have already dealt their damage on the way, so only plain attacks and
		// MultiShot hit on arrival.
		if( (int) skillType == 0 )
		{
			actorTo.CalculateAttackDamage( actorFrom, effectData.GetEffectId() );
		}
		else if( specialEffect == SkillSpecialEffect.MultiShot )
		{
			if( actorTo != null && actorTo.IsAvaliable() )
			{
				skillEffectAI.CalculateSkillDamage( actorTo );
			}
		}
		
		Release();
	}

	public void CheckAttackTarget()
	{
		if( effectCount >= effectCountMax && effectCountMax > 0 )
		{
			return;
		}
		
		foreach( ActorAIBase target in canDamageList )
		{
			// At most one target is hit per frame. The return right after Remove is required,
			// because continuing a foreach over a modified List throws.
			if( target.IsAvaliable() && CheckInRange( target ) )
			{
				skillEffectAI.CalculateSkillDamage( target );
				canDamageList.Remove( target );
				effectCount++;
				return;
			}
		}
	}
}
