/*
 * Sets up a hero in two steps. InitSkillData binds the actor, creates the active skill from the
 * hero template with the wave's activeSkillCD, and clears all passives. InitPassiveSkillData must
 * run after it because it reads myActor, and it fills the passives from skill2 to skill4 where the
 * actor can use them.
 */
using UnityEngine;

public class SkillAIHero : SkillAIBase {
	public SkillAIHero() : base()
	{
		
	}

	public override void InitSkillData(ActorAIBase actor)
	{		//此处的服务端数据是给客户端做参考用的，客户端可以做出修正
		base.InitSkillData(actor);

		HeroSkillTemplateVO vo =HeroSkillTemplateVODataCenter.GetTemplateVO(myActor.actorInfo.myId, true);
		if(vo!=null)
		{
			// A template skill1 of 0 or below leaves skill1 as it was.
			if(vo.skill1>0)
			{
				if(skill1==null)
				{
					skill1 =SkillManager.CreateSkill(SkillType.Active,vo.skill1);
				}
				if(skill1!=null)
				{
					skill1.SetSkillInfo(myActor,LevelManagerBattle.waveData.activeSkillCD);
				}
			}
			// Passives are dropped here even if they were set before, so they exist only after
			// InitPassiveSkillData runs.
			passiveSkill1=null;
			passiveSkill2=null;
			passiveSkill3=null;
		}
	}

	public override void InitPassiveSkillData()
	{
		//此处的服务端数据是给客户端做参考用的，客户端可以做出修正
		HeroSkillTemplateVO vo =HeroSkillTemplateVODataCenter.GetTemplateVO(myActor.actorInfo.myId, true);
		if(vo!=null)
		{
			if(myActor.CanUseSkill(vo.skill2))
			{
				if(passiveSkill1==null)
				{
					passiveSkill1 =SkillManager.CreateSkill(SkillType.Passive,vo.skill2);
				}
				if(passiveSkill1!=null)
				{
					passiveSkill1.SetSkillInfo(myActor,0);
				}
			}
			if(myActor.CanUseSkill(vo.skill3))
			{
				if(passiveSkill2==null)
				{
					passiveSkill2 =SkillManager.CreateSkill(SkillType.Passive,vo.skill3);
				}
				if(passiveSkill2!=null)
				{
					passiveSkill2.SetSkillInfo(myActor,0);
				}
			}
			if(myActor.CanUseSkill(vo.skill4))
			{
				if(passiveSkill3==null)
				{
					passiveSkill3 =SkillManager.CreateSkill(SkillType.Passive,vo.skill4);
				}
				if(passiveSkill3!=null)
				{
					passiveSkill3.SetSkillInfo(myActor,0);
				}
			}
		}
	}
	
	public void ReleaseSkill()
	{}

}
