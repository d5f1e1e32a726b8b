/// <summary>
/// Serializable all-int row per equipID with four numbered succinct and limit pairs.
/// </summary>
[System.Serializable]
public class SuccinctTemplateVO
{
	public int equipID;
	public int succinct1;
	public int limit1;
	public int succinct2;
	public int limit2;
	public int succinct3;
	public int limit3;
	public int succinct4;
	public int limit4;
}
