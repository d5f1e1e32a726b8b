namespace FengBao
{
	/// <summary>
	/// 单位类型
	/// </summary>
	public enum ActorType
	{
		/// <summary>
		/// Starts at 1, so default(ActorType), which is 0, is not a named member.
		/// </summary>
		MeleePhy = 1,		//近战物理
		MeleeMag = 2,		//近战魔法
		RangePhy = 3,		//远程物理
		RangeMag = 4,		//远程魔法
		Transport = 5,		//传送兵
	}
	
}
