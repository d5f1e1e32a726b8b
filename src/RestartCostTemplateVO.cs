/// <summary>
/// Serializable two-int row giving a cost for each ID.
/// </summary>
[System.Serializable]
public class RestartCostTemplateVO
{
	public int ID;
	public int cost;
}
