/// <summary>
/// Serializable row with rankID, rankName and rankNameID strings, priority, rankType and rankTAG.
/// </summary>
[System.Serializable]
public class RankTemplateVO
{
	public int rankID;
	public string rankName;
	public string rankNameID;
	public int priority;
	public int rankType;
	public int rankTAG;
}
