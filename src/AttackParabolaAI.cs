/*
 * Moves a projectile toward posTo by moveSpeed per second and tilts each step upward. It snaps to
 * posTo when a step would overshoot.
 */
using UnityEngine;

public class AttackParabolaAI : AttackAIBase
{
	public AttackParabolaAI()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		if( attackTo == null )
		{
			return false;
		}
		
		base.InitAI( attackFrom, effect, attackTo, seAI );
		
		return true;
	}

	public override bool Move()
	{
		Vector3 direction = posTo - myTransform.position;
		float dis = moveSpeed * Time.deltaTime;

		if( dis > Vector3.Magnitude( direction ) )
		{
			myTransform.position = posTo;
			myTransform.rotation = Quaternion.LookRotation( direction );
		}
		else
		{
			// The tilt uses this frame's step: speed 100 at 0.02 s gives 2 units, which over a
			// totalDistance of 40 gives 3 degrees up.
			float asp = Mathf.Min( 1, dis / totalDistance ) * 60;
			myTransform.rotation = Quaternion.LookRotation( direction ) * Quaternion.Euler( -asp, 0, 0 );
			myTransform.Translate( Vector3.forward * dis );
		}

		return true;
	}
}
