/// <summary>
/// Serializable all-int row: a group with lowerLimit, upperLimit and fullValueProbability.
/// </summary>
[System.Serializable]
public class PetBlessingTemplateVO
{
	public int ID;
	public int group;
	public int lowerLimit;
	public int upperLimit;
	public int fullValueProbability;
}
