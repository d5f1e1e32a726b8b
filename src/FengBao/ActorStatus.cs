namespace FengBao
{
	/// <summary>
	/// Values follow declaration order from Born = 0. A member inserted in the middle renumbers
	/// every later state.
	/// </summary>
	public enum ActorStatus
	{
		Born,				//	出生
		Idle,				//	待机
		Move,				// 	行走
		MovePos,			// 	移动到指定位置
		Assault,			//	冲锋
		AssaultBack,		//	冲锋回到原来位置
		Attack,				//	攻击
		AttackIdle,			//	攻击待机
		Die,				//	死亡
		Grave,				//	墓碑
		Disappear,			//	消失
		Reborn,				//	重生
		CastSkill,			//  释放技能
		Dizziness,			//	眩晕
		Win,				//	胜利
		WinIdle,			//  胜利待机
		Lose,				//	失败
		LoseIdle,			//	失败待机
		ReachEnd,   		//  到达终点
		BeHurt,				//	受击（受到点名技能造成的硬直）
		Confusion,			//  混乱
		Portal,				//  到达传送门
		Hang,				// 	悬挂状态（不能移动，脚不沾地）
        TriggerReady,       //触发型技能预备
        TriggerCast,        //触发型技能释放
        TriggerCD,          //触发型技能CD?
    }
}
