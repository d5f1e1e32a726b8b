/// <summary>
/// Serializable three-int row: a triggerId with one condition and one parameter.
/// </summary>
[System.Serializable]
public class SkillTriggerTemplateVO
{
	public int triggerId;
	public int condition;
	public int parameter;
}
