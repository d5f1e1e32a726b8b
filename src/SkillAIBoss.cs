/*
 * Fills a monster's four slots from its template: skill1 becomes the active skill, and skill2 to
 * skill4 become the three passives. Slots that are already set are kept, and each non-null slot
 * gets SetSkillInfo with the actor and 0.
 */
using UnityEngine;

public class SkillAIBoss : SkillAIBase {
	public SkillAIBoss() : base()
	{
		
	}

	public override void InitSkillData(ActorAIBase enemy)
	{
		//此处的服务端数据是给客户端做参考用的，客户端可以做出修正
		base.InitSkillData(enemy);
		MonsterTemplateVO	vo= StaticDataCenter.GetMonsterTemplate(enemy.actorInfo.myId);
		// With no template, the slots stay as they were and are not rebound.
		if(vo!=null)
		{
			if(skill1==null)
			{
				skill1 =SkillManager.CreateSkill(SkillType.Active,vo.skill1);
			}
			if(skill1!=null)
			{
				skill1.SetSkillInfo(myActor,0);
			}
			if(passiveSkill1==null)
			{
				passiveSkill1 =SkillManager.CreateSkill(SkillType.Passive,vo.skill2);
			}
			if(passiveSkill1!=null)
			{
				passiveSkill1.SetSkillInfo(myActor,0);
			}
			if(passiveSkill2==null)
			{
				passiveSkill2 =SkillManager.CreateSkill(SkillType.Passive,vo.skill3);
			}
			if(passiveSkill2!=null)
			{
				passiveSkill2.SetSkillInfo(myActor,0);
			}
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
