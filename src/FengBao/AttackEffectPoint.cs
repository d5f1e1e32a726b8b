namespace FengBao
{
	/// <summary>
	/// 攻击特效的类型，目前有：起始点，运动中，打中目标的点
	/// 同一种技能，可以在不同的点，发出不同的表现
	/// 没有用到瞬时发射的情况下，应把它作为运动类特效的附带特效（在出生或者使命达成的地方）
	/// </summary>
	public enum AttackEffectPoint
	{
		/// <summary>
		/// 起始点
		/// </summary>
		birth=1,
		/// <summary>
		/// 运动中
		/// </summary>
		move=2,
		/// <summary>
		/// 打中目标的点
		/// </summary>
		end=3
	}
}
