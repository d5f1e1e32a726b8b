/// <summary>
/// Serializable all-int row for a recruitType: an item triple, four freeCD fields, a reward item
/// triple and useDiamond.
/// </summary>
[System.Serializable]
public class PubFreeTemplateVO
{
	public int ID;
	public int recruitType;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	public int freeCD1;
	public int freeCD2;
	public int freeCD3;
	public int freeCD;
	public int rewardItemType;
	public int rewardItemID;
	public int rewardItemNum;
	public int useDiamond;
}
