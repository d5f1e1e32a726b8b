/*
 * Tracks timed stat and status effects on one actor. BuffManager keeps the actor's BuffInfo list
 * and a static pool shared by all managers. AddBuff either refreshes an entry with the same buff
 * id, moving it to the list's end, or takes an instance from the pool and initialises it.
 * UpdateBuffEffect ticks each entry every frame and removes and pools those whose UpdateBuff
 * returns false. Stat buffs recompute the current stat from the actor's backup values scaled by
 * the stack count, and RestoreBuff copies the backup value back on removal. Per-buff counters also
 * feed a war report entry.
 */
using UnityEngine;
using System.Collections.Generic;
using FengBao;

/// <summary>
/// Holds one buff on one actor: its template, timing counters and stack count. Instances are reused
/// through BuffManager's pool, so InitBuffInfo and AddBuff set again the fields that change with
/// each use.
/// </summary>
public class BuffInfo
{	
	// 配置的技能效果
	public SkillBuffTemplateVO buffTempVO;
	// 隶属的Actor
	private ActorAIBase myActor;
	
	// buff生效中
	private bool isActive;
	// buff计时器
	private float buffTime;
	// buff生效时间
	private float startTime;
	// buff间隔
	private float interval;
	// buff生效计数器
	public int buffCount;
	// buff 叠加次数
	public int stackNum;
	// 是否是附加效果
	private bool isAdditionEffect;
	// 源SkillEffectAI 
	public SkillEffectAI skillEffectAISource;
	// 当前仅存在一个具体实例的 SkillEffectAI， 相同技能效果施加的BUFF效果均为 SkillEffectAI
	private SkillEffectAI skillEffectAI;
	// Buff 单位上面的效果 
	private EffectData buffEffect;
	// 根据Buff的percetValue判断是改变了Actor的attack还是damage，记录原始attack或者damage
	private float baseAttack;
	// buff特效层次
	private int layerNow;
	
	public WarReportBuff report;
	/// <summary>
	/// Set to false after the first missing-report error, so each instance logs that error at most
	/// once over its lifetime, including after reuse from the pool.
	/// </summary>
	bool reportIsNull = true;
		
	/// <summary>
	/// Binds the buff to its source skill effect and its target, then picks the per-tick base. A
	/// template with a positive percent or number value uses the caster's raw attack; any other
	/// template uses the caster's attack after the target's CalculateModifiedDamage for the skill's
	/// attack property. The stack count is zeroed before AddBuff, so the first application gives
	/// stackNum 1.
	/// </summary>
	public void InitBuffInfo(SkillEffectAI seAI, SkillBuffTemplateVO buffVO, ActorAIBase curActor)
	{
		skillEffectAISource = seAI;
		buffTempVO = buffVO;
		myActor = curActor;
		// A pooled instance should arrive with skillEffectAI already cleared by Clear. A leftover
		// one is logged and dropped, so the SkillEffect case builds a fresh one.
		if(skillEffectAI != null)
		{
			Debug.LogError("InitBuffInfo: skillEffectAI != null");
			skillEffectAI = null;
		}

		// 避免随着buff的叠加效果也越叠越高。
		if(buffTempVO.percentValue > 0 || buffTempVO.numberValue > 0)
		{
			baseAttack = (int)skillEffectAISource.myActor.actorInfo.attack;		
		}
		else
		{
				baseAttack = myActor.CalculateModifiedDamage((int)skillEffectAISource.myActor.actorInfo.attack, skillEffectAISource.attackProperty);	
		}
		
		// The template times are converted so they can be compared with buffTime, which
		// accumulates Time.deltaTime.
		startTime = StaticDataCenter.GetTime(buffTempVO.startTime);
		interval = StaticDataCenter.GetTime(buffTempVO.interval);
		stackNum = 0;	
		layerNow = 0;
		AddBuff();
	}
	
	/// <summary>
	/// Restarts the timer and the tick count, and raises the stack by one up to the template's
	/// stack limit. With a limit of 3, a fourth application keeps stackNum at 3 but still restarts
	/// the timer. The report entry is fetched again because BuffManager.AddBuff reuses this same
	/// instance for refreshes.
	/// </summary>
	public void AddBuff()	//作为新buff初始化，或者作为相同buff的替代
	{
		report = WaveRecord.GetBuff(skillEffectAISource.reportSkill, buffTempVO.buffId);
		ReportType((short)buffTempVO.type);
		
		isActive = true;
		buffCount = 0;
		buffTime = 0;
		if(stackNum < buffTempVO.stack)
		{
			stackNum ++;
		}		
 	}
	
	/// <summary>
	/// Plays the end effect if one is configured, reverts the stat this buff changed, then stops
	/// the visual and deactivates. BuffManager pools the instance afterwards.
	/// </summary>
	public void RemoveBuff()  //buff结束
	{
		if(buffTempVO.showEndId > 0)
		{
			EffectController.PlayEffect(buffTempVO.showEndId, myActor, EffectPlayType.RELEASE);
		}
		
		RestoreBuff();
		Clear();
	}
	
	/// <summary>
	/// Stops the attached effect and deactivates without reverting any stat; BuffManager.ClearBuff
	/// takes this path when it pools all buffs at once.
	/// </summary>
	public void Clear()
	{
		if(buffEffect)
		{
			buffEffect.Stop();
			buffEffect = null;
		}
		skillEffectAI = null;
		isActive = false;		
	}
	
	// 使用完毕返回False
	public bool ConsumeBuff()
	{
		// Counts one use. With amount 2, the first call returns true and the second returns false,
		// which tells ConsumeOneBuff to remove the buff.
		buffCount ++;
		return (buffCount < buffTempVO.amount);
	}
	
	/// <summary>
	/// Acts only when the layer index changes. UpdateBuff calls it only while buffEffect is set;
	/// the layer is the buff's position counted from the end of the manager's list.
	/// </summary>
	public void UpdateLayer(int layer)
	{
		if(layerNow != layer)  //Buff 特效同样需要改变特效层次
		{
			layerNow = layer;
			buffEffect.transform.localPosition = buffEffect.transform.localPosition + Vector3.forward * layer;
		}
	}
	
	/// <summary>
	/// With interval 0, the buff fires once when buffTime reaches startTime and then holds until it
	/// is removed by other means. Otherwise tick n (counting from 0) fires at startTime +
	/// n*interval, at most once per frame. For example, startTime 1, interval 2 and amount 3 tick
	/// at 1, 3 and 5, and the check at 7 returns false. Amount 0 repeats without end.
	/// </summary>
	public bool UpdateBuff(int layer) //bool 返回true表示buff效果生效中 false表示buff已失效,可以移除   layer的作用是特效层级改变
	{
		if(isActive)
		{
			// Zero interval: applied once after startTime and held until removed.
			if(interval == 0)
			{
				buffTime += Time.deltaTime;
				// buffCount stays 0 until ProcessBuff runs, so this fires once per application.
				// AddBuff resets buffCount to 0, so a refresh fires again.
				if(buffCount == 0 && buffTime >= startTime)
				{
					//PlayBuffEffect
					if(buffTempVO.showId > 0 && buffEffect == null)
					{
						buffEffect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.RELEASE);
					}					
					ProcessBuff();
				}				
			}
			else
			{
				buffTime += Time.deltaTime;
				if(buffTime >= startTime + buffCount * interval)
				{
					if(buffTempVO.amount == 0 || buffTempVO.amount > buffCount)//不计时（周期性）的buff，每次叠加，上一个生效的buff会刷新
					{
						// The visual starts only on the first tick and only if none is playing, so
						// refreshes keep the current effect.
						if(buffCount == 0 && buffTempVO.showId > 0 && buffEffect == null)
						{
							buffEffect = EffectController.PlayEffect(buffTempVO.showId, myActor, EffectPlayType.RELEASE);
						}	
						ProcessBuff();
					}
					else
					{
						return false;
					}
				}			
			}
		
			
			if(buffEffect != null)
			{
				UpdateLayer(layer);
			}
		}
		return true;		
	} 

	//多叠buff通过成功保留原本baseAttack（如id2和id33）后相加即可。
	//每层百分比从buff模板中获取，相加。
	//每层数值从buff模板中获取，相加。
	//每次update时相加即可。
	public float GetPercentValue(float baseValue)
	{
		// Both terms scale with stackNum: base*GetPercent(percentValue*stack) + numberValue*stack,
		// so two stacks double each term. The result is the amount itself, used for CurHP ticks
		// and counter damage.
		return baseValue*StaticDataCenter.GetPercent(buffTempVO.percentValue*stackNum)+buffTempVO.numberValue*stackNum;
	}
	
	public float GetModifyPercentValue(float baseValue)
	{
		// Adding 1 to the percent makes the result the modified stat itself. ProcessBuff passes
		// backup stats, so repeated ticks do not compound. ModifyHurt chains it over several
		// buffs, so their effects multiply.
		return baseValue*(1+StaticDataCenter.GetPercent(buffTempVO. percentValue*stackNum))+buffTempVO.numberValue*stackNum;
	}
	
	public long GetModifyPercentValue(long baseValue)
	{
	
        // An overload for long bases. The sum is computed in floating point and truncated toward
        // zero by the cast.
        return (long)(baseValue*(1+StaticDataCenter.GetPercent(buffTempVO.percentValue*stackNum)) + buffTempVO.numberValue*stackNum);
	}
	
	public float GetPercent()
	{
		return StaticDataCenter.GetPercent(buffTempVO.percentValue*stackNum);
	}
	
	public int GetNumber()
	{
		return buffTempVO.numberValue*stackNum;
	}
	
	// 根据攻击力和BUFF，算出一个伤害
	public float ProcessCounterAttack(ActorAIBase actorTarget, float damage)
	{
		// The incoming damage is rescaled by this buff's percent and flat values, then handed to
		// actorTarget's CalculateBuffDamage with this buff as the source.
		damage = GetPercentValue(damage);
		return actorTarget.CalculateBuffDamage(this, damage);
	}
	
	/// <summary>
	/// Applies one tick of the effect to the actor and then increments buffCount, which drives
	/// UpdateBuff's timing. Stat types overwrite the current stat from the backup, so the latest
	/// stack count wins. Dizziness, silence, temptation and banish pass interval as their duration.
	/// </summary>
	private void ProcessBuff()
	{
		ReportBuff();
		
		switch((BuffType) buffTempVO.type)
		{
		case BuffType.CurHP:
			// A positive value heals through CalculateBuffCure; a negative value is negated and
			// applied as damage.
			float hpChange = GetPercentValue(baseAttack);
			if(hpChange>0)
			{
				hpChange = myActor.CalculateBuffCure(this, hpChange);
			}
			else
			{
				hpChange = myActor.CalculateBuffDamage(this, -hpChange);
			}
			break;
		case BuffType.MaxHP:
			myActor.actorInfo.maxHp = GetModifyPercentValue(myActor.actorInfoBackUp.maxHp);
			break;
		case BuffType.MoveSpeed:
			myActor.actorInfo.moveSpeed = GetModifyPercentValue(myActor.actorInfoBackUp.moveSpeed);
			break;
		case BuffType.Attack:
			myActor.actorInfo.attack = (int)GetModifyPercentValue(myActor.actorInfoBackUp.attack);
			break;
		case BuffType.AttackSpeed:
			// Attack speed is the reciprocal of the cooldown: the base rate 1/cd is raised by the
			// percent, then inverted back. If GetPercent gives 0.5, a cd of 2 becomes rate 0.75,
			// so the cd becomes about 1.333.
			myActor.actorInfo.attackCd = 1f / ( 1f / myActor.actorInfoBackUp.attackCd * (1 + GetPercent()));
			break;
		case BuffType.AttackRange:
			myActor.actorInfo.range = (int)GetModifyPercentValue(myActor.actorInfoBackUp.range);
			break;		
		case BuffType.Armor:
			myActor.actorInfo.armor = (int)GetModifyPercentValue(myActor.actorInfoBackUp.armor);
			break;	
		case BuffType.MagicDef:
			myActor.actorInfo.magicResistance = (int)GetModifyPercentValue(myActor.actorInfoBackUp.magicResistance);
			break;	
		case BuffType.Hit:
			// These stats are kept in the table's percent units, so the buff's value is added as it is.
			myActor.actorInfo.hit = (int)(myActor.actorInfoBackUp.hit + buffTempVO.percentValue*stackNum);
			break;
		case BuffType.Dodge:
			myActor.actorInfo.dodge = (int)(myActor.actorInfoBackUp.dodge + buffTempVO.percentValue*stackNum);
			break;	
		case BuffType.Crit:
			myActor.actorInfo.crit = (int)(myActor.actorInfoBackUp.crit + buffTempVO.percentValue*stackNum);
			break;
		case BuffType.CritDamage:
			myActor.actorInfo.critDamage = (int)(myActor.actorInfoBackUp.critDamage + buffTempVO.percentValue*stackNum);
			break;
		case BuffType.Toughness:
			myActor.actorInfo.tenacity = (int)(myActor.actorInfoBackUp.tenacity + buffTempVO.percentValue*stackNum);
			break;
		case BuffType.Parry:
			myActor.actorInfo.block = (int)(myActor.actorInfoBackUp.block + buffTempVO.percentValue*stackNum);
			break;
		case BuffType.Storm:
			myActor.actorInfo.storm = (int)(myActor.actorInfoBackUp.storm + buffTempVO.percentValue*stackNum);
			break;
		case BuffType.Dizziness:
			// The stun is applied only while the actor is available.
			if(myActor != null && myActor.IsAvaliable())
			{
				myActor.BeDizziness(interval);
			}
			break;
		case BuffType.Silence:
			myActor.BeSilence(interval);
			break;
		case BuffType.ChangeSkillCd:
			// The cooldown speed factor is 1/(1+percent); RestoreBuff sets it back to 1.
			myActor.skillAI.ChangeCDSpeed(1f / (1f + GetPercent()));
			break;
		case BuffType.Confusion:
			myActor.ChangeState(ActorStatus.Confusion);
		
			break;	
		case BuffType.Temptation:
			myActor.BeTempted(interval);

			break;					
		case BuffType.Banish:
			myActor.ChangeState(ActorStatus.Idle);
			myActor.BeInvisible(true, interval);
			myActor.SetInvisible(true);
			break;	
		case BuffType.SkillEffect:
			// The nested skill effect is built once per application from the effect template whose
			// id is the buff's numberValue, and later ticks reuse it. Clear drops it.
			if(skillEffectAI == null)
			{				
				skillEffectAI = new SkillEffectAI(SkillType.Buff, true);
				SkillEffectTemplateVO seTempVO = SkillEffectTemplateVODataCenter.GetTemplateVO(buffTempVO.numberValue, true);
				skillEffectAI.InitSkillEffect(skillEffectAISource.myActor, skillEffectAISource.skillTemp, skillEffectAISource.skillCtrlTemp, seTempVO, buffTempVO.percentValue, 0, 0);
			}
			skillEffectAI.ActiveBuffSkillEffect(skillEffectAISource.reportSkill);
			break;
			
		default:
		break;
		} 
		
		// The increment comes after the switch, so the first tick runs with buffCount 0.
		buffCount ++;
	}
	
	/// <summary>
	/// Writes each changed stat back from the actor's backup copy. Types with no case here, such as
	/// CurHP ticks and Dizziness, are not reverted.
	/// </summary>
	private void RestoreBuff()
	{
		switch((BuffType) buffTempVO.type)
		{
		case BuffType.MaxHP:
			myActor.actorInfo.maxHp = myActor.actorInfoBackUp.maxHp;
			break;
		case BuffType.MoveSpeed:
			myActor.actorInfo.moveSpeed = myActor.actorInfoBackUp.moveSpeed;
			break;
		case BuffType.Attack:
			myActor.actorInfo.attack = (int)myActor.actorInfoBackUp.attack;
			break;
		case BuffType.AttackSpeed:
			myActor.actorInfo.attackCd = myActor.actorInfoBackUp.attackCd;
			break;
		case BuffType.AttackRange:
			myActor.actorInfo.range = myActor.actorInfoBackUp.range;
			break;
		case BuffType.Armor:
			myActor.actorInfo.armor = myActor.actorInfoBackUp.armor;
			break;
		case BuffType.MagicDef:
			myActor.actorInfo.magicResistance = myActor.actorInfoBackUp.magicResistance;
			break;	
		case BuffType.Hit:
			myActor.actorInfo.hit = myActor.actorInfoBackUp.hit;
			break;
		case BuffType.Dodge:
			myActor.actorInfo.dodge = myActor.actorInfoBackUp.dodge;
			break;	
		case BuffType.Crit:
			myActor.actorInfo.crit = myActor.actorInfoBackUp.crit;
			break;
		case BuffType.CritDamage:
			myActor.actorInfo.critDamage = myActor.actorInfoBackUp.critDamage;
			break;
		case BuffType.Toughness:
			myActor.actorInfo.tenacity = myActor.actorInfoBackUp.tenacity;
			break;
		case BuffType.Parry:
			myActor.actorInfo.block = myActor.actorInfoBackUp.block;
			break;
		case BuffType.Storm:
			myActor.actorInfo.storm = myActor.actorInfoBackUp.storm;
			break;
		case BuffType.ChangeSkillCd:
			myActor.skillAI.ChangeCDSpeed(1f);
			break;
		case BuffType.Confusion:
			if(myActor.IsAlive())
			{
				myActor.ChangeState(ActorStatus.AssaultBack);
			}
			break;
		case BuffType.Temptation:
			myActor.BeTempted(0);
			break;
		case BuffType.Banish:
			myActor.BeInvisible(false, 10f);
			myActor.SetInvisible(false);
			myActor.ChangeState(ActorStatus.AttackIdle);
			break;	
		default:
		break;
		} 
	}	
	
	/// <summary>
	/// Builds a tooltip for CurHP templates only, with per tick = attack*percent + number and the
	/// total = per tick * amount. If GetPercent gives 0.1, attack 500 with number 0 gives 50 per
	/// tick, and amount 4 shows 200 after the cure label. A value of zero or less uses the damage
	/// label. Every other type returns an empty string.
	/// </summary>
	public static string BuffTip(SkillBuffTemplateVO temp, int attack)
	{		
		float percent = StaticDataCenter.GetPercent(temp.percentValue);
		float number = temp.numberValue;
		int damage; 

		switch((BuffType)temp.type)
		{
		case BuffType.CurHP:
			damage = (int)((float)attack * percent + (float)number);
			if(damage > 0)
			{
				return StormLocalization.Get("pve_cure_overtime") + damage * temp.amount;
			}
			else
			{
				return StormLocalization.Get("pve_damage_overtime") + damage * temp.amount;
			}
		default:
			break;
		} 
		return string.Empty;
	}
	
	//report
	public void ReportType(short type)
	{
		// All the report methods share this guard: a missing report entry logs once through
		// reportIsNull, and the update is skipped.
		if(report == null) 
		{
			if(reportIsNull)
			{
				reportIsNull = false;
				Debug.LogError("report == null");
			}
			
			return;
		}
		report.type = type;
	}
	
	public void ReportBuff()
	{
		if(report == null) 
		{
			if(reportIsNull)
			{
				reportIsNull = false;
				Debug.LogError("report == null");
			}
			return;
		}
		report.buffCount ++;
	}
	
	public void ReportHit(int value)
	{
		if(report == null) 
		{
			if(reportIsNull)
			{
				reportIsNull = false;
				Debug.LogError("report == null");
			}

			
			return;
		}
		
		report.hitCount ++;
		// Damage counts as a negative contribution and ReportCure adds, so totalValue is the net
		// change.
		report.totalValue -= value;
	}
	
	public void ReportCure(int value)
	{
		if(report == null) 
		{
			if(reportIsNull)
			{
				reportIsNull = false;
				Debug.LogError("report == null");
			}

			return;
		}
		
		report.hitCount ++;
		report.totalValue += value;
	}
	
	public void ReportHit()
	{
		if(report == null) 
		{
			if(reportIsNull)
			{
				reportIsNull = false;
				Debug.LogError("report == null");
			}

			return;
		}
		
		report.hitCount ++;
	}
}

/// <summary>
/// Owns one actor's buff list. The order of the list matters: a refreshed buff moves to the end,
/// and UpdateBuffEffect assigns effect layers by walking from the end.
/// </summary>
public class BuffManager 
{
	[HideInInspector]
	public ActorAIBase myActor;
	// 这个actor身上的buff
	public List<BuffInfo> buffInfoList = new List<BuffInfo>();
	
	/// <summary>
	/// Instances that are removed or cleared go into this pool, and CreateBuff takes from it first.
	/// </summary>
	public static List<BuffInfo> buffCaches = new List<BuffInfo>();
	
	/// <summary>
	/// Must run before AddBuff, which returns early while myActor is null. It also pools any buffs
	/// left over from earlier use.
	/// </summary>
	public void InitBuffMgr(ActorAIBase curActor)
	{
		myActor = curActor;
		ClearBuff();
	}	
	

	// Buff特效层次
	public void UpdateBuffEffect()
	{		
		int layer = 0;		
		// Walks backwards so that RemoveBuff inside the loop does not skip entries, and the last
		// entry gets layer 0. The second test is an extra guard in case the list shrinks further
		// during a tick.
		for(int i = buffInfoList.Count - 1; i >= 0 && i < buffInfoList.Count; i--)
		{
			if(!buffInfoList[i].UpdateBuff(layer))
			{					
				RemoveBuff(buffInfoList[i]);
			}
			layer++;
		}
	}

	public BuffInfo CreateBuff()
	{
		BuffInfo buffInfo;
		// Takes the first pooled instance. Either way, the buff is added to this actor's list
		// before InitBuffInfo runs.
		if(buffCaches.Count > 0)
		{
			buffInfo = buffCaches[0];
			buffCaches.Remove(buffInfo);
			buffInfoList.Add(buffInfo);
		}
		else
		{
			buffInfo = new BuffInfo();	
			buffInfoList.Add(buffInfo);
		}
		
		return buffInfo;		
	}
	
	public void ClearBuff()  //释放时reset buff对象，buff结束也可以清除buff对象。
	{
		// Uses Clear rather than RemoveBuff, so stats are not reverted and no end effect plays.
		foreach(BuffInfo bi in buffInfoList)
		{
			bi.Clear();
			buffCaches.Add(bi);
		}
		buffInfoList.Clear();
	}
	
	/// <summary>
	/// Reverts the buff's effect before pooling it and dropping it from the list.
	/// </summary>
	public void RemoveBuff(BuffInfo bi)//buff结束
	{
		bi.RemoveBuff();
		buffCaches.Add(bi);
		buffInfoList.Remove(bi);
	}
	
	
	/// <summary>
	/// Boss-immune templates are skipped for bosses. A Poison template never matches an existing
	/// entry, so each poison application gets its own BuffInfo. A repeated buff id of any other
	/// type refreshes the existing entry and raises its stack.
	/// </summary>
	public void AddBuff(SkillEffectAI seAI) //技能效果的类型为Buff时，
	{
		if(myActor == null || !myActor.IsAvaliable())
		{
			return;
		}
		// resetBuffID赋值
		// find the template of buff
		int resetBuffID = seAI.buffId;
		SkillBuffTemplateVO tempVO = SkillBuffTemplateVODataCenter.GetTemplateVO(resetBuffID, true);
		if(tempVO != null)
		{
			if(myActor.isBoss && tempVO.bossImmune == 1)
			{
				return;
			}

			bool hasSameBuff = false;
			for(int i = 0; i < buffInfoList.Count; i++)
			{
				
				if(tempVO.type != (int)BuffType.Poison && buffInfoList[i].buffTempVO.buffId == resetBuffID)//找到相同buffid
				{
					hasSameBuff = true;
					BuffInfo newInfo = buffInfoList[i];
					// Moving the entry to the end makes it the newest one, so it gets layer 0 on
					// the next UpdateBuffEffect.
					buffInfoList.RemoveAt(i);
					buffInfoList.Add(newInfo);
					newInfo.AddBuff();
					
					break;					
				}				
			}
			
			if(!hasSameBuff) //此对象下没有Buff时，新建buffInfo。
			{
				BuffInfo resetInfo = CreateBuff();
				resetInfo.InitBuffInfo(seAI, tempVO, myActor);	
			}			 
		}
	}
	
	//返回此buff的层次
	public int HasBuff(int buffId)
	{
		// Returns the stack count of the first entry with this id, or 0 if there is none. A Poison
		// id can have several entries, but only the first is counted.
		for (int i = 0; i < buffInfoList.Count; i++)
		{
			if(buffInfoList[i].buffTempVO.buffId == buffId)
			{
				return buffInfoList[i].stackNum;
			}
		}
		
		return 0;
	}
	
	//判断是否存在某类型buffId，存在减1.
	public bool ConsumeOneBuff(int buffType)
	{
		// Only the first entry of the type is consumed. It is removed once ConsumeBuff reports its
		// amount used up, and true is returned either way.
		for(int i = 0; i < buffInfoList.Count; i++)
		{
			if(buffInfoList[i].buffTempVO.type == (int)buffType)
			{
				if(!buffInfoList[i].ConsumeBuff())
				{
					RemoveBuff(buffInfoList[i]);
				}
				
				return true;
			}
		}
		return false;
	}
	
	public void CheckCounterAttack(ActorAIBase actor, float damage)
	{
		// Only the first CounterAttack buff responds, and its result is discarded here.
		for(int i = 0; i < buffInfoList.Count; i++)
		{
			if(buffInfoList[i].buffTempVO.type == (int)BuffType.CounterAttack)
			{
				buffInfoList[i].ProcessCounterAttack(actor, damage);
				return ;
			}
		}
	}

	/// <summary>
	/// Real damage skips all buffs. Otherwise each matching buff (physical or magic addition by
	/// property, plus general damage addition) applies in list order to the running value. If the
	/// percents give 0.1 and 0.2, 100 becomes 110 and then 132.
	/// </summary>
	public float ModifyHurt(AttackProperty attackProperty, float damage)
	{
		if(attackProperty == AttackProperty.Real)
		{
			return damage;
		}
		int buffType = attackProperty == AttackProperty.Physical ? (int)BuffType.PhyAddition : (int)BuffType.MagAddition;
		for(int i = 0; i < buffInfoList.Count; i++)
		{
			if(buffInfoList[i].buffTempVO.type == buffType || buffInfoList[i].buffTempVO.type == (int)BuffType.DamAddition)
			{
				damage = buffInfoList[i].GetModifyPercentValue(damage);
			}
		}
		
		return damage;
	}
	
	public float ModifyCure(float cure)
	{
		return cure;
	}
}
