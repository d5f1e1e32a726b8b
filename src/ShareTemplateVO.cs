/// <summary>
/// Serializable share task row: conditions and value, three reward type, id and amount triples,
/// then shareDes, shareName and sharelink strings and an int sharepic.
/// </summary>
[System.Serializable]
public class ShareTemplateVO
{
	public int taskID;
	public int conditions;
	public int value;
	public int itemRewardType1;
	public int itemRewardID1;
	public int itemRewardAmount1;
	public int itemRewardType2;
	public int itemRewardID2;
	public int itemRewardAmount2;
	public int itemRewardType3;
	public int itemRewardID3;
	public int itemRewardAmount3;
	public string shareDes;
	public string shareName;
	public int sharepic;
	public string sharelink;
}
