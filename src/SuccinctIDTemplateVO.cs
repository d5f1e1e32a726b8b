/// <summary>
/// Serializable row giving a succinctID two item type, id and count triples.
/// </summary>
[System.Serializable]
public class SuccinctIDTemplateVO
{
	public int succinctID;
	public int itemType1;
	public int itemID1;
	public int itemNum1;
	public int itemType2;
	public int itemID2;
	public int itemNum2;
}
