/*
 * Runs a summoned enemy unit whose stats are its monster template plus part of its summoner's
 * stats, and which lasts only a limited time. InitSummonData must come before Init, because
 * BuildActorInfo reads summoner and attRatio. Init then loads the template, the report entry, the
 * skills and the model. The state overrides move it from Born to Idle, drop it to the ground, then
 * chase and attack targets; melee summons go back to their birth point when no target is found.
 * Death leads to Disappear and then LevelManagerBattle.DestroyMonster. UpdateTimer ends the summon
 * early when its lifetime runs out, or when its summoner dies if it is tied to the summoner.
 */
using UnityEngine;
using FengBao;

public class SummonAI : ActorAIBase
{
	public MonsterTemplateVO enemyTemp;

	/// <summary>
	/// Armed in InitAtt and cleared on death or expiry, so UpdateTimer's expiry check fires at most
	/// once.
	/// </summary>
	private bool destroy;

	/// <summary>
	/// True when the effect template type is 13; such a summon disappears as soon as its summoner
	/// is not alive.
	/// </summary>
	private bool destroyFollowSummoner;

	/// <summary>
	/// Birth point: the anchor for melee mobile-range checks and the spot AssaultBack walks back
	/// to.
	/// </summary>
	private Vector3 brithPos;

	public ActorAIBase summoner;

	/// <summary>
	/// Remaining life in seconds, counted down in UpdateTimer while destroy is set.
	/// </summary>
	private float lifeTime;

	/// <summary>
	/// Share of the summoner's backup stats that BuildActorInfo adds to the template's hp, attack,
	/// armor and magic resistance.
	/// </summary>
	private float attRatio;

	public WarReportMonster reportMonster;

	public SummonAI()
	{
	}

	/// <summary>
	/// Also copies the summoner's rotation, so the summon starts out facing the same way.
	/// </summary>
	public void InitSummonData(SkillEffectTemplateVO skillEffectTempVO, Vector3 posBirth, ActorAIBase summoner)
	{
		this.lifeTime = StaticDataCenter.GetTime(skillEffectTempVO.duration);
		this.summoner = summoner;
		this.attRatio = StaticDataCenter.GetPercent(skillEffectTempVO.percentValue);
		this.destroyFollowSummoner = (skillEffectTempVO.type == 13);
		this.brithPos = posBirth;
		this.myTransform.position = posBirth;
		this.myTransform.rotation = summoner.myTransform.rotation;
	}

	public void Init(int monsterId)
	{
		this.InitData(monsterId);
		if (this.enemyTemp != null)
		{
			this.LoadActorAsset(this.enemyTemp.model);
		}
	}

	/// <summary>
	/// The skill component is reused if the object already has one and added otherwise.
	/// BuildActorInfo runs before the skill and buff setup, so those see the final stats.
	/// </summary>
	protected override void InitData(int actorId)
	{
		base.InitData(actorId);
		this.enemyTemp = StaticDataCenter.GetMonsterTemplate(actorId);
		this.reportMonster = WaveRecord.GetSummon(actorId);
		this.report = this.reportMonster.reportActor;
		this.BuildActorInfo();
		this.skillAI = base.gameObject.GetComponent<SkillAIBoss>();
		if (this.skillAI == null)
		{
			this.skillAI = base.gameObject.AddComponent<SkillAIBoss>();
		}
		this.skillAI.InitSkillData(this);
		this.buffManager.InitBuffMgr(this);
	}

	protected void BuildActorInfoBase()
	{
		// Each value is written to both actorInfo and actorInfoBackUp, so the two start out equal.
		// Camp is always Enemy. The last three assignments zero dizziness, silence and
		// invisibility.
		this.actorInfoBackUp.name = (this.actorInfo.name = StormLocalization.Get(this.enemyTemp.nameID));
		this.actorInfoBackUp.myId = (this.actorInfo.myId = this.enemyTemp.monsterID);
		this.SetType(this.enemyTemp.monsterType, this.enemyTemp.target);
		this.actorInfoBackUp.camp = (this.actorInfo.camp = CampType.Enemy);
		this.actorInfoBackUp.moveSpeed = (this.actorInfo.moveSpeed = this.enemyTemp.moveSpeed);
		this.actorInfoBackUp.mobile = (this.actorInfo.mobile = this.enemyTemp.warning);
		this.actorInfoBackUp.warning = (this.actorInfo.warning = this.enemyTemp.warning);
		this.actorInfoBackUp.range = (this.actorInfo.range = this.enemyTemp.range);
		this.actorInfoBackUp.colliderRadius = (this.actorInfo.colliderRadius = this.enemyTemp.colliderRadius);
		this.actorInfoBackUp.taunt = (this.actorInfo.taunt = this.enemyTemp.taunt);
		this.actorInfoBackUp.tauntPriority = (this.actorInfo.tauntPriority = this.enemyTemp.tauntPriority);
		this.actorInfoBackUp.attackCd = (this.actorInfo.attackCd = StaticDataCenter.GetTime(this.enemyTemp.attackSpeed));
		this.keyTime1 = StaticDataCenter.GetFrameTime(this.enemyTemp.keyFrame1);
		this.keyTime2 = StaticDataCenter.GetFrameTime(this.enemyTemp.keyFrame2);
		this.keyTime3 = StaticDataCenter.GetFrameTime(this.enemyTemp.keyFrame3);
		this.attackEffect1 = this.enemyTemp.attackEffects1;
		this.attackEffect2 = this.enemyTemp.attackEffects2;
		this.attackEffect3 = this.enemyTemp.attackEffects3;
		this.soundAttack = this.enemyTemp.gongji;
		this.actorHeight = this.enemyTemp.high;
		this.actorSize = this.enemyTemp.colliderRadius;
		float num;
		this.isDizziness = (num = 0f);
		float num2;
		this.isSilence = (num2 = num);
		this.isInvisible = num2;
	}

	protected void BuildActorInfo()
	{
		this.BuildActorInfoBase();
		// Example: template hp 1000, summoner backup maxHp 5000 and attRatio 0.2 give 1000 + 1000
		// = 2000 for current and max hp in both records. Attack, armor and magic resistance follow
		// the same rule, truncated to int.
		this.actorInfoBackUp.curHp = (this.actorInfoBackUp.maxHp = (this.actorInfo.curHp = (this.actorInfo.maxHp = (long)(this.enemyTemp.hp + (long)this.summoner.actorInfoBackUp.maxHp * this.attRatio))));
		this.actorInfoBackUp.attack = (this.actorInfo.attack = (int)(this.enemyTemp.attack + (int)this.summoner.actorInfoBackUp.attack * this.attRatio));
		this.actorInfoBackUp.armor = (this.actorInfo.armor = (int)(this.enemyTemp.armor + (int)this.summoner.actorInfoBackUp.armor * this.attRatio));
		this.actorInfoBackUp.magicResistance = (this.actorInfo.magicResistance = (int)(this.enemyTemp.magicResistance + (int)this.summoner.actorInfoBackUp.magicResistance * this.attRatio));
		// These secondary stats add the summoner's full values, not scaled by attRatio.
		this.actorInfoBackUp.hit = (this.actorInfo.hit = this.enemyTemp.hit + (int)this.summoner.actorInfoBackUp.hit);
		this.actorInfoBackUp.dodge = (this.actorInfo.dodge = this.enemyTemp.dodge + (int)this.summoner.actorInfoBackUp.dodge);
		this.actorInfoBackUp.crit = (this.actorInfo.crit = this.enemyTemp.crit + (int)this.summoner.actorInfoBackUp.crit);
		this.actorInfoBackUp.critDamage = (this.actorInfo.critDamage = this.enemyTemp.critDamage + (int)this.summoner.actorInfoBackUp.critDamage);
		this.actorInfoBackUp.tenacity = (this.actorInfo.tenacity = this.enemyTemp.tenacity + (int)this.summoner.actorInfoBackUp.tenacity);
		this.actorInfoBackUp.block = (this.actorInfo.block = this.enemyTemp.block + (int)this.summoner.actorInfoBackUp.block);
		this.actorInfoBackUp.blockValue = (this.actorInfo.blockValue = this.enemyTemp.blockValue + (int)this.summoner.actorInfoBackUp.blockValue);
		this.actorInfoBackUp.storm = (this.actorInfo.storm = this.enemyTemp.storm + (int)this.summoner.actorInfoBackUp.storm);
	}

	protected override void InitAtt()
	{
		this.CreateShadow(0);
		this.ChangeState(ActorStatus.Born);
		// Turns on the lifetime and summoner checks in UpdateTimer.
		this.destroy = true;
		this.UpdateHpSlider();
		base.InitAtt();
	}

	protected override void InitEffect()
	{
		base.InitEffect();
		this.skillAI.PreloadPassiveEffect();
		EffectController.PreloadEffect(this, this.enemyTemp.attackEffects1);
		EffectController.PreloadEffect(this, this.enemyTemp.attackEffects2);
		EffectController.PreloadEffect(this, this.enemyTemp.attackEffects3);
	}

	protected override void EnterBorn()
	{
		base.EnterBorn();
		// stateDuration is the birth animation's length; UpdateBorn waits that long before going
		// to Idle.
		this.stateDuration = this.actorAnim.PlayAni(AniType.ChuSheng01, 1f);
	}

	protected override void UpdateBorn()
	{
		if (this.stateTimer >= this.stateDuration)
		{
			this.ChangeState(ActorStatus.Idle);
		}
	}

	protected override void EnterIdle()
	{
		this.stateDuration = this.actorAnim.PlayAni(AniType.DaiJi01, 1f);
	}

	protected override void UpdateIdle()
	{
		// A summon spawned above the ground falls at FALLDOWN_SPEED per second and is clamped to
		// 0; it only searches for enemies once y is exactly 0. Example: y 0.3, speed 5 and dt 0.1
		// give -0.2, which is clamped to 0.
		if (this.myTransform.position.y != 0f)
		{
			Vector3 position = this.myTransform.position;
			if (position.y > 0f)
			{
				position.y -= FALLDOWN_SPEED * Time.deltaTime;
			}
			if (position.y < 0f)
			{
				position.y = 0f;
			}
			this.myTransform.position = position;
		}
		else
		{
			this.LookingForEnemy();
		}
	}

	protected override void EnterAssault()
	{
		this.actorAnim.PlayAni(AniType.PaoBu01, 1f);
	}

	/// <summary>
	/// Melee summons drop a target that leaves their mobile range around brithPos; ranged ones drop
	/// it when it leaves attack range and only turn toward it when it is out of their facing.
	/// </summary>
	protected override void UpdateAssault()
	{
		if (this.CheckTargetAvailable(20))
		{
			this.MoveTo(this.attackTarget.myTransform.position);
			this.LookTo(this.attackTarget.myTransform.position);
			if (this.isMelee)
			{
				if (!this.IsTargetInMobileRange(this.attackTarget, this.brithPos))
				{
					this.RemoveAttackTarget();
				}
				else if (this.IsTargetInAttackRange() && this.IsTargetInAttackDirection())
				{
					this.ChangeState(ActorStatus.Attack);
				}
			}
			else if (!this.IsTargetInAttackRange())
			{
				this.RemoveAttackTarget();
			}
			else if (!this.IsTargetInAttackDirection())
			{
				this.LookTo(this.attackTarget.myTransform.position);
			}
			else
			{
				this.ChangeState(ActorStatus.Attack);
			}
		}
		// This runs after the branch above, so a target dropped this frame leads to a new search
		// at once. If nothing is found, melee summons head home and ranged ones go idle.
		if (this.attackTarget == null && !this.LookingForEnemy())
		{
			if (this.isMelee)
			{
				this.ChangeState(ActorStatus.AssaultBack);
			}
			else
			{
				this.ChangeState(ActorStatus.Idle);
			}
		}
	}

	protected override void QuitAssault()
	{
	}

	protected override void EnterAssaultBack()
	{
		this.actorAnim.PlayAni(AniType.PaoBu01, 1f);
	}

	protected override void UpdateAssaultBack()
	{
		// Keeps looking for enemies while returning; goes idle once MoveTo reports arrival at
		// brithPos.
		if (this.LookingForEnemy())
		{
			this.AttackOrAssault();
		}
		else
		{
			this.LookTo(this.brithPos);
			if (this.MoveTo(this.brithPos))
			{
				this.ChangeState(ActorStatus.Idle);
			}
		}
	}

	/// <summary>
	/// After an attack: attack again if still in reach and facing, chase if not, otherwise search
	/// and fall back to AssaultBack.
	/// </summary>
	protected override void NextAttack()
	{
		if (this.CheckTargetAvailable(20))
		{
			if (this.IsTargetInAttackRange() && this.IsTargetInAttackDirection())
			{
				this.ChangeState(ActorStatus.Attack);
			}
			else
			{
				this.ChangeState(ActorStatus.Assault);
			}
		}
		else if (!this.LookingForEnemy())
		{
			this.ChangeState(ActorStatus.AssaultBack);
		}
		else
		{
			this.AttackOrAssault();
		}
	}

	protected override void EnterDie()
	{
		base.EnterDie();
		this.stateDuration = this.actorAnim.PlayAni(AniType.SiWang01, 1f);
		// Clearing destroy stops UpdateTimer from forcing Disappear while the death animation
		// plays.
		this.destroy = false;
		this.Clear();
	}

	protected override void UpdateDie()
	{
		if (this.stateTimer >= this.stateDuration)
		{
			this.ChangeState(ActorStatus.Disappear);
		}
	}

	protected override void UpdateDisappear()
	{
		// Alpha falls linearly from 1 to 0 over stateDuration (halfway gives 0.5); the monster is
		// destroyed once the timer passes the duration.
		this.SetAlpha((this.stateDuration - this.stateTimer) / this.stateDuration);
		if (this.stateTimer > this.stateDuration)
		{
			LevelManagerBattle.DestroyMonster(this);
		}
	}

	protected override void UpdateTimer()
	{
		base.UpdateTimer();
		if (this.destroy)
		{
			// Both ways of expiring set hp to 0 and jump straight to Disappear, skipping Die and
			// its animation.
			if (this.destroyFollowSummoner && !this.summoner.IsAlive())
			{
				this.destroy = false;
				this.actorInfo.curHp = 0L;
				this.ChangeState(ActorStatus.Disappear);
			}
			else
			{
				this.lifeTime -= Time.deltaTime;
				if (this.lifeTime <= 0f)
				{
					this.destroy = false;
					this.actorInfo.curHp = 0L;
					this.ChangeState(ActorStatus.Disappear);
				}
			}
		}
	}

	/// <summary>
	/// Attacks if the target is in range and in front. Otherwise it chases if the target is within
	/// alert range, and for melee also within mobile range of brithPos. Failing both, it drops the
	/// target and returns false.
	/// </summary>
	public override bool AttackOrAssault()
	{
		if (this.IsTargetInAttackRange() && this.IsTargetInAttackDirection())
		{
			this.ChangeState(ActorStatus.Attack);
			return true;
		}
		if (this.IsTargetInAlertRange(this.attackTarget, 0))
		{
			if (this.isMelee)
			{
				if (this.IsTargetInMobileRange(this.attackTarget, this.brithPos))
				{
					this.ChangeState(ActorStatus.Assault);
					return true;
				}
			}
			else
			{
				this.ChangeState(ActorStatus.Assault);
				return true;
			}
		}
		this.RemoveAttackTarget();
		return false;
	}

	public override void ReportDie()
	{
		// ta adds up lifetimes, tl keeps the longest and ts keeps the shortest, all as the short
		// value from WaveRecord.GetShortTime.
		this.report.dieCount += 1;
		short shortTime = WaveRecord.GetShortTime(Time.time - this.birthTime);
		this.reportMonster.ta += shortTime;
		if (this.reportMonster.tl < shortTime)
		{
			this.reportMonster.tl = shortTime;
		}
		else if (this.reportMonster.ts > shortTime)
		{
			this.reportMonster.ts = shortTime;
		}
	}
}
