/*
 * Component holding a damage value, a percent and skill templates as public fields.
 */
using UnityEngine;

public class AttackInfo : MonoBehaviour
{
	public float damage;
	public float percent;
	public SkillTemplateVO skillTemp;
	public SkillEffectTemplateVO skillEffectTemp;
}
