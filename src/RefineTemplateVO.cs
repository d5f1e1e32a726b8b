/// <summary>
/// Serializable all-int row keyed by grade and refineLv: one item triple, ornaments, money and
/// LimitLv.
/// </summary>
[System.Serializable]
public class RefineTemplateVO
{
	public int ID;
	public int grade;
	public int refineLv;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	public int ornaments;
	public int money;
	public int LimitLv;
}
