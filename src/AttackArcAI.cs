/*
 * Moves a projectile toward posTo along a curve. It pitches the heading up while aspect is 1 and
 * down once aspect is -1, and it retargets a moving actor on arrival.
 */
using UnityEngine;

public class AttackArcAI : AttackAIBase
{
	private int aspect;//1为升，-1为降，0为水平飞

	public AttackArcAI()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		if( attackTo == null )
		{
			return false;
		}
		
		base.InitAI( attackFrom, effect, attackTo, seAI );
		aspect = 1;
		return true;
	}
	
	public override bool Move()
	{
		if( aspect > 0 )
		{
			// Within 10 units (squared distance 100) the projectile snaps to posTo. If the target
			// is alive and more than 5 units away, it retargets and keeps flying; otherwise Move
			// returns false.
			if( Vector3.SqrMagnitude( myTransform.position - posTo ) < 100f )
			{
				myTransform.position = posTo;

				if( actorTo != null && actorTo.IsAvaliable() && 
				    Vector3.SqrMagnitude( myTransform.position - actorTo.transform.position ) > 25f )
				{
					posTo = actorTo.transform.position;

					float dis = Vector3.Distance( posFrom, posTo );
					// If the new point is nearer to posFrom than totalDistance, the climb
					// continues; otherwise the descent starts.
					aspect = ( dis < totalDistance ) ? 1 : -1;
				}
				else
				{
					return false;
				}
			}
		}
		else
		{
			if( actorTo != null && actorTo.IsAvaliable() )
			{
				posTo = actorTo.transform.position;
			}

			// totalDistance is reset to the current distance, so dis2to/totalDistance is 1 and the
			// descent always pitches 60 degrees down.
			totalDistance = Vector3.Distance( myTransform.position, posTo );
		}

		Vector3 direction = posTo - myTransform.position;
		float dis2to = Vector3.Magnitude( direction );
		// Climbing example: 50 of 100 units left gives 30 degrees up, and the pitch flattens as
		// the projectile nears posTo.
		float asp = Mathf.Min( 1, dis2to/totalDistance ) * aspect * 60;
		myTransform.rotation = Quaternion.LookRotation( direction ) * Quaternion.Euler( -asp, 0, 0 );
		myTransform.Translate( Vector3.forward * Mathf.Min( moveSpeed * Time.deltaTime, dis2to ) );
		
		return true;
	}
}
