/*
 * Attack behaviour whose Move does nothing and always returns true.
 */
using UnityEngine;

public class AttackInstantAI : AttackAIBase
{
	public AttackInstantAI()
	{
	}
	
	public override bool Move()
	{
		return true;
	}
}
