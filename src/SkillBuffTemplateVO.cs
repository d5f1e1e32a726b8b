/// <summary>
/// Serializable buff definition keyed by buffId. It holds show and icon ids, name and desc strings
/// each paired with an Id string, then int type, value, timing, stack and flag fields.
/// </summary>
[System.Serializable]
public class SkillBuffTemplateVO
{
	public int buffId;
	public int showId;
	public int showEndId;
	public int iconId;
	public string name;
	public string nameId;
	public string desc;
	public string descId;
	public int type;
	public int percentValue;
	public int numberValue;
	public int startTime;
	public int interval;
	public int amount;
	public int attribute;
	public int stack;
	public int isBuff;
	public int bossImmune;
}
