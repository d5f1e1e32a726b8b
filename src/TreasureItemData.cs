/// <summary>
/// Pairs a treasure's lottery template with its runtime info; sorting orders entries by ascending
/// template ID.
/// </summary>
public class TreasureItemData : System.IComparable {
	public LotteryTemplateVO treasureTempVO;
	public LotteryInfo treasureInfo;

    public int CompareTo(object obj)
    {
        TreasureItemData item = (TreasureItemData)obj;
        return this.treasureTempVO.ID.CompareTo(item.treasureTempVO.ID);
    }
}
