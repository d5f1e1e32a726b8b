/*
 * Fires a placed skill effect repeatedly: once after the start delay, then once per interval,
 * releasing after the template's amount of firings.
 */
using UnityEngine;

public class AttackGround : AttackAIBase
{
	private float startTime;
	private float intervalTime;
	
	public AttackGround()
	{
	}
	
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		if( seAI == null )
		{
			Release();
			return false;
		}
		
		base.InitAI( attackFrom, effect, attackTo, seAI );
		stateTime = 0;
		effectCount = 0;
		effectCountMax = skillEffectAI.skillEffectTemp.amount;
		startTime = StaticDataCenter.GetTime( skillEffectAI.startDelay );
		intervalTime = StaticDataCenter.GetTime( skillEffectAI.skillEffectTemp.duration );
		// Called here so that a zero delay fires immediately on init.
		UpdateSkill();
		
		return true;
	}
	
	public override bool Move()
	{
		stateTime += Time.deltaTime;
		UpdateSkill();
		
		return true;
	}
	
	public void UpdateSkill()
	{
		// Example: delay 0.5, interval 1 and amount 3 fire at 0.5, 1.5 and 2.5 seconds. At most
		// one firing happens per call.
		if( stateTime >= startTime + effectCount * intervalTime )
		{
			skillEffectAI.ProcessSkillEffect();
			
			effectCount++;
			if( effectCount >= effectCountMax )
			{
				Release();
			}
		}
	}
}
