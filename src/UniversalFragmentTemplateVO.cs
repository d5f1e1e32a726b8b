/// <summary>
/// Serializable row linking grade and isGold to a universalFragmentID, with an explainID string.
/// </summary>
[System.Serializable]
public class UniversalFragmentTemplateVO
{
	public int ID;
	public int grade;
	public int universalFragmentID;
	public int isGold;
	public string explainID;
}
