/// <summary>
/// Serializable three-int row: ID, buyNum and its price.
/// </summary>
[System.Serializable]
public class WorldBossBuy
{
	public int ID;
	public int buyNum;
	public int price;
}
