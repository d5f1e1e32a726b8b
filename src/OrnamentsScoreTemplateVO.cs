/// <summary>
/// Serializable row of four ints: ID, grade, refineLv and ornamentsScore.
/// </summary>
[System.Serializable]
public class OrnamentsScoreTemplateVO
{
	public int ID;
	public int grade;
	public int refineLv;
	public int ornamentsScore;
}
