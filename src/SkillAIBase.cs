/*
 * Holds one active skill and up to three passive skills for an actor and drives them.
 * InitSkillData binds the actor, subclasses fill the slots, and UpdateSkill is polled to tick each
 * skill with skillCDSpeed. Player input enters through PlayHeroSkill, which checks cooldown, mana
 * and actor state before PlayActiveSkill starts the effects, sound, skill name and animation.
 * Passives fire through CheckAndPlayPassiveTigger, which calls itself again for OnCastSkill and
 * BeforeSkill events. isPlaying is the shared flag that Interrupt checks before cancelling
 * anything.
 */
using UnityEngine;
using FengBao;

public class SkillAIBase : MonoBehaviour {
	public SkillManager passiveSkill1 =null;	//被动技能1
	public SkillManager passiveSkill2 =null;	//被动技能2
	public SkillManager passiveSkill3 =null;	//被动技能3
	public SkillManager skill1		=null;		//主动技能1

	public ActorAIBase myActor =null;	
	public int skillOrder;	//技能攻击的积分
	public bool isPlaying =false;

	public float skillCDSpeed =1.0f;		//技能CD的加速倍数	1.5则加速50%
	public SkillAIBase() 
	{

	}

	public virtual void InitSkillData(ActorAIBase actor)
	{
		myActor =actor;
	}

	//被动技能被动状态(永久不进CD的)
	public virtual void InitPassiveSkillData()
	{
	}

	//预加载技能资源
	public void	PreloadActiveEffect()
	{
		if(myActor ==null)
		{	
			Debug.LogError("PreloadEffect Error: actor = null");
			return;
		}
		if(skill1!=null)
		{
			EffectController.PreloadEffect(myActor,skill1.skillTemp.effectId);			//释放技能的特效
			AudioMgr.LoadSound(skill1.skillCtrlTemp.SoundID);
			AudioMgr.LoadSound(skill1.skillCtrlTemp.hitSoundID);
		}
	}
	//预加载被动技能
	public void	PreloadPassiveEffect()
	{
		if(passiveSkill1!=null)
		{
			EffectController.PreloadEffect(myActor,passiveSkill1.skillTemp.effectId);			//释放技能的特效
		}
		if(passiveSkill2!=null)
		{
			EffectController.PreloadEffect(myActor,passiveSkill2.skillTemp.effectId);			//释放技能的特效
		}
		if(passiveSkill3!=null)
		{
			EffectController.PreloadEffect(myActor,passiveSkill3.skillTemp.effectId);			//释放技能的特效
		}
	}
	
	public void  CalculateSkillOrder(HeroAI hero)
	{
		// The grade is multiplied by 268435456 and skill1 damage is added. For example, grade 2
		// with damage 500 gives 536871412, so grade outweighs damage whenever damage stays below
		// 268435456.
		skillOrder =(int)(hero.heroTemp.grade)*268435456;
		if(skill1!=null)
		{
			skillOrder += skill1.SkillDamage ();
		}
	}
	//改变技能CD的某个倍数
	public void	ChangeCDSpeed(float newPercent)
	{
		skillCDSpeed =newPercent;
	}

	/// <summary>
	/// Ticks skill1 first, then passives 1 to 3. The first one that reports true ends the scan, so
	/// later slots are not ticked on that call, and isPlaying ends true only in that case.
	/// </summary>
	public bool UpdateSkill()
	{ 
		if(skill1!=null)
		{
			if(skill1.UpdateSkill(skillCDSpeed))
			{
                isPlaying = true;
				return true;
			}
		}
		//被动技能的触发技能 进CD、释放
		if(passiveSkill1!=null)
		{
			if(passiveSkill1.UpdateSkill(skillCDSpeed))
			{
                isPlaying = true;
				return true;
			}
		}
		if(passiveSkill2!=null)
		{
			if(passiveSkill2.UpdateSkill(skillCDSpeed))
			{
                isPlaying = true;
				return true;
			}
		}
		if(passiveSkill3!=null)
		{
			if(passiveSkill3.UpdateSkill(skillCDSpeed))
			{
                isPlaying = true;
				return true;
			}
		}
        isPlaying = false;
		return false;
	}
	
	//主动技能、被动技能停止播放（死亡打断）
	public void Interrupt()
	{
		// Nothing is cancelled unless a cast or UpdateSkill left isPlaying set, and only skills
		// whose own isPlaying is true get Interrupt.
		if(!isPlaying)
		{
			return;
		}
		if(skill1!=null)
		{
			if(skill1.isPlaying)
			{	
				skill1.Interrupt();
			}
		}
		InterruptPassive();
		isPlaying =false;
	}
	//被动技能自己独立释放
	public void InterruptPassive()
	{
		if(passiveSkill1!=null)
		{
			if(passiveSkill1.isPlaying)
			{
				passiveSkill1.Interrupt();
			}
		}
		if(passiveSkill2!=null)
		{
			if(passiveSkill2.isPlaying)
			{
				passiveSkill2.Interrupt();
			}
		}
		if(passiveSkill3!=null)
		{
			if(passiveSkill3.isPlaying)
			{
				passiveSkill3.Interrupt();
			}
		}
	}

	public bool	PlayHeroSkill( Vector3 pos)
	{
		if(skill1.CDTime>0)						//技能在CD中 return
		{
			return false;
		}
		if(skill1.skillTemp!=null&&LevelManagerBattle.CurrentMana()<skill1.consumeMana)			//技能没CD 但是 蓝量不够 return
		{
			return false;
		}
		
		if(!myActor.IsAvaliable())				//理解为模型有问题的  pvp不可用  return
		{
			return false;
		}
		
		if(myActor.CannotCastSkill())
		{
			return false;
		}
		
		// The target is flattened to y 0 so that LookRotation turns the actor only around the
		// vertical axis. The direction is measured from this component's transform, not from
		// myActor's.
		pos.y=0;
		Vector3 targetDirection =pos - transform.position;
		myActor.transform.rotation =Quaternion.LookRotation(targetDirection);
		if(PlayActiveSkill(pos))
		{
			CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPressSkill);		//用主动技能时触发检查
			return true;
		}
		return false;
	}
	public bool PlayActiveSkill(Vector3 pos)
	{

		if(!(skill1.StartSkillEffects(pos)))
		{

			return false;
		}
		
		// Playing passives are cancelled before isPlaying is set, so the active skill takes over.
		// CastSkill runs last, after the OnCastSkill passive check.
		InterruptPassive();		// 主动技能吼被动技能就进CD了  
		isPlaying =true;

		//显示技能名字
		if(UIBattleDynamicPanel.instance!=null)
		{
			UIBattleDynamicPanel.instance.ShowSkillName(transform,StormLocalization.Get(skill1.skillTemp.nameId),myActor.actorHeight);
		}
		
		AudioMgr.PlaySound(skill1.skillCtrlTemp.SoundID);

		CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill,skill1.skillTemp.skillId);	//用主动技能时触发检查
		
		myActor.CastSkill(AniType.JiNeng01,skill1);
		
		return true;
	}

	//看主动技能是否可以释放了=》送给按钮做侧影allreday， 优先
	public bool CanActiveSkill(SkillManager skill)
	{
		if(skill.CDTime>0)						//技能在CD中 return
		{
			return false;
		}
		if(skill.skillTemp!=null&&LevelManagerBattle.CurrentMana()<skill.consumeMana)			//技能没CD 但是 蓝量不够 return
		{
			return false;
		}
		if(!myActor.IsAvaliable())				//理解为模型有问题的  pvp不可用  return
		{
			return false;
		}
		if(myActor.CannotCastSkill())
		{
			return false;
		}
		return true;
	}

	//检查被动技能，主动技能触发释放的地方统一写
	public bool CheckAndPlayPassiveTigger(SkillTriggerConditions triggerType, int param = 0)
	{
        if (skill1 != null && skill1.isPlaying)     //如果主动技能和被动技能互相触发的情况避免
		{
			return false;
		}
		//理解为模型有问题的  pvp不可用  return
		if(triggerType!=SkillTriggerConditions.OnDie&&!myActor.IsAvaliable())
		{
			return false;
		}
		if(myActor.CannotCastSkill())
		{
			return false;
		}
		// Only the first matching passive, in slot order 1, 2, 3, is chosen. OnDie events skip the
		// availability check above, so death triggers still reach this point.
		SkillManager skillManage =null;
		if(passiveSkill1!=null&&passiveSkill1.CheckPassiveSkillTrigger(triggerType, param))
		{
			skillManage=passiveSkill1;
		}
		else if(passiveSkill2!=null&&passiveSkill2.CheckPassiveSkillTrigger(triggerType, param))		
		{
			skillManage=passiveSkill2;
		}
		else if(passiveSkill3!=null&&passiveSkill3.CheckPassiveSkillTrigger(triggerType, param))
		{
			skillManage=passiveSkill3;
		}
		
		if(skillManage!=null)
		{
			//被动技能前 的被动技能  触发对这个被动技能释放的状态造成的影响-》手动专门去创建新的被动技能SkillAIBase 区做处理，其他的地方不该知道有这个逻辑
			if(CheckAndPlayPassiveTigger(SkillTriggerConditions.BeforeSkill,skillManage.skillTemp.skillId))
			{
				// When another passive answers the BeforeSkill event for the chosen skill id, the
				// chosen skill only enters cooldown and is not played, yet the call still reports
				// true.
				skillManage.StartSkillCD();		//有技能的释放增益buff的被动技能 改用SkillAIObserver解决
				return true;
			}

			// Playing the passive raises OnCastSkill, so passives can chain through this method.
			return PlayPassiveSkilll(skillManage);
		}
		return false;
	
	}

	//播放被动技能  区分主动技能的逻辑
	public bool PlayPassiveSkilll(SkillManager passiveSkill)
	{
		if(!(passiveSkill.StartSkillEffects(transform.position)))		//根据技能CD判断是否能释放被动技能
		{
			return false;
		}
		isPlaying =true;
		AudioMgr.PlaySound(passiveSkill.skillCtrlTemp.SoundID);
		
		CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill,passiveSkill.skillTemp.skillId);	//用被动技能时触发检查
		
		// Effects and sound start even for a dead actor, but the animation plays only while the
		// actor is alive: slots 1, 2 and 3 map to JiNeng02, 03 and 04.
		if(myActor.IsAlive())
		{	
			if(passiveSkill==passiveSkill1)
			{
				myActor.CastSkill(AniType.JiNeng02,passiveSkill);	//被动技能 1 里面不做transform的动作
			}
			else if(passiveSkill==passiveSkill2)
			{
				myActor.CastSkill(AniType.JiNeng03,passiveSkill);	//被动技能 2 里面不做transform的动作
			}
			else if(passiveSkill==passiveSkill3)
			{
				myActor.CastSkill(AniType.JiNeng04,passiveSkill);	//被动技能 3 里面不做transform的动作
			}
		}

		return true;
	}
}
