/// <summary>
/// Serializable row: an ID, typePool and levelName strings, and levelNum.
/// </summary>
[System.Serializable]
public class WarhighestTemplateVO
{
	public int ID;
	public string typePool;
	public string levelName;
	public int levelNum;
}
