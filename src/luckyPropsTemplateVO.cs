/// <summary>
/// Serializable record naming an item by type, id and count, with a weight and luckyValue.
/// </summary>
[System.Serializable]
public class luckyPropsTemplateVO
{
    public int ID;
    public int itemType;
    public int itemID;
    public int itemNum;
    public int weight;
    public int luckyValue;
    public int isFirst;
}
