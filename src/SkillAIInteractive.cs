/*
 * Gives a scene object one skill from its template: trigger type 1 puts it in the active slot, and
 * any other type puts it in passiveSkill1.
 */
using UnityEngine;

public class SkillAIInteractive : SkillAIBase {
	public SkillAIInteractive() 
	{

	}

	public override void InitSkillData(ActorAIBase interactive)
	{
		base.InitSkillData(interactive);
		SceneInteractiveTemplateVO vo= StaticDataCenter.GetSceneInteractiveTemplate (interactive.actorInfo.myId);
		// A missing template, or a skill id of 0 or less, adds no skill.
		if(vo!=null&&vo.skillId>0)
		{
			//被动触发的技能
			if(vo.triggerType==1)
			{
				if(skill1==null)
				{
					skill1 =SkillManager.CreateSkill(SkillType.Active,vo.skillId);
				}
				if(skill1!=null)
				{
					skill1.SetSkillInfo(myActor,0);
				}
			}
			else
			{
				if(passiveSkill1==null)
				{
					passiveSkill1 =SkillManager.CreateSkill(SkillType.Passive,vo.skillId);
				}
				if(passiveSkill1!=null)
				{
					passiveSkill1.SetSkillInfo(myActor,0);
				}
			}
		}
	}
}
