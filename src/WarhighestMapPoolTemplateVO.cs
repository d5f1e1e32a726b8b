/// <summary>
/// Serializable row of ID and type ints with a levelPrefab string.
/// </summary>
[System.Serializable]
public class WarhighestMapPoolTemplateVO
{
	public int ID;
	public int type;
	public string levelPrefab;
}
