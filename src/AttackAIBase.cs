/*
 * Runs one attack object, such as a projectile, as a small state machine driven by Update. InitAI
 * records the attacker, the target, the effect and the skill parameters, takes the start and
 * target positions, and then calls StartMove. While in AS_MOVE, each frame calls the virtual Move
 * and CheckMoveEnd; when either ends the move, StopMove runs once. For Normal skills that applies
 * damage and calls Release. AS_WAIT counts stateTime down and then calls StopWait. GetTargetList
 * and GetClosestTarget give subclasses a pool of other valid targets, which they use up
 * nearest-first within castRadius.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackAIBase : MonoBehaviour
{
	/// <summary>
	/// Lower bound for SetMoveSpeed: a smaller speed is not clamped to this value but replaced by
	/// MOVE_SPEED_DEFAULT.
	/// </summary>
	public const float MOVE_SPEED_MIN = 200f;

	public const float MOVE_SPEED_DEFAULT = 2000f;

	public bool isRunning;

	public bool isActionOver;

	protected DamageType damType = DamageType.PointDamage;

	public float moveSpeed = 2000f;

	public GameObject bulletPic;

	public AttackState state;

	protected ActorAIBase actorFrom;

	protected ActorAIBase actorTo;

	public Vector3 posFrom;

	public Vector3 posTo;

	protected float totalDistance;

	/// <summary>
	/// Seconds left in AS_WAIT; Update subtracts Time.deltaTime from it each frame.
	/// </summary>
	protected float stateTime;

	/// <summary>
	/// Picks the list GetTargetList draws from: the hero list when true, the monster list
	/// otherwise.
	/// </summary>
	protected bool isTargetCampHero;

	protected int castRadius;

	protected int effectCount;

	protected int effectCountMax;

	/// <summary>
	/// Created on first use and cleared on later calls, so one list instance is reused.
	/// </summary>
	protected List<ActorAIBase> canDamageList;

	protected EffectData effectData;

	protected SkillEffectAI skillEffectAI;

	protected SkillType skillType;

	protected SkillSpecialEffect specialEffect;

	protected Transform myTransform;

	/// <summary>
	/// Example: 150 gives 2000 because it is under the 200 minimum; 200 gives 200; 3500 gives 3500.
	/// </summary>
	public void SetMoveSpeed(int speed)
	{
		if ((float)speed < 200f)
		{
			this.moveSpeed = 2000f;
		}
		else
		{
			this.moveSpeed = (float)speed;
		}
	}

	/// <summary>
	/// When seAI is null, skillType depends on the mode: Active in PvP, Normal otherwise. This
	/// matters because StopMove only deals damage for Normal. castRadius, effectCount and
	/// effectCountMax are set only when seAI is present and otherwise keep their earlier values.
	/// The method always returns true.
	/// </summary>
	public virtual bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
	{
		this.myTransform = base.transform;
		this.effectData = effect;
		this.skillEffectAI = seAI;
		base.gameObject.SetActive(true);
		if (this.skillEffectAI != null)
		{
			this.skillType = this.skillEffectAI.skillType;
			this.specialEffect = (SkillSpecialEffect)this.skillEffectAI.skillTargetTemp.specialEffect;
			this.castRadius = this.skillEffectAI.skillTargetTemp.castRadius;
			this.effectCount = 0;
			this.effectCountMax = this.skillEffectAI.skillTargetTemp.targetNum;
		}
		else if (Main.IsInPvpBattle())
		{
			this.skillType = SkillType.Active;
			this.specialEffect = SkillSpecialEffect.None;
		}
		else
		{
			this.skillType = SkillType.Normal;
			this.specialEffect = SkillSpecialEffect.None;
		}
		this.damType = DamageType.PointDamage;
		this.actorFrom = attackFrom;
		this.actorTo = attackTo;
		// The start point is the object's own current position, so it must be placed before InitAI
		// is called.
		this.posFrom = this.myTransform.position;
		// With a null target, posTo and totalDistance keep their values from the previous use.
		if (attackTo != null)
		{
			this.isTargetCampHero = attackTo.isCampHero;
			this.posTo = attackTo.GetPointHurt().position;
			this.totalDistance = Vector3.Distance(this.posFrom, this.posTo);
		}
		this.StartMove();
		return true;
	}

	/// <summary>
	/// Setting AS_END and isRunning to false makes Update return early until StartMove runs again.
	/// </summary>
	public void Release()
	{
		this.state = AttackState.AS_END;
		this.isRunning = false;
		if (this.effectData != null)
		{
			this.effectData.Stop();
			this.effectData = null;
		}
		this.skillEffectAI = null;
	}

	private void Update()
	{
		if (!this.isRunning)
		{
			return;
		}
		// isActionOver makes StopMove or StopWait run only once per StartMove or SetWait.
		if (this.isActionOver)
		{
			return;
		}
		if (this.state == AttackState.AS_MOVE)
		{
			// A false result from Move ends the flight at once, the same as reaching the target.
			if (!this.Move() || this.CheckMoveEnd())
			{
				this.isActionOver = true;
				this.StopMove();
			}
		}
		else if (this.state == AttackState.AS_WAIT)
		{
			this.stateTime -= Time.deltaTime;
			if (this.stateTime <= 0f)
			{
				this.isActionOver = true;
				this.StopWait();
			}
		}
	}

	public virtual void StartMove()
	{
		this.isRunning = true;
		this.state = AttackState.AS_MOVE;
		this.isActionOver = false;
	}

	public void SetMoveNext(ActorAIBase attackTo)
	{
		this.actorTo = attackTo;
		this.StartMove();
	}

	public virtual bool Move()
	{
		return true;
	}

	/// <summary>
	/// Arrival means being within 5 units of posTo. posTo is taken once in InitAI, so a moving
	/// target is not followed unless a subclass updates posTo.
	/// </summary>
	public virtual bool CheckMoveEnd()
	{
		return Vector3.Distance(this.posTo, this.myTransform.position) < 5f;
	}

	/// <summary>
	/// Other skill types do nothing here, and the object stays idle until something else releases
	/// or restarts it.
	/// </summary>
	public virtual void StopMove()
	{
		if (this.skillType == SkillType.Normal)
		{
			this.actorTo.CalculateAttackDamage(this.actorFrom, this.effectData.GetEffectId());
			this.Release();
		}
	}

	/// <summary>
	/// Does not set isRunning, so the countdown only runs if the object is already running.
	/// </summary>
	public void SetWait(float time)
	{
		this.stateTime = time;
		this.state = AttackState.AS_WAIT;
		this.isActionOver = false;
	}

	public virtual void StopWait()
	{
	}

	/// <summary>
	/// Compares squared lengths to avoid a square root. Example: castRadius 100 and colliderRadius
	/// 30.7 (truncated to 30) give 130, so the target is in range when sqrMagnitude is at most
	/// 16900.
	/// </summary>
	public bool CheckInRange(ActorAIBase target)
	{
		Vector3 vector = target.transform.position - this.myTransform.position;
		float num = (float)(this.castRadius + (int)target.actorInfo.colliderRadius);
		return vector.sqrMagnitude <= num * num;
	}

	/// <summary>
	/// Leaves out the given target and any actor that is not available. The list stays empty when
	/// there is no LevelManagerBattle instance.
	/// </summary>
	public void GetTargetList(ActorAIBase target)
	{
		if (this.canDamageList == null)
		{
			this.canDamageList = new List<ActorAIBase>();
		}
		else
		{
			this.canDamageList.Clear();
		}
		List<ActorAIBase> list = null;
		if (LevelManagerBattle.instance != null)
		{
			list = ((!this.isTargetCampHero) ? LevelManagerBattle.GetMonsterList() : LevelManagerBattle.GetHeroList());
		}
		if (list != null)
		{
			foreach (ActorAIBase actorAIBase in list)
			{
				if (!(actorAIBase == target) && actorAIBase.IsAvaliable())
				{
					this.canDamageList.Add(actorAIBase);
				}
			}
		}
	}

	/// <summary>
	/// Measures distance from the given target, not from this object, and uses castRadius alone
	/// without any collider radius. The chosen actor is removed from the pool, so repeated calls
	/// hand out each actor at most once. The method returns null when the nearest actor is outside
	/// the radius.
	/// </summary>
	public ActorAIBase GetClosestTarget(ActorAIBase target)
	{
		ActorAIBase actorAIBase = null;
		// Starts at float.MaxValue so the first available actor always becomes the current best.
		float num = 3.40282347E+38f;
		foreach (ActorAIBase actorAIBase2 in this.canDamageList)
		{
			if (actorAIBase2.IsAvaliable())
			{
				Vector3 vector = actorAIBase2.transform.position - target.transform.position;
				if (num > vector.sqrMagnitude)
				{
					num = vector.sqrMagnitude;
					actorAIBase = actorAIBase2;
				}
			}
		}
		if (actorAIBase == null)
		{
			return null;
		}
		float num2 = (float)this.castRadius;
		if (num <= num2 * num2)
		{
			this.canDamageList.Remove(actorAIBase);
			return actorAIBase;
		}
		return null;
	}
}
