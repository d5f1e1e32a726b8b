/// <summary>
/// Serializable all-int row: equipType and succinctStage, one item type, id and count triple, and a
/// replacement item triple.
/// </summary>
[System.Serializable]
public class PromotionTemplateVO
{
	public int ID;
	public int equipType;
	public int succinctStage;
	public int itmeType1;
	public int itmeID1;
	public int itmeNum1;
	public int equipNum;
	public int replaceItemID;
	public int replaceItemType;
	public int replaceItemNum;
	public int isGold;
}
