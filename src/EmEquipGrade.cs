// 装备精炼的装备品阶
public enum EmEquipGrade
{
	/// <summary>
	/// Numbering starts at 1, so cheng is 5 and 0 names no grade.
	/// </summary>
	bai =1,     // 白
    lv,         // 绿
    lan,        // 蓝
    zi,         // 紫
    cheng       // 橙
}
