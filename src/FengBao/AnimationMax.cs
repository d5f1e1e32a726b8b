using FengBao_StaticData;

namespace FengBao
{
    /*！
     * 这个不要修改 
     */ 
	public enum AniType
	{
		/// <summary>
		/// None = 0 and the rest follow declaration order, so inserting or reordering changes the
		/// value of every later animation.
		/// </summary>
		None,  // 无动作
		PaoBu01, 	  // 跑步
		DaiJi01,	  // 待机
		ZhanDouDaiJi01, // 战斗待机
		BeiJi01,	  // 被击
		GongJi01, // 攻击类型1
		GongJi02, // 攻击类型2
		GongJi03, // 攻击类型3
		JiNeng01, // 技能1
		JiNeng02, // 技能2
		JiNeng03, // 技能3
		JiNeng04, // 技能4
		ChuSheng01, // 出生
		SiWang01, // 死亡1动作
		SiWang02, // 死亡2动作
		TiaoYue01,//跳跃
		ShengLi01, // 胜利
		ShiBai01, // 失败
		GongJi01_PVP, // PVP攻击类型1
		GongJi02_PVP, // PVP攻击类型2
		GongJi03_PVP, // PVP攻击类型3
		JiNeng01_PVP, // PVP技能1
		JiNeng02_PVP, // PVP技能2
		JiNeng03_PVP, // PVP技能3
	}
    /*！
     * 这个不要修改 
     */ 
    public enum AniCallBackType
    {
        /// <summary>
        /// Interupt = 0, PlayEnd = 1, by declaration order.
        /// </summary>
        Interupt,//模型打断
        PlayEnd,//播放到结束
    }
	/// 动画结束之后的回调方法
	public delegate void AnimationPlayEndDelegate();
}
