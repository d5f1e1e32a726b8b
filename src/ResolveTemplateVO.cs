/// <summary>
/// Serializable all-int row keyed by trait. It holds hero and equip resolve item types and ids,
/// their resolve amounts, fragmentResolve and two rebirth values.
/// </summary>
[System.Serializable]
public class ResolveTemplateVO
{
	public int ID;
	public int trait;
	public int heroResolveItemType;
	public int heroResolveItemID;
	public int heroResolve;
	public int fragmentResolve;
	public int equipResolveItemType;
	public int equipResolveItemID;
	public int equipResolve;
	public int heroRebirth;
	public int equipRebirth;
}
