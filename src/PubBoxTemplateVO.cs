/// <summary>
/// Serializable all-int row linking a recruitID to a boxID with boxOdds, luck and lucklimit.
/// </summary>
[System.Serializable]
public class PubBoxTemplateVO
{
	public int ID;
	public int recruitID;
	public int boxID;
	public int boxOdds;
	public int luck;
	public int lucklimit;
}
