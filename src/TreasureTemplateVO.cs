/// <summary>
/// Serializable all-int row: one item triple, price, agioPrice and weight.
/// </summary>
[System.Serializable]
public class TreasureTemplateVO
{
	public int ID;
	public int itmeType;
	public int itmeID;
	public int itmeNum;
	public int price;
	public int agioPrice;
	public int weight;
}
