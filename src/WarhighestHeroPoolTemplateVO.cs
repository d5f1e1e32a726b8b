/// <summary>
/// Serializable three-int row: ID, type and heroPoolID.
/// </summary>
[System.Serializable]
public class WarhighestHeroPoolTemplateVO
{
	public int ID;
	public int type;
	public int heroPoolID;
}
