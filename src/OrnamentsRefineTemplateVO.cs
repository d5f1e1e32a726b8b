/// <summary>
/// All-int serializable row keyed by id, ornamentsid and lv, with eight per-stat values ending in
/// Up2.
/// </summary>
[System.Serializable]
public class OrnamentsRefineTemplateVO
{
	public int id;
	public int ornamentsid;
	public int lv;
	public int attackUp2;
	public int hpUp2;
	public int critUp2;
	public int tenacityup2;
	public int hitUp2;
	public int dodgeUp2;
	public int blockUp2;
	public int stormUp2;
}
