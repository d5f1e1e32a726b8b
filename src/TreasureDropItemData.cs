/// <summary>
/// Holds one drop's item type, id, count and optional template records for display.
/// </summary>
public class TreasureDropItemData{
	public EItemType type;
	public int id;
	public int moneyData;


	public ItemTemplateVO itemTmpVO;
	public EquipTemplateVO equipTmpVO;
	public HeroFragmentTemplateVO heroFragTmpVO;
	public OrnamentsTemplateVO ornamentTmpVO;

	public int itemWillGetNum;//掉落数量

}
