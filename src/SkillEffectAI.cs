/*
 * Runs one effect of a skill for an actor. It resolves a target point and a target list from the
 * target template, then steps through timed phases on repeated UpdateSkillEffect calls: release
 * visual, flight, placement, then repeated hits (damage, cure, buff, revive, taunt or summon).
 * Counts are written into a war-report record as it goes. InitSkillEffect must run before either
 * Active method. ActiveSkillEffect arms the phases and is then polled through UpdateSkillEffect,
 * while ActiveBuffSkillEffect applies the effect once on the spot. Each phase's time is measured
 * from the end of the previous phase, because finished phase lengths are subtracted from the
 * elapsed time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FengBao;

public class SkillEffectAI
{
	public ActorAIBase myActor = null;
	
	public SkillTemplateVO skillTemp = null;
	public SkillControlTemplateVO skillCtrlTemp = null;
	public SkillEffectTemplateVO skillEffectTemp = null;
	public SkillTargetTemplateVO skillTargetTemp = null;
	/// <summary>
	/// Buff template id. It is added to hit targets (or to the caster for summons) only when
	/// greater than zero.
	/// </summary>
	public int buffId = 0;
	/// <summary>
	/// Raw template time before the first hit. It goes through StaticDataCenter.GetTime and counts
	/// from the end of the earlier phases.
	/// </summary>
	public int startDelay = 0;
	public int showEffectId = 0;
	/// <summary>
	/// True only from ActiveSkillEffect until SkillEffectOver. While false, UpdateSkillEffect does
	/// nothing and returns false.
	/// </summary>
	public bool isPlaying = false;
	
	/// <summary>
	/// Gates only the release and place visuals. Their timing still advances when it is false.
	/// </summary>
	private bool canPlayShow = false;
	private bool activeEffectDamage = false;
	/// <summary>
	/// Time.time at activation. skillEffectTimeModify sums the nominal lengths of finished phases,
	/// and skillEffectTime is the elapsed time minus that sum.
	/// </summary>
	private float skillEffectTimeStart = 0;
	private float skillEffectTime = 0;
	private float skillEffectTimeModify = 0;
	/// <summary>
	/// Hit interval and hit count come from the template's duration and amount. effectCount is the
	/// number of hits already done.
	/// </summary>
	private int ef1IntervalTime = 0;
	private int effectCount = 0;
	private int effectTotalCount = 0;
	
	/// <summary>
	/// Each phase time stays -1 when its visual has no asset name, which marks the phase as absent.
	/// The matching Play flag stays true while the phase is pending.
	/// </summary>
	private bool releaseEffectPlay = false;
	private float releaseEffectTime = 0;
	private bool flyEffectPlay = false;
	private float flyEffectTime = 0;
	private bool placeEffectPlay = false;
	private float placeEffectTime = 0;
	
	/// <summary>
	/// Centre point for range checks and ground effects, always flattened to y = 0 by GetTargetPos.
	/// </summary>
	public Vector3 posTarget = Vector3.zero;
	/// <summary>
	/// Sum of the values returned by the targets' damage calculation since the last activation.
	/// </summary>
	public int skillTotalDamage = 0;
	/// <summary>
	/// Only overwritten by GetCastWarningTarget when it finds a circle cast. Otherwise it keeps its
	/// previous value.
	/// </summary>
	public float castWarningRange = 1f;
	
	/// <summary>
	/// Bullet returned by ShootBullet. For SkillSpecialEffect.None the flight phase waits until
	/// this stops running.
	/// </summary>
	private AttackAIBase attackAI = null;
	private SkillSpecialEffect specialEffect = SkillSpecialEffect.None;
	private List<ActorAIBase> targetActorList = null;
	
	public AttackProperty attackProperty = AttackProperty.NONE;
	public SkillType skillType = SkillType.None;
	/// <summary>
	/// When true, hits skip CheckInRange because the targets were already chosen on purpose.
	/// </summary>
	private bool isSpecificTarget = false;
	
	public WarReportSkill reportSkill = null;
	public WarReportSkillEffect report = null;
	
	/// <summary>
	/// The skill type decides whether summons land on posTarget or at a random point, and whether
	/// the release visual is registered with the battle manager.
	/// </summary>
	public SkillEffectAI(SkillType skillT, bool canShow)
	{
		skillType = skillT;
		canPlayShow = canShow;
	}
	
	public void InitSkillEffect(ActorAIBase actor, SkillTemplateVO skillTemp, SkillControlTemplateVO skillCtrlTemp, 
		SkillEffectTemplateVO skillEffectTemp, int targetId, int buffId, int startTime)
	{
		myActor = actor;
		this.skillTemp = skillTemp;
		this.skillCtrlTemp = skillCtrlTemp;
		this.skillEffectTemp = skillEffectTemp;
		// Template lookups use the ids given here. Phase timing is fixed at init, so a later
		// template change needs a new init.
		skillTargetTemp = SkillTargetTemplateVODataCenter.GetTemplateVO(targetId, true);
		this.buffId = buffId;
		startDelay = startTime;
		showEffectId = skillTemp.effectId;
		attackProperty = (AttackProperty)skillEffectTemp.attribute;
		
		// -1 marks every phase absent until the effect template below shows a non-empty asset for
		// it.
		releaseEffectTime = flyEffectTime = placeEffectTime = -1f;
		skillEffectTimeStart = skillEffectTime = skillEffectTimeModify = 0;
		effectCount = 0;
		isPlaying = false;
		
		effectTotalCount = skillEffectTemp.amount;
		ef1IntervalTime = skillEffectTemp.duration;
		
		// If this lookup fails, all three phases stay absent and ActiveSkillEffect goes straight
		// to the hit phase.
		EffectTemplateVO vo = EffectTemplateVODataCenter.GetTemplateVO(showEffectId, false);
		if (vo != null)
		{
			if (vo.release != string.Empty)
			{
				releaseEffectTime = StaticDataCenter.GetTime(skillCtrlTemp.releaseTime);
			}
			if (vo.flight != string.Empty)
			{
				flyEffectTime = StaticDataCenter.GetTime(skillCtrlTemp.flyTime);
			}
			if (vo.placement != string.Empty)
			{
				placeEffectTime = StaticDataCenter.GetTime(skillCtrlTemp.placeTime);
			}
		}
		else
		{
			Debug.LogError("EffectId="+showEffectId+" isn't found in EffectTemplateVO, SkillId="+skillTemp.skillId+" ActorId="+actor.actorInfo.myId);
		}
	}
	
	public bool IsSummon()
	{
		// Compares raw type codes directly instead of using the SkillEffectPoint values used
		// elsewhere.
		return skillEffectTemp.type == 5 || skillEffectTemp.type == 13 || skillEffectTemp.type == 15;
	}
	
	// Buff技能树
	public bool ActiveBuffSkillEffect(WarReportSkill reportSkill)
	{
		// The caster's own position serves as the world point, so worldPoint-centred buffs land on
		// the caster.
		if (!GetTargetPos(myActor.transform.position))
		{
			return false;
		}
		if (!GetTargetList())
		{
			return false;
		}
		
		// isPlaying and the phase flags stay unarmed, so UpdateSkillEffect does nothing for a buff
		// activation. The single hit happens below.
		isPlaying = false;
		this.reportSkill = reportSkill;
		report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTemp.effectId);
		ReportType((short)skillEffectTemp.type);
		effectCount = 0;
		skillEffectTimeStart = Time.time;
		skillEffectTime = skillEffectTimeModify = 0;
		skillTotalDamage = 0;
		
		if (canPlayShow)
		{
			// Played at once with no release delay, unlike the timed release in
			// UpdateReleaseEffect.
			EffectController.PlayEffect(showEffectId, myActor, EffectPlayType.RELEASE);
		}
		
		ProcessSkillEffect(); // Buff技伤害只有一次，所以立即发生
		return true;
	}
	
	// 发射技能 
	public bool ActiveSkillEffect(Vector3 pos, WarReportSkill reportSkill)
	{
		// Fails before touching the report or timers when there is no valid centre or no target.
		if (!GetTargetPos(pos))
		{
			return false;
		}
		if (!GetTargetList())
		{
			return false;
		}
		
		this.reportSkill = reportSkill;
		report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTemp.effectId);
		ReportType((short)skillEffectTemp.type);
		
		isPlaying = true;
		effectCount = 0;
		skillEffectTimeStart = Time.time;
		skillEffectTime = skillEffectTimeModify = 0;
		skillTotalDamage = 0;
		attackAI = null;
		
		// A phase is armed only when init found a time for it, that is a value of 0 or more.
		releaseEffectPlay = releaseEffectTime >= 0;
		flyEffectPlay = flyEffectTime >= 0;
		placeEffectPlay = placeEffectTime >= 0;
		
		activeEffectDamage = true;
		specialEffect = (SkillSpecialEffect)skillTargetTemp.specialEffect;
		
		// Runs one update now, so phases with zero time and a hit with zero delay happen in the
		// same frame as the activation.
		UpdateSkillEffect();
		return true;
	}
	
	public void SkillEffectOver()
	{
		isPlaying = false;
		activeEffectDamage = false;
		attackAI = null;
	}
	
	public bool GetTargetList()
	{
		// The list is reused across activations and cleared here. GetTargetInOrder depends on that
		// clearing because it only inserts.
		if (targetActorList == null)
		{
			targetActorList = new List<ActorAIBase>();
		}
		else
		{
			targetActorList.Clear();
		}
		
		isSpecificTarget = false;
		
		SkillTargetType targetType = (SkillTargetType)skillTargetTemp.targetType;
		switch (targetType)
		{
		case SkillTargetType.NoTarget:
			// Returns success with an empty list. Summons still happen, but per-target hits find
			// nothing to act on.
			isSpecificTarget = true;
			return true;
			
		case SkillTargetType.Mine:
			if (myActor != null)
			{
				targetActorList.Add(myActor);
				isSpecificTarget = true;
			}
			break;
			
		case SkillTargetType.Target:
			// With no current attack target the list stays empty, and the method returns false.
			if (myActor.attackTarget != null)
			{
				targetActorList.Add(myActor.attackTarget);
				isSpecificTarget = true;
			}
			break;
			
		case SkillTargetType.EnemyHpMax:
		case SkillTargetType.EnemyHpMin:
			// Ordered lists are filtered by range as they are built, so they can still end up
			// empty.
			GetTargetInOrder(myActor.GetEnemyList(), targetType);
			isSpecificTarget = true;
			break;
			
		case SkillTargetType.FriendHpMaxLose:
		case SkillTargetType.FriendHpMinLose:
			GetTargetInOrder(myActor.GetFriendList(), targetType);
			isSpecificTarget = true;
			break;
			
		case SkillTargetType.EnemyAll:
			// EnemyAll and FriendAll are not filtered here. ProcessSkillEffect checks range for
			// each hit instead. Unlisted target types leave the list empty.
			targetActorList.AddRange(myActor.GetEnemyList());
			break;
			
		case SkillTargetType.FriendAll:
			targetActorList.AddRange(myActor.GetFriendList());
			break;
		}
		
		return targetActorList.Count > 0;
	}
	
	public void GetTargetInOrder(List<ActorAIBase> list, SkillTargetType type)
	{
		//按照类型排序，并且不用太精细
		foreach (ActorAIBase a in list)
		{
			if(!CheckInRange(a))
			{
				continue;
			}
			
			bool inserted = false;
			for (int i = 0; i < targetActorList.Count; i++)
			{
				bool isFront = false;
				ActorAIBase b = targetActorList[i];
				
				if (type == SkillTargetType.EnemyHpMax)
				{
					isFront = (a.actorInfo.curHp > b.actorInfo.curHp);
				}
				else if (type == SkillTargetType.EnemyHpMin)
				{
					isFront = (a.actorInfo.curHp < b.actorInfo.curHp);
				}
				else if (type == SkillTargetType.FriendHpMaxLose)
				{
					isFront = (a.actorInfo.maxHp - a.actorInfo.curHp > b.actorInfo.maxHp - b.actorInfo.curHp);
				}
				else if (type == SkillTargetType.FriendHpMinLose)
				{
					isFront = (a.actorInfo.maxHp - a.actorInfo.curHp < b.actorInfo.maxHp - b.actorInfo.curHp);
				}
				
				if (isFront)
				{
					targetActorList.Insert(i, a);
					inserted = true;
					break;
				}
			}
			if (!inserted)
			{
				targetActorList.Add(a);
			}
		}
	}
	
	public int GetPreCastTime()
	{
		// Adds raw template units without GetTime. The release time is always counted, even when
		// the release phase is absent.
		int ret = skillCtrlTemp.releaseTime;
		
		if (flyEffectTime >= 0)
		{
			ret += skillCtrlTemp.flyTime;
		}
		else
		{
			if (placeEffectTime >= 0)
			{
				ret += skillCtrlTemp.placeTime;
			}
			// With no flight phase: release + place + startDelay + (amount-1) * interval. For
			// example, 5 + 3 + 2 + 2*4 = 18 for three hits four units apart.
			ret += startDelay + (skillEffectTemp.amount - 1) * skillEffectTemp.duration;
		}
		
		return ret;
	}
	
	public ActorAIBase GetCastWarningTarget()
	{
		// Only damage effects with a circle of nonzero radius get a warning. The returned actor
		// marks the centre, and worldPoint centres return null.
		if (skillEffectTemp.type != (int)SkillEffectPoint.Damage
			&& skillEffectTemp.type != (int)SkillEffectPoint.GroundDamage)
		{
			return null;
		}
		
		if (skillTargetTemp.castRange != (int)SkillRangeType.Circle 
			|| skillTargetTemp.castRadius == 0)
		{
			return null;
		}
		
		castWarningRange = skillTargetTemp.castRadius;
		
		if (skillTargetTemp.castCenter == (int)SkillRangeCenter.mine)
		{
			return myActor;
		}
		
		if (skillTargetTemp.castCenter == (int)SkillRangeCenter.target 
			&& myActor.attackTarget != null)
		{
			return myActor.attackTarget;
		}
		
		return null;
	}
	
	public bool CheckInRange(ActorAIBase targetActor)
	{
		if (targetActor == null || !targetActor.IsAvaliable())
		{
			return false;
		}
		
		// 攻击者 -> 目标
		Vector3 vec;
		// 自身朝向
		Vector3 myForward = myActor.transform.forward;
		
		SkillRangeCenter rangeCenter = (SkillRangeCenter)skillTargetTemp.castCenter;
		switch (rangeCenter)
		{
		case SkillRangeCenter.mine:
			// vec points from the range centre to the candidate.
			vec = targetActor.transform.position - myActor.transform.position;
			break;
		case SkillRangeCenter.worldPoint:
			vec = targetActor.transform.position - posTarget;
			break;
		case SkillRangeCenter.target:
			if (myActor.attackTarget != null)
			{
				// The attack target always counts as in range of a target-centred effect, whatever
				// its distance.
				if (targetActor == myActor.attackTarget)
				{
					return true;
				}
				vec = targetActor.transform.position - myActor.attackTarget.transform.position;
			}
			else
			{
				vec = targetActor.transform.position - posTarget;
			}
			break;
		default:
			vec = targetActor.transform.position - posTarget;
			Debug.LogError("Illegal Value: castCenter="+skillTargetTemp.castCenter+", targetId="+skillTargetTemp.targetId+" in skillId="+skillTemp.skillId);
			break;
		}
		
		// 把 y 轴坐标归零，做平面计算
		vec.y = 0;
		
		switch ((SkillRangeType)skillTargetTemp.castRange)
		{
		case SkillRangeType.Circle:
		{
			// 圆形范围
			if (skillTargetTemp.castRadius == 0)
			{
				//半径为0，等于自己的位置
				return true;
			}
			// The collider radius is truncated to an int before it is added. A radius 3 circle and
			// a collider of 0.8 gives a distance of 3, so the check is against 9.
			float dis = skillTargetTemp.castRadius + (int)targetActor.actorInfo.colliderRadius;
			if (Vector3.SqrMagnitude(vec) <= dis * dis)
			{
				return true;
			}
			break;
		}
		case SkillRangeType.Sector:
		{
			// 扇形范围
			float dis = skillTargetTemp.castRadius + (int)targetActor.actorInfo.colliderRadius;
			if (Vector3.SqrMagnitude(vec) <= dis * dis)
			{
				// A/2 角度的一半
				float angle = (skillTargetTemp.castAngle * 0.5f) * Mathf.Deg2Rad;
				float cosOne = Vector3.Dot(vec.normalized, myForward);
				if (cosOne >= Mathf.Cos(angle))
				{
					return true;
				}
			}
			break;
		}
		case SkillRangeType.Rectangle:
		{
			// castRadius acts as the length and castAngle as the width. one is the cosine to the
			// facing, and thr the distance.
			float one = Vector3.Dot(vec.normalized, myForward);
			if (one > 0)
			{
				float two = skillTargetTemp.castRadius + (int)targetActor.actorInfo.colliderRadius;
				float thr = Vector3.Magnitude(vec);
				float four = (skillTargetTemp.castAngle + (int)targetActor.actorInfo.colliderRadius) * 0.5f;
				// one*thr is the forward distance. thr²(1-one²) is the squared sideways distance.
				// With length 5 and cosine 0.8, forward is 4 and sideways² is 9, so a width of 6
				// (half-width 3) fails because 9 < 9 is false.
				if (one * thr < two && thr * thr * (1 - one * one) < four * four)
				{
					return true;
				}
			}
			break;
		}
		}
		
		return false;
	}
	
	public Vector3 GetRandomPosInTargetRange()
	{
		// Picks a uniform point within castRadius of posTarget on the XZ plane, leaving y at 0.
		Vector2 rnd = UnityEngine.Random.insideUnitCircle * skillTargetTemp.castRadius;
		Vector3 ret = posTarget;
		ret.x += rnd.x;
		ret.z += rnd.y;
		return ret;
	}
	
	public bool GetTargetPos(Vector3 pos)
	{
		SkillRangeCenter rangeCenter = (SkillRangeCenter)skillTargetTemp.castCenter;
		switch (rangeCenter)
		{
		case SkillRangeCenter.mine:
			posTarget = myActor.transform.position;
			break;
		case SkillRangeCenter.worldPoint:
			posTarget = pos;
			break;
		case SkillRangeCenter.target:
			if (myActor.attackTarget != null)
			{
				posTarget = myActor.attackTarget.transform.position;
			}
			else
			{
				//没有目标，无效施放
				return false;
			}
			break;
		case SkillRangeCenter.enemyPath:
			{
				MonsterAI monster = myActor as MonsterAI;
				if (monster == null)
				{
					Debug.LogError((myActor.name)+" is not a enemy to cast a enemy path skill effect: "+skillEffectTemp.effectId);
					return false;
				}
				// castAngle is reused as a percentage along the monster's path. A path length of
				// 200 with a value of 25 gives the point 50 units along.
				float dis = (float)(monster.pathFinding.pathLength * skillTargetTemp.castAngle / 100);
				posTarget = monster.pathFinding.PointOnPath(dis);
			}
			break;
		default:
			posTarget = pos;
			Debug.LogError("Illegal Value: castCenter="+skillTargetTemp.castCenter+", targetId="+skillTargetTemp.targetId+" in skillId="+skillTemp.skillId);
			break;
		}
		posTarget.y = 0;
		return true;
	}
	
	public bool UpdateSkillEffect()
	{
		if (!isPlaying)
		{
			return false;
		}
		
		UpdateSkillEffectTime();
		
		// Phases run in order. A phase returns true while it is still waiting, which ends this
		// call. When a phase finishes it returns false, so the next phase is tried in the same
		// call.
		if (releaseEffectPlay && UpdateReleaseEffect())	return isPlaying;
		if (flyEffectPlay && UpdateFlyEffect())			return isPlaying;
		if (placeEffectPlay && UpdatePlaceEffect())		return isPlaying;
		if (activeEffectDamage && UpdateSkillDamage())	return isPlaying;
		
		return true;
	}
	
	public void UpdateSkillEffectTime(float modifyTime = 0)
	{
		skillEffectTimeModify += modifyTime;
		// For example, with release 0.5s and flight 1s, release ends at 0.5s and adds 0.5 to the
		// offset. Flight then ends when elapsed minus 0.5 reaches 1, which is at 1.5s.
		skillEffectTime = Time.time - skillEffectTimeStart - skillEffectTimeModify;
	}
	
	private bool UpdateReleaseEffect()
	{
		if (skillEffectTime < releaseEffectTime)
		{
			// 技能未受结束指定时间
			return true;
		}
		
		releaseEffectPlay = false;
		// The nominal phase length is subtracted, not the actual wait. Any lateness from a slow
		// frame carries into the next phase.
		UpdateSkillEffectTime(releaseEffectTime);
		
		if (canPlayShow)
		{
			EffectData effect = EffectController.PlayEffect(showEffectId, myActor, EffectPlayType.RELEASE);
			if (effect != null && skillType == SkillType.Active && LevelManagerBattle.instance != null)
			{
				LevelManagerBattle.instance.SetCastSkillEffects(effect.transform);
			}
		}
		
		return false;
	}
	
	private bool UpdateFlyEffect()
	{
		if (skillEffectTime < flyEffectTime)
		{
			// 技能未受结束指定时间
			return true;
		}
		
		switch (specialEffect)
		{
		case SkillSpecialEffect.None:
		{
			// 单发单目标技伤害生效
			if (attackAI == null)
			{
				PlayFlyEffect();
			}
			else if (!attackAI.isRunning)
			{
				attackAI = null;
			}
			
			if (attackAI == null)
			{
				flyEffectPlay = false;
				UpdateSkillEffectTime(flyEffectTime);
				return false;
			}
		}
		break;
		
		case SkillSpecialEffect.MultiShot:
		{
			// 多重箭派发目标任务
			ProcessMultiShot();
			// For these kinds the bullets carry the hits. The effect is counted once and ended
			// without a hit phase.
			ReportSkillEffect();
			SkillEffectOver();
		}
		break;
		
		case SkillSpecialEffect.ChainLightning:
		{
			// 闪电链技能生效
			PlayFlyEffect();
			// 初始化 第一段 技能任务
			if (attackAI!=null) (attackAI as AttackLightningChainAI).InitLightningChain(0, null);
			ReportSkillEffect();
			SkillEffectOver();
		}
		break;
		
		case SkillSpecialEffect.Bounce:
			// 反弹技能生效
		case SkillSpecialEffect.Penetrate:
			// 穿透技能生效
		case SkillSpecialEffect.Follow:
			// 跟随技能生效
		{
			PlayFlyEffect();
			ReportSkillEffect();
			SkillEffectOver();
		}
		break;
		
		case SkillSpecialEffect.Ground:
		{
			// 地面范围
			PlayFlyEffect(posTarget);
			ReportSkillEffect();
			SkillEffectOver();
		}
		break;
		
		case SkillSpecialEffect.Screen:
		case SkillSpecialEffect.ScrAuto:
		{
			// 下落技能
			PlayFlyEffect(posTarget);
			// The bullet is not tracked. The flight phase ends but true is returned, so placement
			// and hits start on the next update.
			attackAI = null;
			// 等特效结束再说伤害
			flyEffectPlay = false;
			UpdateSkillEffectTime(flyEffectTime);
		}
		break;
		}
		
		return true;
	}
	
	private void PlayFlyEffect()
	{
		// 表现片层播放: 只会出现一次
		EffectData effect = EffectController.PlayEffect(showEffectId, myActor, EffectPlayType.FLIGHT);
		if (effect != null)
		{
			attackAI = effect.ShootBullet(myActor, myActor.attackTarget, this);
		}
	}
	
	private void PlayFlyEffect(Vector3 pos)
	{
		// 表现片层播放: 只会出现一次
		EffectData effect = EffectController.PlayEffectFly(showEffectId, pos);
		if (effect != null)
		{
			attackAI = effect.ShootBullet(myActor, myActor.attackTarget, this);
		}
	}
	
	private bool UpdatePlaceEffect()
	{
		if (skillEffectTime < placeEffectTime)
		{
			// 技能未受结束指定时间
			return true;
		}
		
		placeEffectPlay = false;
		UpdateSkillEffectTime(placeEffectTime);
		
		if (canPlayShow)
		{
			TDDebug.LogEffect("SkillEffect: Place "+showEffectId+" Time="+Time.time);
			EffectController.PlayEffectPlace(showEffectId, posTarget, Quaternion.identity);
		}
		
		return false;
	}
	
	public void ProcessMultiShot()
	{
		// 多重弓箭箭头派发目标
		int actorCount = 0;
		// Fires one bullet per qualifying target, up to targetNum when that is positive. A target
		// counts toward the cap even if no visual was created.
		foreach (ActorAIBase targetActor in targetActorList)
		{
			if (isSpecificTarget || CheckInRange(targetActor))
			{
				// 创建一支多重箭头
				EffectData effect = EffectController.PlayEffect(showEffectId, myActor, EffectPlayType.FLIGHT);
				if (effect != null)
				{
					effect.ShootBullet(myActor, targetActor, this);
				}
				
				actorCount++;
				if (skillTargetTemp.targetNum > 0 && actorCount >= skillTargetTemp.targetNum)
				{
					break;
				}
			}
		}
	}
	
	public void SkillEffectTip(ref string ret)
	{
		// 添加定制Log
		if (ret == null)
		{
			ret = string.Empty;
		}
		else
		{
			ret += "  ";
		}
		
		SkillEffectPoint effectCategory = (SkillEffectPoint)skillEffectTemp.type;
		switch (effectCategory)
		{
		case SkillEffectPoint.SummonShow:
		case SkillEffectPoint.Summon:
			ret += StormLocalization.Get("pve_summon");
			break;
		case SkillEffectPoint.SummonShadow:
			ret += StormLocalization.Get("pve_summon_shadow");
			break;
		}
		
		if (buffId > 0)
		{
			if (ret == null)
			{
				ret = string.Empty;
			}
			else
			{
				ret += "  ";
			}
			SkillBuffTemplateVO buffTemp = SkillBuffTemplateVODataCenter.GetTemplateVO(buffId, true);
			// The buff tip is built from the caster's attack truncated to an int.
			ret += BuffInfo.BuffTip(buffTemp, (int)myActor.actorInfo.attack);
		}
	}
	
	public int GetTotalDamage()
	{
		if (effectTotalCount > 0)
		{
			// Truncates after multiplying. A per-hit value of 12.5 over 4 hits gives 50. An amount
			// of 0 means a single hit.
			return (int)(GetDamage() * effectTotalCount);
		}
		return (int)GetDamage();
	}
	
	public float GetDamage()
	{
		if (skillEffectTemp.type == (int)SkillEffectPoint.Damage
			|| skillEffectTemp.type == (int)SkillEffectPoint.GroundDamage)
		{
			// Attack is truncated to an int before scaling, then the flat value is added. Effects
			// that are not damage give 0.
			return (int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTemp.percentValue) 
				+ skillEffectTemp.numberValue;
		}
		return 0;
	}
	
	public int GetTotalCure()
	{
		if (effectTotalCount > 0)
		{
			// Unlike GetTotalDamage, this truncates before multiplying. 12.5 over 4 hits gives 48.
			return (int)GetCure() * effectTotalCount;
		}
		return (int)GetCure();
	}
	
	public float GetCure()
	{
		if (skillEffectTemp.type == (int)SkillEffectPoint.Cure 
			|| skillEffectTemp.type == (int)SkillEffectPoint.MaxHpCure)
		{
			return (int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTemp.percentValue) 
				+ skillEffectTemp.numberValue;
		}
		return 0;
	}
	
	public bool UpdateSkillDamage()
	{
		// Hit k fires once skillEffectTime reaches GetTime(startDelay + k*interval). With delay 2
		// and interval 4 that is at raw times 2, 6 and 10. At most one hit happens per call, so
		// overdue hits spread over the following frames.
		if (skillEffectTime >= StaticDataCenter.GetTime(startDelay+effectCount*ef1IntervalTime))
		{
			// 单次伤害
			ProcessSkillEffect();
			effectCount++;
			// An amount of 0 ends after one hit.
			if (effectCount >= effectTotalCount || effectTotalCount == 0)
			{
				// 技能结束
				SkillEffectOver();
				return false;
			}
		}
		return true;
	}
	
	public void ProcessSkillEffect()
	{
		// 记录主效果的次数
		ReportSkillEffect();
		
		// Summons ignore the target list. Other categories act on each target in range until
		// targetNum hits have taken effect.
		SkillEffectPoint effectCategory = (SkillEffectPoint)skillEffectTemp.type;
		switch (effectCategory)
		{
		case SkillEffectPoint.SummonShadow:
		case SkillEffectPoint.Summon:
			ProcessSummon(false);
			break;
		case SkillEffectPoint.SummonShow:
			ProcessSummon(true);
			break;
		default:
		{
			int actorCount = 0;
			foreach (ActorAIBase targetActor in targetActorList)
			{
				if (!isSpecificTarget && !CheckInRange(targetActor)) // 指定对象的技能无视范围
				{
					continue;
				}
				
				bool hasEffect = false;
				switch (effectCategory)
				{
				case SkillEffectPoint.Damage:
				case SkillEffectPoint.GroundDamage:
					hasEffect = ProcessDamage(targetActor);
					break;
				case SkillEffectPoint.Cure:
					hasEffect = ProcessCure(targetActor);
					break;
				case SkillEffectPoint.Buff:
					hasEffect = ProcessBuff(targetActor);
					break;
				case SkillEffectPoint.Revive:
					hasEffect = ProcessRevive(targetActor);
					break;
				case SkillEffectPoint.Taunt:
					hasEffect = ProcessTaunt(targetActor);
					break;
				default:
					// Stops the whole pass at the first target that would be processed.
					Debug.LogError("SkillId="+skillTemp.skillId+" SkillEffectId="+skillEffectTemp.effectId+" Unknown Effect Type="+skillEffectTemp.type);
					return;
				}
				
				// Only hits that took effect count toward the targetNum cap. Skipped buffs and
				// taunts do not count.
				if (hasEffect)
				{
					actorCount++;
					if (skillTargetTemp.targetNum > 0 && actorCount >= skillTargetTemp.targetNum)
					{
						break;
					}
				}
			}
		}
		break;
		}
	}
	
	public bool ProcessDamage(ActorAIBase actor)
	{
		// Shakes the camera once for each damaged target.
		CameraMoveEffect.ShakeCamera(skillCtrlTemp);
		CalculateSkillDamage(actor);
		return true;
	}
	
	public bool ProcessCure(ActorAIBase actor)
	{
		// Same formula as GetCure, truncated to an int.
		int value = (int)((int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTemp.percentValue) 
				+ skillEffectTemp.numberValue);
		actor.CalculateCure(value, this);
		return true;
	}
	
	public bool ProcessBuff(ActorAIBase actor)
	{
		if (buffId <= 0)
		{
			return false;
		}
		
		actor.buffManager.AddBuff(this);
		ReportHit();
		return true;
	}
	
	public bool ProcessRevive(ActorAIBase actor)
	{
		actor.ChangeState(ActorStatus.Reborn);
		ReportHit();
		return true;
	}
	
	public bool ProcessTaunt(ActorAIBase actor)
	{
		// Targets that cannot attack are skipped and do not use up a target slot.
		if (actor.CannotAttack())
		{
			return false;
		}
		
		actor.BeDizziness(0);
		// Redirects the target's attack onto the caster.
		actor.SetAttackTarget(myActor);
		ReportHit();
		return true;
	}
	
	public void ProcessSummon(bool show)
	{
		ReportHit();
		
		if (LevelManagerBattle.instance != null)
		{
			// The show variant acts on the first friendly monster whose summoner is this caster.
			if (show)
			{
				List<ActorAIBase> list = myActor.GetFriendList();
				foreach (ActorAIBase a in list)
				{
					MonsterAI monster = a as MonsterAI;
					if (monster != null && monster.summoner == myActor)
					{
						monster.HangOver();
						break;
					}
				}
			}
			else if (skillType == SkillType.Active)
			{
				// Active skills summon at posTarget, and other skill types at a random point
				// within castRadius.
				LevelManagerBattle.instance.CreateSummon(skillEffectTemp, posTarget, myActor);
			}
			else
			{
				LevelManagerBattle.instance.CreateSummon(skillEffectTemp, GetRandomPosInTargetRange(), myActor);
			}
		}
		
		if (buffId > 0)
		{
			// The buff goes onto the caster, not onto the summon.
			myActor.buffManager.AddBuff(this);
		}
	}
	
	public void CalculateSkillDamage(ActorAIBase actorTo)
	{
		if (myActor == null)
		{
			return;
		}
		// Attack Sound - Hit 先播放攻击的音效
		// 计算伤害, 在计算游戏逻辑的时候播放音效,
		// 表现的播放速度不能控制模型 的 游戏播放速度
		AudioMgr.PlaySound(skillCtrlTemp.hitSoundID);
		
		// Damage is worked out by the target. The buff is applied after that damage.
		int damage = actorTo.CalculateSkillDamage(myActor, this);
		if (buffId > 0)
		{
			actorTo.buffManager.AddBuff(this);
		}
		
		skillTotalDamage += damage;
	}
	
	/// <summary>
	/// Every report method does nothing when no report record was found at activation.
	/// </summary>
	public void ReportType(short type)
	{
		if (report == null)
		{
			return;
		}
		report.type = type;
	}
	
	public void ReportSkillEffect()
	{
		if (report == null)
		{
			return;
		}
		report.effectCount ++;
	}
	
	public void ReportHit(bool isCrit, bool isParry, int value)
	{
		if (report == null)
		{
			return;
		}
		
		// A crit is counted both as a crit and as a hit, and its value is added to the total.
		if (isCrit)
		{
			report.hitCritCount ++;
		}
		
		report.hitCount ++;
		report.totalValue += value;
	}
	
	public void ReportHit()
	{
		if (report == null)
		{
			return;
		}
		
		// Counts a hit with no value, used for buffs, revives, taunts and summons.
		report.hitCount ++;
	}
}
