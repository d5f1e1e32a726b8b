/// <summary>
/// Serializable offer row of int amounts and settings, with name and nameID as the only strings.
/// </summary>
[System.Serializable]
public class OfferTemplateVO
{
	public int offerID;
	public string name;
	public string nameID;
	public int itemType;
	public int itemID;
	public int itemNum;
	public int score;
	public int clubExp;
	public int ownOffer;
	public int clubOffer;
	public int ownFeats;
	public int vipLevel;
}
