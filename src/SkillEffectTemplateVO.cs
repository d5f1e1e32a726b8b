/// <summary>
/// Serializable all-int effect row: type, percent and number values, amount, duration and
/// attribute.
/// </summary>
[System.Serializable]
public class SkillEffectTemplateVO
{
	public int effectId;
	public int type;
	public int percentValue;
	public int numberValue;
	public int amount;
	public int duration;
	public int attribute;
}
