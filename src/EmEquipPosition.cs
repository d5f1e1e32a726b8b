// 装备精炼支持的装备部位
public enum EmEquipPosition
{
	/// <summary>
	/// Numbering starts at 1, so JINGYANSHIPING is 7 and 0 names no position.
	/// </summary>
	WUQI = 1,        // 武器
    TOUKUI,          // 盔头
    KAIJIA,          // 铠甲
    XIEZI,           // 鞋子
    FABAO,           // 法宝
	HUFU,				// 护符
	JINGYANSHIPING		// 精炼石瓶
}
