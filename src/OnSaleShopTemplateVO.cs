/// <summary>
/// Serializable shop entry of eleven int fields; each stays 0 until a serializer or caller sets it.
/// </summary>
[System.Serializable]
public class OnSaleShopTemplateVO
{
	public int ID;
	public int itemType;
	public int itemID;
	public int theNumber;
	public int coinType;
	public int price;
	public int stock;
	public int weight;
	public int shopType;
	public int clubLevel;
	public int dayshowcount;
}
