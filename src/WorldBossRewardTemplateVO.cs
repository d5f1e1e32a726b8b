/// <summary>
/// Serializable reward row for a topLimit and lowerLimit range. It holds five numbered item type,
/// id and count triples plus depict and depictID strings.
/// </summary>
[System.Serializable]
public class WorldBossRewardTemplateVO
{
	public int ID;
	public int topLimit;
	public int lowerLimit;
	public int itemType1;
	public int itemID1;
	public int itemNum1;
	public int itemType2;
	public int itemID2;
	public int itemNum2;
	public int itemType3;
	public int itemID3;
	public int itemNum3;
	public int itemType4;
	public int itemID4;
	public int itemNum4;
	public int itemType5;
	public int itemID5;
	public int itemNum5;
	public string depictID;
	public string depict;
}
