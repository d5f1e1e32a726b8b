/// <summary>
/// Serializable all-int row holding eight fields, heroID1 to heroID8, under an ID.
/// </summary>
[System.Serializable]
public class WarhighestHeroIDTemplateVO
{
	public int ID;
	public int heroID1;
	public int heroID2;
	public int heroID3;
	public int heroID4;
	public int heroID5;
	public int heroID6;
	public int heroID7;
	public int heroID8;
}
