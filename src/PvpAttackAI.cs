/*
 * Moves a projectile straight toward posTo. On stopping, it has the attacker, which must be a
 * PvpActorAI, show the damage, and then releases.
 */
using UnityEngine;

public class PvpAttackAI : AttackAIBase
{
	public PvpAttackAI()
	{
	}

	public override bool Move()
	{
		// posTo is never re-read from a target, so a moving target is not tracked.
		myTransform.position = Vector3.MoveTowards( myTransform.position, posTo, 
		                                        Time.deltaTime * moveSpeed );
		myTransform.LookAt( posTo );

		return true;
	}

	public override void StopMove()
	{
		(actorFrom as PvpActorAI).ShowAttackDamage( effectData.GetEffectId() );
		Release();
	}
}
