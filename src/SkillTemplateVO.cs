/// <summary>
/// Serializable skill row: icon, effect and text fields, then skillType, consume and cooldown,
/// followed by three numbered slots.
/// </summary>
[System.Serializable]
public class SkillTemplateVO
{
	public int skillId;
	public int iconId;
	public int effectId;
	public string nameId;
	public string desc;
	public string descId;
	public int skillType;
	public int consume;
	public int cooldown;
	/// <summary>
	/// Each slot n holds triggerIdn, targetIdn, effectIdn, buffIdn and startTimen as separate
	/// fields.
	/// </summary>
	public int triggerId1;
	public int targetId1;
	public int effectId1;
	public int buffId1;
	public int startTime1;
	public int triggerId2;
	public int targetId2;
	public int effectId2;
	public int buffId2;
	public int startTime2;
	public int triggerId3;
	public int targetId3;
	public int effectId3;
	public int buffId3;
	public int startTime3;
}
