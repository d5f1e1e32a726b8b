/// <summary>
/// Serializable all-int row: equipID, grade, succinct and value under an ID.
/// </summary>
[System.Serializable]
public class advanceTemplateVO
{
	public int ID;
	public int equipID;
	public int grade;
	public int succinct;
	public int value;
}
