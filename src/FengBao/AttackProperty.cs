namespace FengBao
{
	/// <summary>
	/// 攻击伤害的属性类型
	/// 现在只有三种：物理伤害、魔法伤害、真实伤害
	/// </summary>
	public enum AttackProperty
	{
		/// <summary>
		/// Physical = 0, Magic = 1 and Real = 2, by declaration order.
		/// </summary>
		Physical,
		Magic,
		Real,
		NONE = -1
	}
}
