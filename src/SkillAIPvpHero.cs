/*
 * Sets up a PvP hero with passives only. skill1 is cleared, then skill2 to skill4 of the hero
 * template fill the three passive slots where the actor can use them, each bound with 0 as the
 * second argument.
 */
using UnityEngine;

public class SkillAIPvpHero : SkillAIBase {
	public SkillAIPvpHero()
	{
		
	}
	
	//和hero的用法类似，这个直接使用基类的方法	
	//只要被动技能，不要主动技能
	public override void InitSkillData(ActorAIBase actor)
	{		
		base.InitSkillData(actor);

		// With skill1 null, UpdateSkill and CheckAndPlayPassiveTigger look only at the passives.
		skill1=null;
		HeroSkillTemplateVO vo =HeroSkillTemplateVODataCenter.GetTemplateVO(myActor.actorInfo.myId, true);
		
		if(vo!=null)
		{
			if(actor.CanUseSkill(vo.skill2))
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

			if(actor.CanUseSkill(vo.skill3))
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
			
			if(actor.CanUseSkill(vo.skill4))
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
	{
		
	}
}
