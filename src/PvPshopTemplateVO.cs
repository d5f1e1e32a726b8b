/// <summary>
/// Serializable shop row in which every field except buyDescribe is an int. It holds item and price
/// fields, increasing-price settings, discount and display flags, vip and purchase limits, and
/// fifteen numbered v fields.
/// </summary>
[System.Serializable]
public class PvPshopTemplateVO
{
	public int ID;
	public int shopType;
	public int itmeType;
	public int itmeID;
	public int theNumber;
	public int coinType;
	public int price;
	public int isIncreasing;
	public int increasingParameter;
	public int increasingPrice;
	public int discount;
	public int isHot;
	public int isFast;
	public int shopModel;
	public int ranking;
	public int sort;
	public int vip;
	public int purchaseQuantity;
	/// <summary>
	/// v1 to v15 are fifteen separate int fields with no indexer, so code that reads them by number
	/// has to name each one.
	/// </summary>
	public int v1;
	public int v2;
	public int v3;
	public int v4;
	public int v5;
	public int v6;
	public int v7;
	public int v8;
	public int v9;
	public int v10;
	public int v11;
	public int v12;
	public int v13;
	public int v14;
	public int v15;
	public int isGrowth;
	public string buyDescribe;
}
