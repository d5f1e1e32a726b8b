/// <summary>
/// Serializable all-int row: rewardType and rewardValues plus one item type, id and count triple.
/// </summary>
[System.Serializable]
public class RewardTemplateVO
{
	public int ID;
	public int rewardType;
	public int rewardValues;
	public int itemType;
	public int itemID;
	public int itemNum;
}
