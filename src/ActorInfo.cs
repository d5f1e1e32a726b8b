/*
 * Holds one actor's combat numbers, with health kept as SafeLong and most stats as SafeInt.
 * ModifyHp adjusts health, and the three properties report it as a fraction, a percent and a
 * per-ten-thousand value.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ActorInfo 
{
    public string name;
	public int myId;
	public SafeInt colliderRadius = 0;
	public float moveSpeed;

	public SafeLong curHp = 0L;
	public SafeLong maxHp = 0L;
    public CampType camp;

    public SafeInt taunt = 0;
    public SafeInt tauntPriority = 0;

	public SafeInt range = 0;
	public SafeInt mobile = 0;
	public SafeInt warning = 0;
	public SafeInt attack = 0;
    public float attackCd = 1.0f;//self

	public SafeInt armor = 0;
	public SafeInt magicResistance = 0;

	public SafeInt hit = 0;
	public SafeInt dodge = 0;
	public SafeInt crit = 0;
	public SafeInt critDamage = 0;
	public SafeInt tenacity = 0;

	public SafeInt block = 0;
	public SafeInt blockValue = 0;

	public SafeInt storm = 0;
    public SafeInt realDamage = 0;

	public SafeInt realAvoid = 0;

    public SafeInt killMana = 0;
    public SafeInt rebornTime = 0;
   

    /// <summary>
    /// Adds value (negative to damage) and clamps the result into the range 0 to maxHp.
    /// </summary>
    public void ModifyHp(int value)
    {
        curHp += value;
        if(curHp < 0)
        {
            curHp = 0;
        }

        if(curHp > maxHp)
        {
            curHp = maxHp;
        }
    }

    public float hpPer1
    {
        get { return (1.0f * (long)curHp) / (long)maxHp; }
    }

    public float hpPer100
    {
        get { return (100.0f * (long)curHp) / (long)maxHp; }
    }

    /// <summary>
    /// Uses long integer arithmetic, so the ratio is truncated: curHp 250 of maxHp 1000 gives 2500,
    /// and 1 of 3 gives 3333.
    /// </summary>
    public int hpPer10000
    {
        get { return (int)((10000 * (long)curHp) / (long)maxHp); }
    }
}
