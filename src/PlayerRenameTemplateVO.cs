/// <summary>
/// Serializable pair of ints: a num and its cost.
/// </summary>
[System.Serializable]
public class PlayerRenameTemplateVO
{
	public int num;
	public int cost;
}
