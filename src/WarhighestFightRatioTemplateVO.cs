/// <summary>
/// Serializable pair of ints: an ID and its fightRatio.
/// </summary>
[System.Serializable]
public class WarhighestFightRatioTemplateVO
{
	public int ID;
	public int fightRatio;
}
