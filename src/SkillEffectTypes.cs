/// <summary>
/// Skill effect type that conjures a monster as the skill starts; the value SkillEffectPoint leaves out.
/// </summary>
public enum SkillEffectTypes
{
    ConjureMonster = 14,
}
