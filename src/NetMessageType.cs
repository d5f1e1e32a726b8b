/// <summary>
/// Every code is a compile-time const short, so callers inline the value when they compile.
/// Changing a number means rebuilding every assembly that uses it. Values must stay unique across
/// the whole class and cannot exceed 32767, the short maximum. Most groups pair a CG request with a
/// GC reply at the next number, but many entries below do not follow that pattern.
/// </summary>
public class NetMessageType
{
	//活动 10000 - 10021; +1 = 服务器返回
	/// <summary>
	/// 活动列表
	/// </summary>
	public const short GC_Show_Activity = 10000;
	/// <summary>
	/// 活动详情
	/// </summary>
	public const short CG_Show_ActivityDetail = 10001;
	/// <summary>
	/// 活动详情
	/// </summary>
	public const short GC_Show_ActivityDetail = 10002;
	/// <summary>
	/// This and the next code are GC messages with no CG request between 10002 and 10005 in this
	/// class.
	/// </summary>
	public const short GC_Show_ExchangeDetail = 10003;
	public const short GC_Show_GodGamblingDetail = 10004;
	/// <summary>
	/// 领取活动奖励
	/// </summary>
	public const short CG_Get_ActivityReward = 10005;
	/// <summary>
	/// 领取活动奖励
	/// </summary>
	public const short GC_Get_ActivityReward = 10006;
	/// <summary>
	/// 限时招募详情
	/// </summary>
	public const short CG_Show_LimitRecruitDetail = 10007;
	/// <summary>
	/// 限时招募详情
	/// </summary>
	public const short GC_Show_LimitRecruitDetail = 10008;
	/// <summary>
	/// This and the next code are server-sent updates with no matching request code here.
	/// </summary>
	public const short GC_Update_LimitRecruitRank = 10009;
	public const short GC_Update_LimitRecruitGetScore = 10010;
	/// <summary>
	/// No GC_Activity_Pvp is defined, and this class leaves 10012 to 10015 unused.
	/// </summary>
	public const short CG_Activity_Pvp = 10011;
	/// <summary>
	/// From here the star gift bag and recharge gift codes pair an even request with the odd reply
	/// after it, from 10016 to 10021.
	/// </summary>
	public const short CG_GET_STARGIFTBAG_DATA = 10016;
	public const short GC_GET_STARGIFTBAG_DATA = 10017;
	public const short CG_GET_STARGIFTBAG = 10018;
	public const short GC_GET_STARGIFTBAG = 10019;
	public const short CG_GET_RECHARGE_GIFT_DATA = 10020;
	public const short GC_GET_RECHARGE_GIFT_DATA = 10021;

	//14200 - 14213; +1 = 服务器返回
	/// <summary>
	/// 获取神器列表;14200
	/// </summary>
	public const short GC_Show_Artifact_List = 14200;
    /// <summary>
    /// 更新神器列表;14201
    /// </summary>
    public const short GC_UpDate_Artifact_List = 14201;
    /// <summary>
    /// 装备神器;14202
    /// </summary>
    public const short CG_Equip_Artifact = 14202;
    /// <summary>
    /// 装备神器;14203
    /// </summary>
    public const short GC_Equip_Artifact = 14203;
    /// <summary>
    /// 强化神器;11017
    /// </summary>
    public const short CG_Streng_Artifact = 11017;
    /// <summary>
    /// 强化神器;11018
    /// </summary>
    public const short GC_Streng_Artifact = 11018;
    /// <summary>
    /// 快捷强化神器;
    /// </summary>
    public const short CG_Quick_Streng_Artifact = 14204;
    /// <summary>
    /// 快捷强化神器;14205
    /// </summary>
    public const short GC_Quick_Streng_Artifact = 14205;
    /// <summary>
    /// 进阶神器;
    /// </summary>
    public const short CG_Advance_Artifact = 14206;
    /// <summary>
    /// 进阶神器;14207
    /// </summary>
    public const short GC_Advance_Artifact = 14207;
    /// <summary>
    /// 分解神器;
    /// </summary>
    public const short CG_Succinct_Artifact = 14208;
    /// <summary>
    /// 分解神器;14209
    /// </summary>
    public const short GC_Succinct_Artifact = 14209;
    /// <summary>
    /// 转化神器;
    /// </summary>
    public const short CG_Transmit_Artifact = 14210;
    /// <summary>
    /// 转化神器;14211
    /// </summary>
    public const short GC_Transmit_Artifact = 14211;
    /// <summary>
    /// 重铸神器;
    /// </summary>
    public const short CG_Resolve_Artifact = 14212;
    /// <summary>
    /// 重铸神器;14213
    /// </summary>
    public const short GC_Resolve_Artifact = 14213;
    /// <summary>
    /// cg一键强化
    /// </summary>
    public const short CG_Automatic_Streng_Artifact = 14216;
    /// <summary>
    /// gc一键强化
    /// </summary>
    public const short GC_Automatic_Streng_Artifact = 14217;

	//10200 - 10209
	/// <summary>
	/// 背包物品列表;10200
	/// </summary>
	public const short CG_Show_BagInfo_List = 10200;
    /// <summary>
    /// 装备背包列表;10201
    /// </summary>
    public const short GC_Show_EquipBagInfo_List = 10201;
    /// <summary>
    /// 道具背包列表;10202
    /// </summary>
    public const short GC_Show_ItemBagInfo_List = 10202;
    /// <summary>
    /// 背包排序;10203
    /// </summary>
    public const short CG_Sort_BagInfo = 10203;
    /// <summary>
    /// 批量售卖;10204
    /// </summary>
    public const short CG_BatchSell_BagInfo = 10204;
    /// <summary>
    /// 更新装备物品效果列表;10205
    /// </summary>
    public const short GC_UpDate_EquipBagInfo_List = 10205;
    /// <summary>
    /// 更新道具物品;10206
    /// </summary>
    public const short GC_UpDate_ItemBagInfo_List = 10206;
    /// <summary>
    /// 使用道具;10207
    /// </summary>
    public const short CG_UseItem_BagInfo = 10207;
    /// <summary>
    /// 一键合成;10208
    /// </summary>
    public const short CG_Compose_BagInfo = 10208;
    /// <summary>
    /// 合成背包;10209
    /// </summary>
    public const short GC_Compose_BagInfo = 10209;

	//10100-10114 - 竞技场模块
	public const short CG_Show_Arena = 10100;  // 竞技场信息
	/// <summary>
	/// Reply to CG_Show_Arena (10100).
	/// </summary>
	public const short GC_Show_Arena = 10101;
	
	/// <summary>
	/// Request and reply pair, 10102 and 10103.
	/// </summary>
	public const short CG_Show_RoleHero = 10102; // 角色英雄信息
	public const short GC_Show_RoleHero = 10103;
	
	/// <summary>
	/// Request and reply pair, 10104 and 10105.
	/// </summary>
	public const short CG_Select_RoleHero = 10104;  // 请求添加或移除角色英雄
	public const short GC_Select_RoleHero = 10105;

	/// <summary>
	/// No GC_Show_Arena_Embattle is defined, and 10107 is already taken by the next request.
	/// </summary>
	public const short CG_Show_Arena_Embattle = 10106; // 请求竞技场英雄阵容信息
	
	
	/// <summary>
	/// Request and reply pair, 10107 and 10108.
	/// </summary>
	public const short CG_Arena_Embattle_Hero = 10107; // 请求出战竞技场英雄
	public const short GC_Arena_Embattle_Hero = 10108;
	
	/// <summary>
	/// No reply is named after this request. The next code, 10110, is a history message.
	/// </summary>
	public const short CG_Challenge_Arena = 10109;  // 请求挑战竞技场
	/// <summary>
	/// Sits at challenge + 1 but is named as the arena history.
	/// </summary>
	public const short GC_Arena_History = 10110;
	
	/// <summary>
	/// A server-sent update with no request code.
	/// </summary>
	public const short GC_Update_ArenaLoseCdTime = 10111;

	/// <summary>
	/// No sweep reply code is defined. The next number, 10113, belongs to the worship request.
	/// </summary>
	public const short CG_Challenge_Arena_Sweep = 10112;	// 请求扫荡
	/// <summary>
	/// Worship uses 10113 for the request and 10114 for the reply.
	/// </summary>
	public const short CG_Arena_Worship = 10113;	//请求竞技场膜拜
	public const short GC_Arena_Worship = 10114;

	//竞技场END


	//10300 - 10308首领战；+1 = 服务器返回
	/// <summary>
	/// 请求首领战界面
	/// </summary>
	public const short CG_Get_BossList = 10300;
	/// <summary>
	/// 请求首领战界面信息
	/// </summary>
	public const short GC_Get_BossList = 10301;
    /// <summary>
    /// 请求排行信息
    /// </summary>
    public const short CG_Get_BossRanking = 10302;
    /// <summary>
    /// 请求排行信息
    /// </summary>
    public const short GC_Get_BossRanking = 10303;
    /// <summary>
    /// 首领战战斗
    /// </summary>
    public const short CG_Boss_battle = 10304;
    /// <summary>
    /// 首领战战斗信息
    /// </summary>
    public const short GC_Boss_battle = 10305;
	/// <summary>
	/// 首领战战斗奖励
	/// </summary>
	public const short GC_Boss_battle_reward = 10306;
	/// <summary>
	/// 首领战战斗奖励 - 充钱购买战斗次数
	/// </summary>
	public const short CG_Buy_BattleCount = 10307;
	/// <summary>
	/// 首领战战斗奖励 - 充钱购买战斗次数
	/// </summary>
	public const short GC_Buy_BattleCount = 10308;



	//10402 - 10405；+1 = 服务器返回
	public const short GC_Get_BroadcastList = 10400;
	/// <summary>
	/// A broadcast push at 10401, with no request code before it.
	/// </summary>
	public const short GC_Get_Broadcast = 10401;
	/// <summary>
	/// The system broadcast list pairs 10402 with 10403.
	/// </summary>
	public const short CG_Get_SystemBroadcastList = 10402;
	/// <summary>
	/// Reply to CG_Get_SystemBroadcastList.
	/// </summary>
	public const short GC_Get_SystemBroadcastList = 10403;
	/// <summary>
	/// No reply code at 10405 is defined in this class.
	/// </summary>
	public const short CG_Get_FreeTime = 10404;



     //推广 10500-10606 ; +1 = 服务器返回 

    /// <summary>
    /// cdk
    /// </summary>
    public const short CG_Draw_Cdk = 10500;
    /// <summary>
    /// Reply to CG_Draw_Cdk (10500).
    /// </summary>
    public const short GC_Draw_Cdk = 10501;



    //Client Send Start
    public const short CG_Charge_Info = 10600;
    /// <summary>
    /// 请求首次充值翻牌
    /// </summary>
    public const short CG_Charge_First_Draw = 10602;
    /// <summary>
    /// 查询是否能够充值
    /// </summary>
    public const short CG_Check_Charge_Status = 10606;
    /// <summary>
    /// 点击直接充钱
    /// </summary>
    public const short CG_Charge_Direct = 10608;
    /// <summary>
    /// 开启首充 - gm命令
    /// </summary>
    public const short CG_Open_First_Charge = 10610;
    /// <summary>
    /// 开启充值 - gm命令
    /// </summary>
    public const short CG_Open_Charge = 10611;
    /// <summary>
    /// 充值信息集合
    /// </summary>
    public const short GC_Charge_Info = 10601;
    /// <summary>
    /// 通报 - 首冲翻牌显示信息
    /// </summary>
    public const short GC_Charge_First = 10603;
    /// <summary>
    /// 返回恭喜你获得两倍加成
    /// </summary>
    public const short GC_Charge_First_Double = 10604;
    /// <summary>
    /// 更新首次充值翻牌
    /// </summary>
    public const short GC_Update_Charge_First_Double = 10605;
    /// <summary>
    /// 接受查询是否能够充值
    /// </summary>
    public const short GC_Check_Charge_Status = 10607;
    /// <summary>
    /// Reply to CG_Charge_Direct (10608). In 10600 to 10609 requests are even and replies odd.
    /// CG_Open_First_Charge (10610) and CG_Open_Charge (10611) are both requests with no reply
    /// codes.
    /// </summary>
    public const short GC_Charge_Direct = 10609;


    //手续费 15100 - 15109
    /// <summary>
    /// 手续费 - 打开面板
    /// </summary>
    public const short CG_Show_ChargeFee = 15100;
    /// <summary>
    /// 手续费 - 面板信息
    /// </summary>
    public const short GC_Show_ChargeFee = 15101;
    /// <summary>
    /// Rob fee request 15102, reply 15103.
    /// </summary>
    public const short CG_Rob_ChargeFee = 15102;
    /// <summary>
    /// Reply to CG_Rob_ChargeFee.
    /// </summary>
    public const short GC_Rob_ChargeFee = 15103;
    /// <summary>
    /// Best-fee click request 15104, reply 15105.
    /// </summary>
    public const short CG_Click_Best_ChargeFee = 15104;
    /// <summary>
    /// Reply to CG_Click_Best_ChargeFee.
    /// </summary>
    public const short GC_Click_Best_ChargeFee = 15105;
    /// <summary>
    /// This and the next code are server-sent fee messages with no request codes.
    /// </summary>
    public const short GC_ChargeFee_Time = 15106;
    /// <summary>
    /// A server-sent fee amount message with no request.
    /// </summary>
    public const short GC_FeeRmb_Info = 15107;
    /// <summary>
    /// Fee level request 15108, reply 15109.
    /// </summary>
    public const short CG_FeeLv_Info = 15108;
    /// <summary>
    /// Reply to CG_FeeLv_Info.
    /// </summary>
    public const short GC_FeeLv_Info = 15109;

    //10700 - 10709
    /// <summary>
    /// 请求爬塔扩展数据
    /// </summary>
    public const short CG_Get_ClimbInfo = 10700;
    /// <summary>
    /// 爬塔关卡信息
    /// </summary>
    public const short GC_Climb_StepsInfo = 10701;
    /// <summary>
    /// 爬塔扩展信息
    /// </summary>
    public const short GC_Climb_ExpandInfo = 10702;
    /// <summary>
    /// 爬塔信息
    /// </summary>
    public const short GC_Climb_Info = 10703;
    /// <summary>
    /// 爬塔排行榜信息
    /// </summary>
    public const short CG_Get_ClimbRanking = 10704;
    /// <summary>
    /// 爬塔排行榜信息
    /// </summary>
    public const short GC_Get_ClimbRanking = 10705;
    /// <summary>
    /// 爬塔购买珍宝
    /// </summary>
    public const short CG_Buy_Precious = 10706;
	/// <summary>
	/// 爬塔购买珍宝
	/// </summary>
	public const short GC_Buy_Precious = 10707;
    /// <summary>
    /// 爬塔扫荡
    /// </summary>
    public const short CG_Sweep_Steps = 10708;
	/// <summary>
	/// 爬塔扫荡
	/// </summary>
	public const short GC_Sweep_Steps = 10709;
    /// <summary>
    /// 爬塔重置
    /// </summary>
    public const short CG_Reset_Climb = 10710;
	/// <summary>
	/// 爬塔重置
	/// </summary>
	public const short GC_Reset_Climb = 10711;
    /// <summary>
    /// 1卡极荣耀2获得属性
    /// </summary>
    public const short CG_Select_Att = 10712;
	/// <summary>
	/// 1卡极荣耀2获得属性
	/// </summary>
	public const short GC_Select_Att = 10713;
	/// <summary>
	/// 挑战天涯秘境
	/// </summary>
	public const short CG_Dekaron_HiddenPass = 10714;
	/// <summary>
	/// 天涯秘境返回战斗结果
	/// </summary>
	public const short GC_Dekaron_HiddenPass = 10715;
	/// <summary>
	/// 挑战逍遥天关
	/// </summary>
	public const short CG_Dekaron_Pass = 10716;
	/// <summary>
	/// 逍遥天关返回战斗结果
	/// </summary>
	public const short GC_Dekaron_Pass = 10717;
	/// <summary>
	/// 领取极大关奖励
	/// </summary>
	public const short CG_Pass_Reward = 10718;
	/// <summary>
	/// 极大关领取奖励结果
	/// </summary>
	public const short GC_Pass_Reward = 10719;

    
    /// <summary>
    /// 公会 - 进入公会
    /// </summary>
    public const short CG_Enter_Club = 20000;
	/// <summary>
	/// 公会 - 进入公会
	/// </summary>
	public const short GC_Enter_Club = 20001;
	/// <summary>
    /// 公会 - 加载公会信息
    /// </summary>
    public const short GC_Load_Club_Info = 20002;
    /// <summary>
    /// 公会 - 加载公会记录信息
    /// </summary>
    public const short GC_Load_Club_Log_Info = 20003;
    /// <summary>
    /// 公会 - 更新公会信息
    /// </summary>
    public const short GC_Update_Club_Info = 20004;
    /// <summary>
    /// 公会 - 更新公会公告信息
    /// </summary>
    public const short GC_Update_Club_Notice_Info = 20005;
    /// <summary>
    /// 公会 - 更新我的公会信息
    /// </summary>
    public const short GC_Update_My_Club_Info = 20006;
    /// <summary>
    /// 公会 - 更新公会记录信息
    /// </summary>
    public const short GC_Update_Club_Log_Info = 20007;
	/// <summary>
	/// 公会 - 退出公会
	/// </summary>
	public const short CG_Out_Club = 20008;
	/// <summary>
	/// 公会 - 退出公会
	/// </summary>
	public const short GC_Out_Club = 20009;
    /// <summary>
    /// 公会 - 获取公会列表
    /// </summary>
    public const short CG_Get_Club_List = 20010;
    /// <summary>
    /// 公会 - 公会列表信息
    /// </summary>
    public const short GC_Club_List_Info = 20011;
    /// <summary>
    /// 公会 - 获取公会信息
    /// </summary>
    public const short CG_Show_Club_Info = 20012;
    /// <summary>
    /// 公会 - 公会信息
    /// </summary>
    public const short GC_Show_Club_Info = 20013;
    /// <summary>
    /// 公会 - 加入公会
    /// </summary>
    public const short CG_Join_Club = 20014;
    /// <summary>
    /// 公会 - 加入公会
    /// </summary>
    public const short GC_Join_Club = 20015;
    /// <summary>
    /// 公会 - 刷新公会名字
    /// </summary>
    public const short CG_ReFresh_Club_Name = 20016;
    /// <summary>
    /// 公会 - 刷新公会名字
    /// </summary>
    public const short GC_ReFresh_Club_Name = 20017;
    /// <summary>
    /// 公会 - 创建公会
    /// </summary>
    public const short CG_Create_Club = 20018;
    /// <summary>
    /// 公会 - 创建公会
    /// </summary>
    public const short GC_Create_Club = 20019;
    /// <summary>
    /// 公会 - 模糊搜索公会
    /// </summary>
    public const short CG_Search_Club = 20020;
    /// <summary>
    /// 公会 - 模糊搜索公会
    /// </summary>
    public const short GC_Search_Club = 20021;
    /// <summary>
    /// 公会 - 获取公会成员信息
    /// </summary>
    public const short CG_Get_Club_Member_Info = 20022;
    /// <summary>
    /// 公会 - 获取公会成员信息
    /// </summary>
    public const short GC_Get_Club_Member_Info = 20023;
    /// <summary>
    /// 公会 - 获取公会申请列表信息
    /// </summary>
    public const short CG_Get_Apply_Info = 20024;
    /// <summary>
    /// 公会 - 获取公会申请列表信息
    /// </summary>
    public const short GC_Get_Apply_Info = 20025;
    /// <summary>
    /// 公会 - 修改公会名字
    /// </summary>
    public const short CG_Modify_Club_Name = 20026;
    /// <summary>
    /// 公会 - 修改公会名字
    /// </summary>
    public const short GC_Modify_Club_Name = 20027;
    /// <summary>
    /// 公会 - 修改会长心得
    /// </summary>
    public const short CG_Modify_Club_Notice = 20028;
    /// <summary>
    /// 公会 - 修改会长心得
    /// </summary>
    public const short GC_Modify_Club_Notice = 20029;
    /// <summary>
    /// 公会 - 修改公会公告
    /// </summary>
    public const short CG_Modify_Club_Affiche = 20030;
    /// <summary>
    /// 公会 - 修改公会公告
    /// </summary>
    public const short GC_Modify_Club_Affiche = 20031;
    /// <summary>
    /// 公会 - 修改公会申请设置
    /// </summary>
    public const short CG_Modify_Club_Apply = 20032;
    /// <summary>
    /// 公会 - 修改公会申请设置
    /// </summary>
    public const short GC_Modify_Club_Apply = 20033;
    /// <summary>
    /// 公会 - 点击贡献随机建议
    /// </summary>
    public const short CG_Get_Contribute_State = 20034;
    /// <summary>
    /// 公会 - 点击贡献随机建议
    /// </summary>
    public const short GC_Get_Contribute_State = 20035;
    /// <summary>
    /// 公会 - 公会积分奖励
    /// </summary>
    public const short CG_Get_Score_Reward = 20036;
    /// <summary>
    /// 公会 - 公会积分奖励
    /// </summary>
    public const short GC_Get_Score_Reward = 20037;
    /// <summary>
    /// 公会 - 捐献
    /// </summary>
    public const short CG_Contribution = 20038;
    /// <summary>
    /// 公会 - 捐献
    /// </summary>
    public const short GC_Contribution = 20039;
    /// <summary>
    /// 公会 - 退出公会
    /// </summary>
    public const short CG_Quit_Club = 20040;
    /// <summary>
    /// 公会 - 退出公会
    /// </summary>
    public const short GC_Quit_Club = 20041;
    /// <summary>
    /// 公会 - 踢出公会
    /// </summary>
    public const short CG_Evict_Club = 20042;
    /// <summary>
    /// 公会 - 踢出公会
    /// </summary>
    public const short GC_Evict_Club = 20043;
    /// <summary>
    /// 公会 - 禅让会长
    /// </summary>
    public const short CG_Abdicate_Club = 20044;
    /// <summary>
    /// 公会 - 禅让会长
    /// </summary>
    public const short GC_Abdicate_Club = 20045;
    /// <summary>
    /// 公会 - 转让职位
    /// </summary>
    public const short CG_Replace_Lead = 20046;
    /// <summary>
    /// 公会 - 转让职位
    /// </summary>
    public const short GC_Replace_Lead = 20047;
    /// <summary>
    /// 公会 - 同意玩家申请
    /// </summary>
    public const short CG_Accept_Apply = 20048;
    /// <summary>
    /// 公会 - 同意玩家申请
    /// </summary>
    public const short GC_Accept_Apply = 20049;
    /// <summary>
    /// 公会 - 拒绝玩家申请
    /// </summary>
    public const short CG_Reject_Apply = 20050;
    /// <summary>
    /// 公会 - 拒绝玩家申请
    /// </summary>
    public const short GC_Reject_Apply = 20051;
    /// <summary>
    /// 公会 - 查看排名信息
    /// </summary>
    public const short CG_Show_Club_Rank = 20052;
    /// <summary>
    /// 公会 - 查看排名信息
    /// </summary>
    public const short GC_Show_Club_Rank = 20053;
	/// <summary>
	/// 公会 - 公会Id
	/// </summary>
	public const short CG_Get_Club_Id = 20054;
	/// <summary>
	/// 公会 - 公会Id
	/// </summary>
	public const short GC_Get_Club_Id = 20055;
	/// <summary>
	/// 公会 - 任命副会长
	/// </summary>
	public const short CG_Appoint_ViceLead = 20056;
	/// <summary>
	/// 公会 - 任命副会长
	/// </summary>
	public const short GC_Appoint_ViceLead = 20057;
	/// <summary>
	/// 公会 - 解除副会长
	/// </summary>
	public const short CG_Cancle_ViceLead = 20058;
	/// <summary>
	/// 公会 - 解除副会长
	/// </summary>
	public const short GC_Cancle_ViceLead = 20059;
	/// <summary>
	/// 公会 - 解散公会
	/// </summary>
	public const short CG_Dissolve_Club = 20060;
	/// <summary>
	/// 公会 - 解散公会
	/// </summary>
	public const short GC_Dissolve_Club = 20061;

	/// <summary>
	/// 公会 - 进入公会战
	/// </summary>
	public const short CG_Club_Enter_Battle = 21000;
	/// <summary>
	/// 公会 - 进入公会战 pvp
	/// </summary>
	public const short GC_Club_Enter_Battle = 21001;
	/// <summary>
	/// 	公会 - 进入公会战 pvp 攻防排行榜
	/// </summary>
	public const short GC_Club_Pvp_Rank = 21002;
	/// <summary>
	/// 公会 - 公会战 - 购买挑战次数
	/// </summary>
	public const short CG_Club_BuyChallenge_Info = 21003;
	/// <summary>
	/// 公会 - 公会战 - 购买挑战次数
	/// </summary>
	public const short GC_Club_BuyChallenge_Info = 21004;
	/// <summary>
	/// 公会 - 公会战 - 关卡信息
	/// </summary>
	public const short CG_Club_Level_Info = 21005;
	/// <summary>
	/// 公会 - 公会战 - 关卡信息
	/// </summary>
	public const short GC_Club_Level_Info = 21006;
	/// <summary>
	/// 公会 - 公会战 - 战斗鼓舞
	/// </summary>
	public const short CG_Club_Battle_Inspire = 21007;
	/// <summary>
	/// 公会 - 公会战 - 战斗鼓舞
	/// </summary>
	public const short GC_Club_Battle_Inspire = 21008;
	/// <summary>
	/// 公会 - 公会战 - 查看鼓舞
	/// </summary>
	public const short CG_Club_Battle_Show_Inspire = 21009;
	/// <summary>
	/// 公会 - 公会战 - 鼓舞排行
	/// </summary>
	public const short GC_Club_Battle_InspireList = 21010;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵 - 查看助阵
	/// </summary>
	public const short GC_Club_HeroHelpList_Show = 21011;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵
	/// </summary>
	public const short CG_Club_Help_Hero = 21012;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵
	/// </summary>
	public const short GC_Club_Help_Hero = 21014;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵 - 上阵
	/// </summary>
	public const short CG_Club_Help_Hero_Up = 21015;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵 - 下阵
	/// </summary>
	public const short CG_Club_Help_Hero_Down = 21016;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵 - 查看助阵出战
	/// </summary>
	public const short CG_Club_Battle_Show_Help_Hero = 21017;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵
	/// </summary>
	public const short GC_Club_Help_Hero_Update = 21018;
	/// <summary>
	/// 公会 - 公会战 - 道友助阵
	/// </summary>
	public const short GC_Club_Help_Hero_Delete = 21019;
	/// <summary>
	/// 公会 - 公会战 - 状态
	/// </summary>
	public const short CG_Club_Battle_Status = 21020;
	/// <summary>
	/// 公会 - 公会战 - 状态
	/// </summary>
	public const short GC_Club_Battle_Status = 21021;
	/// <summary>
	/// 公会 - 公会战 - 查看战斗英雄
	/// </summary>
	public const short CG_Club_Battle_Rank = 21022;
	/// <summary>
	/// 公会 - 公会战 - 查看战斗英雄
	/// </summary>
	public const short GC_Club_Battle_Rank = 21023;
	/// <summary>
	/// 公会 - 公会战 - 点击pve关卡 - 自己的英雄ID
	/// </summary>
	public const short CG_Club_Battle_Pve_HeroIn = 21024;
	/// <summary>
	/// 公会 - 公会战 - 点击pvp玩家 - 自己的英雄ID
	/// </summary>
	public const short CG_Club_Battle_Pvp_HeroIn = 21025;
	/// <summary>
	/// 公会 - 公会战 - 英雄阵容
	/// </summary>
	public const short GC_Club_Battle_HeroIn = 21026;
	/// <summary>
	/// 公会 - 公会战 - 开始战斗
	/// </summary>
	public const short CG_Club_Battle_Challenge = 21027;
	/// <summary>
	/// 公会 - 公会战 - 开始战斗
	/// </summary>
	public const short GC_Club_Battle_Challenge = 21028;
	/// <summary>
	/// 公会 - 公会战 - 推送
	/// </summary>
	public const short GC_Club_Battle_FirstKill = 21031;
	/// <summary>
	/// 公会 - 公会战 - 查看道友
	/// </summary>
	public const short CG_Club_Get_Help_Hero = 21030;

	/// <summary>
	/// 公会 - 公会boss - 查看公共BOSS界面
	/// </summary>
	public const short CG_Get_Club_BossInfo = 22000;
	/// <summary>
	/// 公会 - 公会boss - 查看公共BOSS界面
	/// </summary>
	public const short GC_Get_Club_BossInfo = 22001;
	/// <summary>
	/// 公会 - 公会boss - 查看排行榜
	/// </summary>
	public const short CG_Get_Club_BossRanking = 22002;
	/// <summary>
	/// 公会 - 公会boss - 查看排行榜
	/// </summary>
	public const short GC_Get_Club_BossRanking = 22003;
	/// <summary>
	/// 公会 - 公会boss - 购买战斗次数
	/// </summary>
	public const short CG_ClubBoss_Buy_BattleCount = 22004;
	/// <summary>
	/// 公会 - 公会boss - 购买战斗次数
	/// </summary>
	public const short GC_ClubBoss_Buy_BattleCount = 22005;
	/// <summary>
	/// 公会 - 公会boss - 挑战公共BOSS
	/// </summary>
	public const short CG_ClubBoss_battle = 22006;
	/// <summary>
	/// 公会 - 公会boss - 挑战公共BOSS
	/// </summary>
	public const short GC_ClubBoss_battle = 22007;
	/// <summary>
	/// 公会 - 公会boss - 首领战战斗奖励
	/// </summary>
	public const short GC_ClubBoss_battle_reward = 22008;
	/// <summary>
	/// 公会 - 公会boss - 首领战战斗奖励
	/// </summary>
	public const short CG_ClubBoss_Show_BagInfo_List = 22009;
	/// <summary>
	/// 公会 - 公会boss - 首领战战斗奖励
	/// </summary>
	public const short GC_ClubBoss_Show_BagInfo_List = 22010;
	/// <summary>
	/// 公会 - 公会boss - 首领战战斗奖励 - 赠送道具
	/// </summary>
	public const short CG_ClubBoss_Send_Item = 22011;
	/// <summary>
	/// 公会 - 公会boss - 首领战战斗奖励 - 赠送道具
	/// </summary>
	public const short GC_ClubBoss_Send_Item = 22012;

	/// <summary>
	/// 公会 - 公会boss - 首领战战斗人数奖励信息
	/// </summary>
	public const short CG_ClubBoss_Lv_Reward_List = 22013;
	/// <summary>
	/// 公会 - 公会boss - 首领战战斗人数奖励信息
	/// </summary>
	public const short GC_ClubBoss_Lv_Reward_List = 22014;
	/// <summary>
	/// 公会 - 公会boss - 领取人数奖励
	/// </summary>
	public const short CG_Get_ClubBoss_Lv_Reward = 22015;
	/// <summary>
	/// 公会 - 公会boss - 领取人数奖励
	/// </summary>
	public const short GC_Get_ClubBoss_Lv_Reward = 22016;
	/// <summary>
	/// 公会 - 公会boss - 公会排名列表信息
	/// </summary>
	public const short CG_Show_Club_Boss_Rank = 22017;
	/// <summary>
	/// 公会 - 公会boss - 公会排名列表信息
	/// </summary>
	public const short GC_Show_Club_Boss_Rank = 22018;
	/// <summary>
	/// 公会 - 公会神将 - 查看公共BOSS界面
	/// </summary>
	public const short CG_Club_Enter_Dice = 21032;
	/// <summary>
	/// 公会 - 公会神将 - 查看公共BOSS界面
	/// </summary>
	public const short GC_Club_Enter_Dice = 21033;
	/// <summary>
	/// 公会 - 公会神将 - 半场结束期间投掷
	/// </summary>
	public const short CG_Club_Start_Dice = 21034;
	/// <summary>
	/// Reply to CG_Club_Start_Dice (21034).
	/// </summary>
	public const short GC_Club_Start_Dice = 21035;
	/// <summary>
	/// 公会 - 公会神将 - 改变投掷点
	/// </summary>
	public const short CG_Club_Change_Dice = 21036;
	/// <summary>
	/// 公会 - 公会神将 - 获取投掷点数
	/// </summary>
	public const short GC_Club_Change_Dice = 21037;
	/// <summary>
	/// 公会 - 公会神将 - 每日结算
	/// </summary>
	public const short CG_Club_Accounts_Dice = 21038;
	/// <summary>
	/// Reply to CG_Club_Accounts_Dice (21038).
	/// </summary>
	public const short GC_Club_Accounts_Dice = 21039;
	/// <summary>
	/// 公会 - 公会神将 - 排行榜,返回点数
	/// </summary>
	public const short CG_Club_Dice_Rank = 21040;
	/// <summary>
	/// Reply to CG_Club_Dice_Rank (21040).
	/// </summary>
	public const short GC_Club_Dice_Rank = 21041;
	/// <summary>
	/// 公会 - 公会神将 - 显示图片是谁
	/// </summary>
	public const short CG_Club_Show_Image = 21042;
	/// <summary>
	/// Reply to CG_Club_Show_Image (21042).
	/// </summary>
	public const short GC_Club_Show_Image = 21043;
	/// <summary>
	/// 公会 - 公会神将 - 
	/// </summary>
	public const short GC_Club_Dice_Best = 21044;

	/// <summary>
	/// 公会 - 公会礼物 - 加载公会礼物信息
	/// </summary>
	public const short GC_Load_Club_Gift_Info = 30000;
	/// <summary>
	/// 公会 - 公会礼物 - 更新领取公会礼物
	/// </summary>
	public const short GC_Update_GetClubGift = 30001;
	/// <summary>
	/// 公会 - 公会礼物 - 更新我领取的公会礼物
	/// </summary>
	public const short GC_Update_MyGetClubGift = 30002;
	/// <summary>
	/// 公会 - 公会礼物 - 更新公会礼物信息
	/// </summary>
	public const short GC_Update_ClubGiftInfo = 30003;
	/// <summary>
	/// 公会 - 公会礼物 - 赠送公会礼物
	/// </summary>
	public const short CG_SendClubGift = 30004;
	/// <summary>
	/// 公会 - 公会礼物 - 赠送公会礼物
	/// </summary>
	public const short GC_SendClubGift = 30005;
	/// <summary>
	/// 公会 - 公会礼物 - 领取公会礼物
	/// </summary>
	public const short CG_GetClubGift = 30006;
	/// <summary>
	/// 公会 - 公会礼物 - 领取公会礼物
	/// </summary>
	public const short GC_GetClubGift = 30007;
	/// <summary>
	/// 公会 - 公会礼物 - 查看领取者信息
	/// </summary>
	public const short CG_Show_RoleSendGiftRank = 30008;
	/// <summary>
	/// 公会 - 公会礼物 - 查看领取者信息
	/// </summary>
	public const short GC_Show_RoleSendGiftRank = 30009;
	/// <summary>
	/// 公会 - 公会礼物 - 查看获得激活
	/// </summary>
	public const short CG_Show_GiftRewardInfo = 30010;
	/// <summary>
	/// 公会 - 公会礼物 - 查看获得激活
	/// </summary>
	public const short GC_Show_GiftRewardInfo = 30011;

	
	//联赛
	//ContestNew 14100- 14129 , 返回值为+1；
	public const short CG_Get_MainContestInfo = 14100;
	/// <summary>
	/// Reply to CG_Get_MainContestInfo (14100) sits at +2, not +1. 14101 belongs to the history
	/// message below.
	/// </summary>
	public const short GC_Get_MainContestInfo = 14102;
	/// <summary>
	/// A server-sent history message placed between the main contest request and its reply.
	/// </summary>
	public const short GC_Get_HistroyHigh = 14101;
	/// <summary>
	/// A server-sent elimination message. No code in this class uses 14106.
	/// </summary>
	public const short GC_Get_Eliminate = 14105;
	/// <summary>
	/// Signup uses 14107 for the request and 14108 for the reply.
	/// </summary>
	public const short CG_ContestSignup = 14107;
	public const short GC_ContestSignup = 14108;
	/// <summary>
	/// Betting request at 14109. Its reply is at 14120, not 14110.
	/// </summary>
	public const short CG_Contest_Betting = 14109;
	/// <summary>
	/// 14120 is the betting reply. 14110 is the signup role list request on the next line.
	/// </summary>
	public const short GC_Contest_Betting = 14120;//返回充值菜单或成功报名的菜单
	/// <summary>
	/// Signup role list request 14110, reply 14111.
	/// </summary>
	public const short CG_Get_SignupRoleList = 14110;
	public const short GC_Get_SignupRoleList = 14111;
	/// <summary>
	/// Own schedule request 14112, reply 14113. No code here uses 14114 or 14115.
	/// </summary>
	public const short CG_Get_SelfScheduleInfo = 14112;
	public const short GC_Get_SelfScheduleInfo = 14113;
	/// <summary>
	/// Last contest request 14116, reply 14117.
	/// </summary>
	public const short CG_Get_LastContest = 14116;
	public const short GC_Get_LastContest = 14117;
	/// <summary>
	/// Own contest request 14118, reply 14119.
	/// </summary>
	public const short CG_Get_SelfContest = 14118;
	public const short GC_Get_SelfContest = 14119;
	/// <summary>
	/// Status request 14121, reply 14122, after the betting reply at 14120.
	/// </summary>
	public const short CG_Get_ContestStatus = 14121;
	public const short GC_Get_ContestStatus = 14122;
	/// <summary>
	/// Reward request 14123, reply 14124.
	/// </summary>
	public const short CG_Get_ContestReward = 14123;
	public const short GC_Get_ContestReward = 14124;
	/// <summary>
	/// These open-state codes, 14103 and 14104, are listed out of numeric order. They fill the gap
	/// after the main info reply.
	/// </summary>
	public const short CG_Get_ContestOpen = 14103;
	public const short GC_Get_ContestOpen = 14104;
	/// <summary>
	/// Buff selection request 14125, reply 14126.
	/// </summary>
	public const short CG_Select_Buff = 14125;
	public const short GC_Select_Buff = 14126;
	/// <summary>
	/// Request 14127, reply 14128.
	/// </summary>
	public const short CG_Click_Wonderful = 14127;
	public const short GC_Click_Wonderful = 14128;
	/// <summary>
	/// Server-sent message at 14129, the top of this range.
	/// </summary>
	public const short GC_TopOne_Info = 14129;
	//联赛关闭



	//邮件10900 - 10908 + 1为服务器返回
	public const short CG_Get_EmailList = 10900;
	/// <summary>
	/// Reply to CG_Get_EmailList (10900).
	/// </summary>
	public const short GC_Get_Email_List = 10901;
	/// <summary>
	/// A server-sent list update with no request code.
	/// </summary>
	public const short GC_UpDate_Email_List = 10902;
	/// <summary>
	/// Read request 10903, reply 10904.
	/// </summary>
	public const short CG_Read_Email = 10903;
	public const short GC_Read_Email = 10904;
	/// <summary>
	/// Attachment request 10905, reply 10906.
	/// </summary>
	public const short CG_Receive_Annex = 10905;
	public const short GC_Receive_Annex = 10906;
	/// <summary>
	/// Delete request 10907, reply 10908.
	/// </summary>
	public const short CG_Delete_Email = 10907;
	public const short GC_Delete_Email = 10908;

    //装备11000 - 11016 + 1 为服务器返回；

    /// <summary>
    /// 装备 - 穿戴装备
    /// </summary>
    public const short CG_Dress_Equip = 11000;
    /// <summary>
    /// 装备 - 穿戴装备
    /// </summary>
    public const short GC_Dress_Equip = 11001;
    /// <summary>
    /// 装备 - 卸下装备
    /// </summary>
    public const short CG_Unsnatch_Equip = 11002;
    /// <summary>
    /// 装备 - 卸下装备
    /// </summary>
    public const short GC_Unsnatch_Equip = 11003;
    /// <summary>
    /// 装备 - 一键装备
    /// </summary>
    public const short CG_QuickDress_Equip = 11004;
    /// <summary>
    /// 装备 - 一键装备
    /// </summary>
    public const short GC_QuickDress_Equip = 11005;
    /// <summary>
    /// 装备 - 强化装备
    /// </summary>
    public const short CG_Streng_Equip = 11006;
    /// <summary>
    /// 装备 - 强化装备
    /// </summary>
    public const short GC_Streng_Equip = 11007;
    /// <summary>
    /// 装备 - 一键强化
    /// </summary>
    public const short CG_QuickStreng_Equip = 11008;
	/// <summary>
	/// 装备 - 一键强化
	/// </summary>
	public const short GC_QuickStreng_Equip = 11009;
    /// <summary>
    /// 装备 - 装备分解
    /// </summary>
    public const short GC_Equip_SuccinctInfo = 11010;
    /// <summary>
    /// 装备 - 装备分解
    /// </summary>
    public const short CG_Succinct_Equip = 11011;
    /// <summary>
    /// 装备 - 分解确认
    /// </summary>
    public const short GC_Succinct_Equip = 11012;
    /// <summary>
    /// 装备 - 分解确认
    /// </summary>
    public const short CG_SuccinctConfirm_Equip = 11013;
    /// <summary>
    /// 装备 - 进阶确认
    /// </summary>
    public const short GC_SuccinctConfirm_Equip = 11014;
    /// <summary>
    /// 装备 - 进阶确认
    /// </summary>
    public const short CG_SuccinctPromotion_Equip = 11015;
    /// <summary>
    /// 装备 - 进阶确认
    /// </summary>
    public const short GC_SuccinctPromotion_Equip = 11016;
	/// <summary>
	/// 装备 - 装备附魂
	/// </summary>
	public const short GC_EquipMaster_Active = 11019;
	/// <summary>
	/// 装备 - 装备附魂
	/// </summary>
	public const short GC_EquipMaster_UnActive = 11020;
    /// <summary>
    /// 更新英雄命运信息列表
    /// </summary>
    public const short GC_Update_HeroFate_Info = 11100;

	//宠物11200 - 11223 + 1 为服务器返回；
	/// <summary>
	/// 安装战旗
	/// </summary>
	public const short CG_Install_Flag = 11204;

	/// <summary>
	/// Reply to CG_Install_Flag (11204).
	/// </summary>
	public const short GC_Install_Flag = 11205;
	/// <summary>
	/// 合成战旗
	/// </summary>
	public const short CG_Compose_Flag = 11206;
	/// <summary>
	/// 合成战旗
	/// </summary>
	public const short GC_Compose_Flag = 11207;
	/// <summary>
	/// 一键合成战旗
	/// </summary>
	public const short CG_Compose_All_Flag = 11213;
	/// <summary>
	/// 一键合成战旗
	/// </summary>
	public const short GC_Compose_All_Flag = 11214;
	/// <summary>
	/// 获取宠物列表
	/// </summary>
	public const short CG_Get_PetList = 11215;
	/// <summary>
	/// 获取宠物列表
	/// </summary>
	public const short GC_Get_PetList = 11208;
	/// <summary>
	/// 更新宠物列表
	/// </summary>
	public const short GC_Update_PetList = 11212;
	/// <summary>
	/// 获取战旗列表
	/// </summary>
	public const short GC_Get_FlagList = 11210;
	/// <summary>
	/// 更新战旗列表
	/// </summary>
	public const short GC_Update_FlagList = 11211;
	/// <summary>
	/// 英雄 - 查看后宫信息
	/// </summary>
	public const short CG_Show_Harem_Info = 21200;
	/// <summary>
	/// 宠物面板
	/// </summary>
	public const short CG_Show_Pet_Info = 11216;
	/// <summary>
	/// 宠物面板
	/// </summary>
	public const short GC_Show_Pet_Info = 11217;
	/// <summary>
	/// 喂养宠物
	/// </summary>
	public const short CG_Pet_Up = 11218;
	/// <summary>
	/// 喂养宠物
	/// </summary>
	public const short GC_Pet_Up = 11219;
	/// <summary>
	/// 更换皮肤
	/// </summary>
	public const short CG_Pet_Change_Dress = 11220;
	/// <summary>
	/// 更换皮肤
	/// </summary>
	public const short GC_Pet_Change_Dress = 11221;
	/// <summary>
	/// 解锁皮肤
	/// </summary>
	public const short CG_Pet_Unlock_Dress = 11222;
	/// <summary>
	/// 解锁皮肤
	/// </summary>
	public const short GC_Pet_Unlock_Dress = 11223;
	/// <summary>
	/// 英雄 - 后宫信息
	/// </summary>
	public const short GC_Show_Harem_Info = 21201;
	/// <summary>
	/// 英雄 - 与英雄相恋
	/// </summary>
	public const short CG_Harem_Interact = 21202;
	/// <summary>
	/// 英雄 - 与英雄相恋结果
	/// </summary>
	public const short GC_Harem_Interact = 21203;
	/// <summary>
	/// 英雄 - 后宫相恋奖励
	/// </summary>
	public const short CG_Harem_Award = 21204;
	/// <summary>
	/// 英雄 - 后宫奖励
	/// </summary>
	public const short GC_Harem_Award = 21205;



	// 英雄11300 - 11316 + 1	此处+1非服务器直接返回
	/// <summary>
	/// 请求英雄碎片列表
	/// </summary>
	public const short CG_HeroFragment_ShowList = 11300;
	/// <summary>
	/// 返回英雄碎片显示列表
	/// </summary>
	public const short GC_HeroFragment_ShowList = 11301;
	/// <summary>
	/// 返回英雄详细列表显示
	/// </summary>
	public const short GC_HeroDetailedList_Show = 11302;
	/// <summary>
	/// 返回英雄分解列表
	/// </summary>
	public const short GC_HeroDecomposeList = 11303;
	/// <summary>
	/// 返回英雄技能显示
	/// </summary>
	public const short GC_HeroSkill_Show = 11304;
	/// <summary>
	/// 请求英雄升级
	/// </summary>
	public const short CG_Compose_HeroInfo = 11305;
	/// <summary>
	/// 请求英雄升星
	/// </summary>
	public const short CG_UpTrait_HeroInfo = 11306;
	/// <summary>
	/// 英雄升级
	/// </summary>
	public const short CG_LevelUp_HeroInfo = 11307;
	/// <summary>
	/// 返回英雄碎片更新
	/// </summary>
	public const short GC_Update_HeroFragment_Info = 11308;
	/// <summary>
	/// 请求英雄分解
	/// </summary>
	public const short CG_Convert_HeroFragment = 11309;
	/// <summary>
	/// 返回英雄分解结果
	/// </summary>
	public const short GC_Convert_HeroFragment = 11310;
	/// <summary>
	/// 英雄升阶
	/// </summary>
	public const short CG_UpStep_HeroInfo = 11311;
	/// <summary>
	/// 英雄替换
	/// </summary>
	public const short CG_Change_Hero = 11312;
	/// <summary>
	/// 英雄替换结果
	/// </summary>
	public const short GC_Change_Hero = 11313;
	/// <summary>
	/// 交换英雄位置
	/// </summary>
	public const short CG_Exchange_Hero_Index = 11314;
	/// <summary>
	/// 交换英雄位置返回
	/// </summary>
	public const short GC_Exchange_Hero_Index = 11315;


	//膜拜 11400-11409
    /// <summary>
    /// 打开膜拜礼物面板
    /// </summary>
    public const short CG_Show_Worship = 11400;
    /// <summary>
    /// 打开膜拜礼物面板
    /// </summary>
    public const short GC_Show_Worship = 11401;
    /// <summary>
    /// 膜拜
    /// </summary>
    public const short CG_Worship = 11402;
    /// <summary>
    /// 膜拜
    /// </summary>
    public const short GC_Worship = 11403;
    /// <summary>
    /// 打开投票面板
    /// </summary>
    public const short CG_Show_Ballot = 11404;
    /// <summary>
    /// 打开投票面板
    /// </summary>
    public const short GC_Show_Ballot = 11405;
    /// <summary>
    /// 投票
    /// </summary>
    public const short CG_Ballot = 11406;
    /// <summary>
    /// 投票
    /// </summary>
    public const short GC_Ballot = 11407;
    /// <summary>
    /// 排名
    /// </summary>
    public const short CG_Show_Ranks = 11408;
    /// <summary>
    /// 排名
    /// </summary>
    public const short GC_Show_Ranks = 11409;

	/// <summary>
	/// 请求副本
	/// 
	/// </summary>
	public const short CG_War_Start = 13600;

	/// <summary>
	/// Sweep request at 13601 with no reply code. 13602 is GC_War_Start.
	/// </summary>
	public const short CG_War_Sweeps = 13601;

	/// <summary>
	/// Request at 13616. Its gift info update is GC_UpdateEliteWar_Gift_Info at 13617.
	/// </summary>
	public const short CG_EliteWar_getReward = 13616;
    #region 通知
    /// <summary>
    /// 13644 and 13645 come after the VIP daily gift codes 13640 to 13643.
    /// </summary>
    public const short GC_War_Level = 13644;
    /// <summary>
    /// Server-sent update at 13645.
    /// </summary>
    public const short GC_War_Update_Level = 13645;
    #endregion
    #region 通知
    /// <summary>
    /// Reply to CG_War_Start (13600), at +2 because CG_War_Sweeps takes 13601.
    /// </summary>
    public const short GC_War_Start = 13602;
	/// <summary>
	/// 进入副本后 返回
	/// @see prop#war_xtreme_info，World.WarXtreme.WarXtremeInit 解析
	/// </summary>
	public const short GC_War_Xtreme_Info = 13603;

	/// <summary>
	/// A server-sent update that follows the 13603 info message.
	/// </summary>
	public const short GC_UpdateWar_Xtreme_Info = 13604;

	/// <summary>
	/// Update sent after CG_EliteWar_getReward (13616).
	/// </summary>
	public const short GC_UpdateEliteWar_Gift_Info = 13617;

	/// <summary>
	/// 高难精英副本
	/// </summary>
	public const short CG_HardWave_getReward = 13620;
	/// <summary>
	/// The hard wave codes run from 13618 to 13621. The request at 13620 sits between the info and
	/// update messages.
	/// </summary>
	public const short GC_War_HardWave_Info = 13618;

	/// <summary>
	/// Server-sent update at 13619.
	/// </summary>
	public const short GC_UpdateWar_HardWave_Info = 13619;

	/// <summary>
	/// Gift update at 13621, one after CG_HardWave_getReward.
	/// </summary>
	public const short GC_UpdateHardWave_Gift_Info = 13621;

	/// <summary>
	/// War end request 13605, paired with GC_War_End at 13606.
	/// </summary>
	public const short CG_War_End = 13605;
	/// <summary>
	/// 副本结束
	/// </summary>
	public const short GC_War_End = 13606;

	/// <summary>
	/// 查看关卡
	/// </summary>
	public const short CG_War_Info = 13607;

	/// <summary>
	/// 查看关卡
	/// </summary>
	public const short GC_War_Info = 13608;

	/// <summary>
	/// 英雄上阵
	/// </summary>
	public const short CG_War_Hero_In = 13609;

	/// <summary>
	/// 英雄上阵 
	/// </summary>
	public const short GC_War_Hero_In = 13610;

	/// <summary>
	/// 领取副本额外奖励
	/// </summary>
	public const short CG_War_getReward = 13611;

	/// <summary>
	/// 领取副本额外奖励 
	/// </summary>
	public const short GC_War_getReward = 13612;

	/// <summary>
	/// 重置副本
	/// </summary>
	public const short CG_Reset_WaveInfo = 13613;
	
	/// <summary>
	/// 重置副本
	/// </summary>
	public const short GC_Reset_WaveInfo = 13614;
	
	/// <summary>
	/// Request at 13615 with no reply code. The next number, 13616, is the elite reward request.
	/// </summary>
	public const short CG_Buy_EliteWaveTimes = 13615;

	/// <summary>
	/// 购买高难精英副本次数
	/// </summary>
	public const short CG_Buy_HardWaveTimes = 13622;



	/// <summary>
	/// A server-sent message at 13623.
	/// </summary>
	public const short GC_UpdateFirstKill_Info = 13623;



	/// <summary>
	/// War report request 13800, reply 13801. The player growth region below uses codes from 13803
	/// on.
	/// </summary>
	public const short CG_War_Report = 13800;
	public const short GC_War_Report = 13801;

	/// <summary>
	/// Request at 13625 with no reply code. The next number, 13626, is an update push.
	/// </summary>
	public const short CG_Pvp_CheckInfo = 13625;

	/// <summary>
	/// A server-sent update at 13626.
	/// </summary>
	public const short GC_Update_WavePvp = 13626;

	/// <summary>
	/// A server-sent message at 13624, listed after 13626.
	/// </summary>
	public const short GC_UpdateMaxWaveCount_Info = 13624;
    #endregion

    #region  每日pvp

    /// <summary>
    /// Daily PvP uses 13700 to 13709. Most requests are even and replies odd.
    /// </summary>
    public const short CG_WarDaily_ChallengeTimes = 13700; //打开挑战次数
    public const short GC_WarDaily_ChallengeTimes = 13701;

    /// <summary>
    /// Request 13702, reply 13703.
    /// </summary>
    public const short CG_WarDaily_Challenge = 13702;  //挑战剩余次数
    public const short GC_WarDaily_Challenge = 13703;

    /// <summary>
    /// End request at 13704 and buy request at 13705 have no reply codes, which shifts the pairs
    /// after them.
    /// </summary>
    public const short CG_WarDaily_End = 13704; //战斗结束
    public const short CG_WarDaily_Buy = 13705; //购买挑战次数

    /// <summary>
    /// Request 13706, reply 13707.
    /// </summary>
    public const short CG_WarDaily_Hero_In = 13706;//挑战

    public const short GC_WarDaily_Hero_In = 13707;//挑战

    /// <summary>
    /// Request 13708, reply 13709.
    /// </summary>
    public const short CG_WarDaily_Show_Hero = 13708;  //显示上阵

    public const short GC_WarDaily_Show_Hero = 13709;//显示上阵
    #endregion
    /// <summary>
    /// A daily PvP update drawn from the war range, 13627, not from 13700 to 13709.
    /// </summary>
    public const short GC_Update_WarDailyPvp = 13627;


    #region 历史最高
    //进入最高历史
    public const short CG_WarHighest_Enter = 13628;
    /// <summary>
    /// Reply to CG_WarHighest_Enter (13628).
    /// </summary>
    public const short GC_WarHighest_Enter = 13629;

    //金币
    public const short GC_WarHighest_Update = 13630;

    //最高波次
    public const short CG_WarHighest_Wave = 13631;
    /// <summary>
    /// Reply to CG_WarHighest_Wave (13631).
    /// </summary>
    public const short GC_WarHighest_Wave = 13632;
    //历史最高波次
    public const short GC_WarHighest_Wave_Update = 13633;

    /// <summary>
    /// Reply at 13639 to CG_WarHighest_Hero_In (13638), which is declared further down.
    /// </summary>
    public const short GC_WarHighest_Hero_In = 13639;
    //战斗
    public const short CG_WarHighest_Start = 13634;
    /// <summary>
    /// Reply to CG_WarHighest_Start (13634).
    /// </summary>
    public const short GC_WarHighest_Start = 13635;
    //排行榜
    public const short CG_WarHighest_Rank = 13636;
    /// <summary>
    /// Reply to CG_WarHighest_Rank (13636).
    /// </summary>
    public const short GC_WarHighest_Rank = 13637;
    /// <summary>
    /// Request at 13638. Its reply, GC_WarHighest_Hero_In, is 13639.
    /// </summary>
    public const short CG_WarHighest_Hero_In = 13638;
    #endregion

	#region VIP每日礼包
	/// <summary>
	/// 打开VIP礼包周
	/// </summary>
	public const short CG_Show_VipDailyGift = 13640;
	/// <summary>
	/// 打开VIP礼包天
	/// </summary>
	public const short GC_Show_VipDailyGift = 13641;
	/// <summary>
	/// 领取VIP每日礼包
	/// </summary>
	public const short CG_Draw_VipDailyGift = 13642;
	/// <summary>
	/// 领取VIP每日礼包
	/// </summary>
	public const short GC_Draw_VipDailyGift = 13643;
	#endregion

	#region 充值榜
	
	/// <summary>
	/// 领取战力奖励
	/// </summary>
	public const short CG_Red_Point = 12901;
	/// <summary>
	/// 领取战力奖励
	/// </summary>
	public const short GC_Red_Point = 12900;

	#endregion

	#region 空中楼阁
	/// <summary>
	/// 空中楼阁 11500- 11505
	/// 打开空中楼阁
	/// </summary>
	public const short CG_Show_LevelUpFund = 11500;
	/// <summary>
	/// 打开空中楼阁
	/// </summary>
	public const short GC_Show_LevelUpFund = 11501;
	/// <summary>
	/// 解锁空中楼阁
	/// </summary>
	public const short CG_Active_LevelUpFund = 11502;
	/// <summary>
	/// 解锁空中楼阁
	/// </summary>
	public const short GC_Active_LevelUpFund = 11503;
	/// <summary>
	/// 领取空中楼阁奖励
	/// </summary>
	public const short CG_Award_LevelUpFund = 11504;
	/// <summary>
	/// 领取空中楼阁奖励
	/// </summary>
	public const short GC_Award_LevelUpFund = 11505;

	#endregion

	#region 抽奖
	/// <summary>
	/// 抽奖 - 11700 - 11709
	/// 打开抽奖
	/// </summary>
	public const short CG_Show_Lottery = 11700;
	/// <summary>
	/// 打开抽奖
	/// </summary>
	public const short GC_Show_Lottery = 11701;
	/// <summary>
	/// 抽奖
	/// </summary>
	public const short CG_Lottery = 11702;
	/// <summary>
	/// 抽奖
	/// </summary>
	public const short GC_Lottery = 11703;

	/// <summary>
	/// 刷新奖池（道具）
	/// </summary>
	public const short CG_Ref_Prop = 11704;
	/// <summary>
	/// 刷新奖池（道具）
	/// </summary>
	public const short GC_Ref_Prop = 11705;

	/// <summary>
	/// 寻宝的时候客户端显示福星ID
	/// </summary>
	public const short GC_Get_Luck_Prop_Id = 11706;

	/// <summary>
	/// 请求幸运广播
	/// </summary>
	public const short CG_Get_Lottery_BroadCast = 11708;

	/// <summary>
	/// 请求幸运广播
	/// </summary>
	public const short GC_Get_Lottery_BroadCast = 11709;

	#endregion

	#region 商城
	/// <summary>
	/// 打开商城 - 11800 - 11809
	/// </summary>
	public const short GC_Show_Mall_List = 11800;
	/// <summary>
	/// 购买 - 11801 - 11810
	/// </summary>
	public const short CG_Buy_Mall = 11801;
	/// <summary>
	/// Reply to CG_Buy_Mall (11801).
	/// </summary>
	public const short GC_Buy_Mall = 11802;
	#endregion

	#region 财神
	/// <summary>
	/// 财神 - 11900 - 11913
	/// 财神开始投注
	/// </summary>
	public const short CG_Mammon_Betting = 11900;
	/// <summary>
	/// 财神返回结果
	/// </summary>
	public const short GC_Mammon_Betting = 11901;
	/// <summary>
	/// 财神广播
	/// </summary>
	public const short CG_Mammon_Broad = 11902;
	/// <summary>
	/// 财神广播
	/// </summary>
	public const short GC_Mammon_Broad = 11903;
	
	/// <summary>
	/// 获取自己的玩家信息
	/// </summary>
	public const short GC_Get_MammonInfo = 11904;
	#endregion

	#region 月卡
	/// <summary>
	/// 月卡
	/// 显示月卡信息
	/// </summary>
	public const short GC_Show_MonthCard_Info = 12000;
	/// <summary>
	/// 购买月卡 - 刷新
	/// </summary>
	public const short CG_Get_MonthCard = 12001;
	/// <summary>
	/// 刷新月卡
	/// </summary>
	public const short GC_Update_MonthCard_Info = 12002;

	#endregion

	#region 神秘商店
	/// <summary>
	/// 打开神秘商店
	/// </summary>
	public const short CG_Show_MysteryShop = 12100;
	/// <summary>
	/// 神秘商店打开结果
	/// </summary>
	public const short GC_Show_MysteryShop = 12102;
	/// <summary>
	/// 刷新神秘商店
	/// </summary>
	public const short CG_Refresh_MysteryShop = 12101;
	/// <summary>
	/// 展示神秘商店物品列表
	/// </summary>
	public const short GC_MysteryShop_List = 12103;
	/// <summary>
	/// 购买神秘商店物品
	/// </summary>
	public const short CG_Buy_MysteryShop = 12104;
	/// <summary>
	/// 结果
	/// </summary>
	public const short GC_Buy_MysteryShop = 12105;

	#endregion
	#region 引导
	/// <summary>
	/// 同步新手引导
	/// </summary>
	public const short CG_Sync_Newguide = 12200;
	/// <summary>
	/// 下发引导ID
	/// </summary>
	public const short GC_Load_Newguide = 12201;
	/// <summary>
	/// 下发功能开放
	/// </summary>
	public const short GC_Load_OpenFunction = 12202;

	/// <summary>
	/// 推送功能开放
	/// </summary>
	public const short GC_Update_OpenFunction = 12203;

	/// <summary>
	/// 查询某个功能是否开放
	/// </summary>
	public const short GC_Check_OpenFunction = 12204;
    #endregion

    #region 仙玉自动刷新
    /// <summary>
    /// A server-sent message at 12300 with no request code. Its update is 12301.
    /// </summary>
    public const short GC_Offon = 12300;

    /// <summary>
    /// 查询某个功能是否开放
    /// </summary>
    public const short GC_Update_Offon = 12301;
	#endregion

	#region 饰品 -
	/// <summary>
	/// 获取饰品碎片列表
	/// </summary>
	public const short CG_Get_OrnamentsChipList = 12400;
	/// <summary>
	/// 更新饰品碎片列表
	/// </summary>
	public const short GC_UpDate_OrnamentsChipInfo_List = 12401;
	/// <summary>
	/// 返回饰品碎片列表
	/// </summary>
	public const short GC_Get_OrnamentsChipInfo_List = 12402;
	/// <summary>
	/// 获取饰品列表
	/// </summary>
	public const short CG_Get_OrnamentsList = 12403;
	/// <summary>
	/// 更新饰品饰品列表
	/// </summary>
	public const short GC_UpDate_OrnamentsInfo_List = 12404;
	/// <summary>
	/// 返回饰品列表
	/// </summary>
	public const short GC_Get_OrnamentsInfo_List = 12405;
	/// <summary>
	/// 装备饰品
	/// </summary>
	public const short CG_Dress_Ornaments = 12406;
	/// <summary>
	/// 装备饰品
	/// </summary>
	public const short GC_Dress_Ornaments = 12407;
	/// <summary>
	/// 卸下饰品
	/// </summary>
	public const short CG_Unsnatch_Ornaments = 12408;
	/// <summary>
	/// 卸下饰品
	/// </summary>
	public const short GC_Unsnatch_Ornaments = 12409;
	/// <summary>
	/// 强化饰品
	/// </summary>
	public const short CG_Streng_Ornaments = 12410;
	/// <summary>
	/// 强化饰品
	/// </summary>
	public const short GC_Streng_Ornaments = 12411;
	/// <summary>
	/// 精炼饰品
	/// </summary>
	public const short CG_Refine_Ornaments = 12412;
	/// <summary>
	/// 精炼饰品
	/// </summary>
	public const short GC_Refine_Ornaments = 12413;
	/// <summary>
	/// 合成饰品
	/// </summary>
	public const short CG_Streng_Compose = 12414;
	/// <summary>
	/// 神兵列表
	/// </summary>
	public const short GC_Compose_Ornaments = 12415;
	/// <summary>
	/// 夺宝列表
	/// </summary>
	public const short CG_Grab_RoleList = 12416;
	/// <summary>
	/// 夺宝列表
	/// </summary>
	public const short GC_Grab_RoleInfoList = 12417;
	/// <summary>
	/// 夺宝
	/// </summary>
	public const short CG_Grab_OrnamentsChip = 12418;
	/// <summary>
	/// 夺宝结果
	/// </summary>
	public const short GC_Grab_Result = 12419;
	#endregion

	#region 体力
	/// <summary>
	/// 打开体力面板
	/// </summary>
	public const short CG_Show_Physical = 12500;
	/// <summary>
	/// 打开体力面板
	/// </summary>
	public const short GC_Show_Physical = 12501;
	/// <summary>
	/// 刷新体力面板
	/// </summary>
	public const short GC_Update_Physical = 12502;
	/// <summary>
	/// 领取累计登陆体力
	/// </summary>
	public const short CG_Free_Add_Physical = 12503;
	/// <summary>
	/// 领取累计登陆体力
	/// </summary>
	public const short GC_Free_Add_Physical = 12504;
	#endregion

	#region 百战千场
	/// <summary>
	/// pvp请求
	/// </summary>
	public const short CG_PVP_Battle = 12600;
	/// <summary>
	/// pvp请求
	/// </summary>
	public const short GC_PVP_Battle = 12601;

	/// <summary>
	/// Request at 12602 with no reply code.
	/// </summary>
	public const short CG_PVP_Battle_Report = 12602;
	#endregion

	#region Rank Protocol
	/// <summary>
	///折线样式 
	///
	///获取竞技场战报
	/// </summary>
	public const short CG_Show_Rank = 12700;
	/// <summary>
	/// 返回折线排行客户端提示
	/// </summary>
	public const short GC_Show_Rank = 12701;
	/// <summary>
	/// 非折线排行
	/// </summary>
	public const short CG_Self_Rank = 12702;
	/// <summary>
	/// 返回折线排行客户端提示
	/// </summary>
	public const short GC_Self_Rank = 12703;
	/// <summary>
	/// 获取英雄详细信息
	/// </summary>
	public const short GC_HeroShow_Rank = 12704;
	/// <summary>
	/// 获取神兵饰品详细信息
	/// </summary>
	public const short GC_EquipOrnamentsShow_Rank = 12705;
	#endregion

	#region 英雄召唤
	/// <summary>
	///英雄召唤
	///
	/// </summary>
	public const short CG_Show_Recruit = 12800;
	/// <summary>
	/// 召唤界面显示
	/// </summary>
	public const short GC_Show_Recruit = 12801;
	/// <summary>
	/// 特殊英雄召唤
	/// </summary>
	public const short GC_Hero_Recruit_Specially = 12802;
	/// <summary>
	/// 英雄召唤
	/// </summary>
	public const short CG_Hero_Recruit = 12803;
	/// <summary>
	/// 英雄召唤
	/// </summary>
	public const short GC_Hero_Recruit = 12804;
	#endregion

	#region 签到
	/// <summary>
	/// 请求签到
	/// </summary>
	public const short CG_Show_SignIn = 13100;
	/// <summary>
	/// 签到
	/// </summary>
	public const short CG_SignIn = 13102;
	/// <summary>
	/// 请求回复
	/// </summary>
	public const short GC_Show_SignIn = 13101;
	/// <summary>
	/// 签到回复
	/// </summary>
	public const short GC_SignIn = 13103;

	#endregion

	#region 熔炉分解
	/// <summary>
	///熔炉分解
	/// </summary>
	public const short CG_Smelter_Decompose = 13200;
	/// <summary>
	/// 装备分解
	/// </summary>
	public const short GC_Smelter_Decompose = 13201;
	/// <summary>
	///英雄分解
	/// </summary>
	public const short CG_Smelter_Recover = 13202;
	/// <summary>
	/// 英雄分解
	/// </summary>
	public const short GC_Smelter_Recover = 13203;
	/// <summary>
	///查看装备分解
	/// </summary>
	public const short CG_Smelter_Show_Decompose = 13204;
	/// <summary>
	/// 查看装备分解
	/// </summary>
	public const short GC_Smelter_Show_Decompose = 13205;
	/// <summary>
	///查看英雄分解
	/// </summary>
	public const short CG_Smelter_Show_Recover = 13206;
	/// <summary>
	/// 查看英雄分解
	/// </summary>
	public const short GC_Smelter_Show_Recover = 13207;
	#endregion

	#region 特价商店
	/// <summary>
	/// 打开特价商店
	/// </summary>
	public const short CG_Show_SpecialPriceShop = 13300;
	/// <summary>
	/// 实时刷新特价商店
	/// </summary>
	public const short CG_Refresh_SpecialPriceShop = 13301;
	/// <summary>
	/// 购买特价商店商品
	/// </summary>
	public const short CG_Buy_SpecialPriceShop = 13303;
	/// <summary>
	/// 获得特价商店内容返回
	/// </summary>
	public const short GC_Show_SpecialPriceShop = 13302;
	/// <summary>
	/// 购买特价商店商品返回
	/// </summary>
	public const short GC_Buy_SpecialPriceShop = 13304;
	#endregion

	#region 系统：13400- 13416
	/// <summary>
	/// 安全验证
	/// </summary>
	public const short CG_Sys_GetTime = 13401;
	/// <summary>
	/// 返回奖励
	/// </summary>
	public const short GC_Sys_Reward = 13400;
	/// <summary>
	/// 系统下发时间
	/// </summary>
	public const short GC_System_Time = 13402;
	/// <summary>
	/// 通知客户端异常
	/// </summary>
	public const short GC_User_Unusual = 13403;
	/// <summary>
	/// 后台	
	/// </summary>
	public const short CG_Sys_Backstage = 13404;
	/// <summary>
	/// Reply to CG_Sys_Backstage (13404).
	/// </summary>
	public const short GC_Sys_Backstage = 13405;
	/// <summary>
	/// 下线
	/// </summary>
	public const short CG_Sys_Exit = 13406;
	/// <summary>
	/// Reply to CG_Sys_Exit (13406).
	/// </summary>
	public const short GC_Sys_Exit = 13407;
	/// <summary>
	/// 七天乐--领取装备
	/// </summary>
	public const short CG_Get_Equipment_Ornaments = 13408;
	/// <summary>
	/// Reply to CG_Get_Equipment_Ornaments (13408).
	/// </summary>
	public const short GC_Get_Equipment_Ornaments = 13409;
	/// <summary>
	/// The reply, 13410, comes before this request, 13411. No code in this class uses 13412 or
	/// 13413.
	/// </summary>
	public const short CG_Key = 13411;
	/// <summary>
	/// This reply's code is one below the request's.
	/// </summary>
	public const short GC_Key = 13410;
	/// <summary>
	/// Request 13414, reply 13415.
	/// </summary>
	public const short CG_Send_WorldOut = 13414;
	public const short GC_Send_WorldOut = 13415;
	/// <summary>
	/// A server-sent content message at 13416, the top of the system range.
	/// </summary>
	public const short GC_WorldOut_Content = 13416;

	#endregion

	#region 任务: -13510
	/// <summary>
	/// 新手任务
	/// </summary>
	public const short CG_Task_OpenTaskPanel = 13501;
	/// <summary>
	/// 提交任务
	/// </summary>
	public const short CG_Task_CommitTask = 13502;
	/// <summary>
	/// 新手任务列表;13500
	/// </summary>
	public const short GC_Task_AllTaskList = 13500;
	/// <summary>
	/// 奖励列表;13503
	/// </summary>
	public const short GC_Task_RewardList = 13503;
	/// <summary>
	/// 每日任务列表;13504
	/// </summary>
	public const short GC_DailyTask_List = 13504;
	/// <summary>
	/// 每日任务累计完成;13505
	/// </summary>
	public const short GC_DailyTask_Integration = 13505;
	/// <summary>
	/// 每日任务信息;13506
	/// </summary>
	public const short GC_DailyTask_Info = 13506;
	/// <summary>
	/// 每日任务 - 提交完成
	/// </summary>
	public const short CG_TaskDaily_Reward = 13507;
	/// <summary>
	/// 每日任务 - 提交完成; 13508
	/// </summary>
	public const short GC_TaskDaily_Reward = 13508;
	/// <summary>
	/// 每日任务 - 累计完成数奖励
	/// </summary>
	public const short CG_TaskDaily_IntegrationReward = 13509;
	/// <summary>
	/// 每日任务 - 累计完成数奖励 ; 13510
	/// </summary>
	public const short GC_TaskDaily_IntegrationReward = 13510;
	#endregion

	#region 玩家
	/// <summary>
	/// 进入游戏 - 同步数据
	/// </summary>
	public const short GC_Enter_Game = 13008;
	/// <summary>
	///刷新玩家昵称 
	///@see playerName.ChangeName9
	/// </summary>
	public const short CG_ReFreshname = 13009;
	/// <summary>
	/// 刷新玩家昵称
	/// @see playerName.ChangeNameFinish10
	/// </summary>
	public const short GC_ReFreshname = 13010;
	/// <summary>
	/// 玩家改名
	///
	/// @see playerName.ChangeName9
	/// </summary>
	public const short CG_Rename = 13011;
	/// <summary>
	/// 玩家改名
	/// 
	/// @see playerName.ChangeNameFinish10
	/// </summary>
	public const short GC_Rename = 13012;
	/// <summary>
	/// 玩家绑定手机
	/// @see role.SendRoleBind 11
	/// </summary>
	public const short CG_Role_Bind = 13013;
	/// <summary>
	/// 玩家绑定手机
	/// @see role.RoleBindFinish 12
	/// </summary>
	public const short GC_Role_Bind = 13014;
	/// <summary>
	/// 玩家征战伙伴
	/// @see role.RoleBindFinish 13
	/// </summary>
	public const short GC_Role_PveHero = 13015;
	/// <summary>
	/// 玩家比武伙伴
	/// @see role.RoleBindFinish 14
	/// </summary>
	public const short GC_Role_PvpHero = 13016;
	/// <summary>
	/// Head icon request 13017, reply 13018.
	/// </summary>
	public const short CG_Change_HeadIcon = 13017;
	public const short GC_Change_HeadIcon = 13018;
	/// <summary>
	/// 第一次注册游戏
	/// </summary>
	public const short GC_FirstLogin = 13019;

	/// <summary>
	/// A server-sent message at 13020 with no request code.
	/// </summary>
	public const short GC_Get_AdvFigure = 13020;

	#endregion

	#region 玩家成长相关

	/// <summary>
	/// Request 13817, reply 13818, after the share codes that end at 13816.
	/// </summary>
	public const short CG_Get_ActionCount = 13817;
	public const short GC_Get_ActionCount = 13818;
	/// <summary>
	/// Request 13819, reply 13820, the highest code in this region.
	/// </summary>
	public const short CG_Get_Invitation = 13819;
	public const short GC_Get_Invitation = 13820;
	/// <summary>
	/// 领取邀请奖励
	/// </summary>
	public const short CG_Get_InvitationReward = 13804;
	/// <summary>
	/// 领取邀请奖励的结果
	/// </summary>
	public const short GC_Get_InvitationReward = 13805;
	/// <summary>
	/// 领取行动奖励
	/// </summary>
	public const short CG_Get_ActionReward = 13806;
	/// <summary>
	/// 领取行动奖励的结果
	/// </summary>
	public const short GC_Get_ActionReward = 13807;
	/// <summary>
	/// 邀请
	/// </summary>
	public const short CG_Invitation = 13808;
	/// <summary>
	/// 分享界面请求
	/// </summary>
	public const short CG_Share = 13813;
	/// <summary>
	/// 分享界面请求的结果
	/// </summary>
	public const short GC_Share = 13814;
	/// <summary>
	/// 邀请的结果
	/// </summary>
	public const short GC_Invitation = 13809;
	/// <summary>
	/// 邀请的结果
	/// </summary>
	public const short GC_Get_Share = 13810;
	/// <summary>
	/// 返回分享界面
	/// </summary>
	public const short GC_Get_ShareList = 13811;
	/// <summary>
	/// 分享界面更新
	/// </summary>
	public const short GC_Update_Share = 13812;
	/// <summary>
	/// 领取分享奖励
	/// </summary>
	public const short CG_Give_ShareReward = 13815;
	/// <summary>
	/// 领取分享奖励结果
	/// </summary>
	public const short GC_Give_ShareReward = 13816;
	/// <summary>
	/// 返回邀请奖励列表
	/// </summary>
	public const short GC_Get_InvitationRewardList = 13803;



	#endregion
	#region 好友模块 12900-13000
    /// <summary>
    /// The region header says 12900 to 13000, but these codes run from 13000 to 13007. 12900 and
    /// 12901 belong to GC_Red_Point and CG_Red_Point.
    /// </summary>
    public const short CG_Aync_Request = 13000;
    public const short GC_Aync_Request = 13001;
    /// <summary>
    /// Request 13002, reply 13003.
    /// </summary>
    public const short CG_Loading_Role = 13002;
    public const short GC_Loading_Role = 13003;
    /// <summary>
    /// These three are server-sent updates at 13004 to 13006 with no requests.
    /// </summary>
    public const short GC_Update_Role = 13004;
    public const short GC_Update_RoleRes = 13005;
    public const short GC_Update_RoleWar = 13006;
    /// <summary>
    /// Request at 13007 with no reply code. 13008 is GC_Enter_Game in the player region.
    /// </summary>
    public const short CG_CompleteNewWave = 13007;
    #endregion
}
