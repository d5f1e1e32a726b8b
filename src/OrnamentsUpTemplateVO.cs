/// <summary>
/// Serializable all-int row pairing a grade and lv with exp, totalExp and LimitLv.
/// </summary>
[System.Serializable]
public class OrnamentsUpTemplateVO
{
	public int ID;
	public int grade;
	public int lv;
	public int exp;
	public int totalExp;
	public int LimitLv;
}
