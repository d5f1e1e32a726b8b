/// <summary>
/// Serializable all-int row keyed by lv, listing exp and per-level values such as physical and
/// energy.
/// </summary>
[System.Serializable]
public class PlayerExpTemplateVO
{
	public int lv;
	public int exp;
	public int onOff;
	public int physical;
	public int energy;
	public int pvpPlayer;
	public int giftGiving;
	public int giftEnergy;
	public int impressPlayerLv;
}
