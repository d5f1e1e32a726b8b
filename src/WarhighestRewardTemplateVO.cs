/// <summary>
/// Serializable all-int reward row for a rankUp to rankDown range, with three numbered item reward
/// type, id and amount triples.
/// </summary>
[System.Serializable]
public class WarhighestRewardTemplateVO
{
	public int ID;
	public int rankUp;
	public int rankDown;
	public int itemRewardType1;
	public int itemRewardID1;
	public int itemRewardAmount1;
	public int itemRewardType2;
	public int itemRewardID2;
	public int itemRewardAmount2;
	public int itemRewardType3;
	public int itemRewardID3;
	public int itemRewardAmount3;
}
