/*
 * Keeps the logged-in player's role data in static state and turns server updates into client
 * reactions. SetRoleInfo loads the full snapshot. The Updata* methods replace one part (base info,
 * resources or battle progress) after comparing it with the old part, which raises chapter,
 * level-up, club-removal and currency effects, and then notify DynamicDataCenter with PLAYERINFO.
 * UpdateNoWarTime, UpdateLouder and UpdateStrengthEnergy advance countdowns from stored timestamps
 * each time they are called. The function-open list decides which features are available, and
 * RemoveAllDatas resets most of this state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class RoleDataCenter
{
    public static bool isNewNormalWaveOpened = false;
    public static bool isNewSpecialWaveOpened = false;
    public static bool isNewNightmareWaveOpened = false;
    public static bool isNewSpecialWaveOpenedNoticePlay = false;
    public static bool isSpecialWaveFunctionOpened = false;
    public static List<Broadcast> systemBroadcastList = new List<Broadcast>();
    /// <summary>
    /// Index of the next broadcast UpdateLouder plays from systemBroadcastList; it returns to 0
    /// when the list is used up.
    /// </summary>
    public static int curPlaySystemBroadcastIndex = 0;

    public static GC_Loading_Role_Msg roleInfoData = new GC_Loading_Role_Msg();

    public static float requestLouderTime = 0f; // 0表示可以马上请求触发请求消息，其他大于0的表示倒计时时间
    public static float playOneLouderTime = 0f; //下次播放一条消息时间

    public static PhysicalInfo strengthEnergyInfo = null;
	public static float lastUpdateNoWarTime;
	private static List<int> functionOpenStatus = new List<int>();
	public static bool isShowLevelUpPanel = false;

	public static List<RoleHeroBean> pvpRoleHeroList = new List<RoleHeroBean>();
	public static List<RoleHeroBean> pveRoleHeroList = new List<RoleHeroBean>();

	public static int lastPhysical, lastEnergy;              //用于保存第几次物力协议的体力、活力值

	/// <summary>
	/// Seconds per recovered point. Both are read from the constant table on the first
	/// UpdateRoleStrengthEnergyInfo call, while STRENTH_RECOVER_SPEED is still 0.
	/// </summary>
	public static int STRENTH_RECOVER_SPEED = 0;
	public static int ENERGY_RECOVER_SPEED = 0;

	public static long strengthEnergyReceiveTime = 0;   //接收物力数据的时间

    public static void OnBindAccountOK()
    {
        // Binding turns the guest login into a bound account, so the guest flag is cleared.
        LoginManager.isYKLogin = false;
        UIPopTipsManager.PopText(StormLocalization.GetGULK("Login_bindAccountSuccess"), true, "ffffff");
    }

	public static void SetRoleInfo(GC_Loading_Role_Msg info)
	{
		roleInfoData = info;

		// Resets the base time, so UpdateNoWarTime measures elapsed time from this snapshot.
		lastUpdateNoWarTime = Time.realtimeSinceStartup;

		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
		RedPointManager.GetInstance().BattleFiledEliteCanFight();
		// Club personal data is announced only when the role is in a club (clubId > 0) and the
		// personal info came with the message.
		if (info.roleInfoBean.clubId > 0 && info.roleInfoBean.myInfo != null)
		{
			DynamicDataCenter.ReceiveData(EmDataType.CLUB_PERSONAL_INFO);
		}

		//TD统计
		TalkingDataScript.TalkingGame.GameCharactarLvevl(roleInfoData.roleInfoBean.lv);
		TalkingDataScript.TalkingGame.GameReward(roleInfoData.roleResBean.diamond, string.Empty);

		RedPointManager.GetInstance().DailyTaskCanDo();

		if (PlatformManager.GetInstance().GetCurrentPlatformController() != null)
		{
			PlatformManager.GetInstance().GetCurrentPlatformController().pxSaveRoleInfo();
		}

		ArenaDataCenter.UpdateMyArenaInfo(true);
	}

	public static void setGameInfo(int type)
	{
		BasePlatform platform = PlatformManager.GetInstance().GetCurrentPlatformController();
		// Type 24 pushes server and role details to its SDK. Server ID falls back to "0" and the
		// name to empty when LoginManager.GetEffectServerInfo() returns null.
		if (platform != null && Main.platformType == 24)
		{
			string serverID = "0", serverName = string.Empty;
			if (LoginManager.GetEffectServerInfo() != null)
			{
				serverID = LoginManager.GetEffectServerInfo().serverID.ToString();
				serverName = LoginManager.GetEffectServerInfo().serverName;
			}

			ZhangQuGameSdk.setGameInfo(type,
										serverName,
										serverID,
										roleInfoData.roleInfoBean.name,
										roleInfoData.roleInfoBean.roleKey.ToString() + string.Empty,
										roleInfoData.roleInfoBean.lv.ToString(),
										roleInfoData.roleInfoBean.vipLv.ToString());
		}
		else if (Main.platformType == 31)
		{
			// Type 31 passes only whether type equals 1.
			QuickSDKGameSdk.UploadUserInfo(type == 1);
		}
	}

	public static void UpdateRoleName(string name)
	{
		roleInfoData.roleInfoBean.name = name;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
		//TD
		TalkingDataScript.TalkingGame.GameChangeName(roleInfoData.roleInfoBean.name);
		TalkingDataScript.TalkingGame.GameReward(roleInfoData.roleResBean.diamond, string.Empty);
	}
	public static void UpdataRoleBaseMsg(GC_Update_Role_Msg info)
	{
		bool isLvChange = false;
		// The level and club checks must run before roleInfoBean is replaced below, because they
		// read the old values.
		if (roleInfoData != null && roleInfoData.roleInfoBean.lv != info.roleInfoBean.lv)
		{
			isLvChange = true;
			if (Main.platformType == 31)
			{
				setGameInfo(3);
			}
			// The level-up flag is set only when BeginnersGuideLogic.HasPlayed() is false. The
			// panel opens at once only in the city, and only when no sweep result panel is open.
			if (!BeginnersGuideLogic.HasPlayed())
			{
				isShowLevelUpPanel = true;
				if (Main.IsInCity() && !FbSaoDangResultpanel.isOpened)
				{
					UIPanelManagerLocal.instance.OpenPanel("City/LevelUpNotepanel", new object[] { });
				}
			}
		}
		// Club removal shows as a nonzero old clubId becoming 0; the return notice appears only
		// while the player is in the club state.
		if (roleInfoData.roleInfoBean.clubId != 0 && info.roleInfoBean.clubId == 0)//被移除军团
		{
			if (Main.curState == GameState.GS_CLUB)
			{
				//要被移除军团必须提示并返回
				MUtils.ShowNotice(StormLocalization.Get("Club_You_Exited_Club"), Main.GetInstance().gameObject, "ReturnToCityScene", string.Empty, string.Empty, string.Empty);
			}
		}
		roleInfoData.roleInfoBean = info.roleInfoBean;
		if (isLvChange && Main.platformType == 31)
		{
			setGameInfo(3);
		}
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);

		TalkingDataScript.TalkingGame.GameCharactarLvevl(roleInfoData.roleInfoBean.lv);
		RedPointManager.GetInstance().DailyTaskCanDo();
	}

	public static void UpdataRoleResourceMsg(GC_Update_RoleRes_Msg info)
	{
		// The diamond effect plays only when diamonds increase, and only in the city or club
		// state.
		if (roleInfoData != null && roleInfoData.roleResBean.diamond < info.roleResBean.diamond)
		{
			//资源添加特效
			if (Main.curState == GameState.GS_CITY || Main.curState == GameState.GS_CLUB)
			{
				UIMoneyPanel.PlayYuanBaoEffect();
			}
		}
		// The hero info panel receives the old and new exp pool values before the bean is
		// overwritten.
		if (roleInfoData.roleResBean.expPool != info.roleResBean.expPool)
		{
			OnExpPoolChanged(roleInfoData.roleResBean.expPool, info.roleResBean.expPool);
		}
		roleInfoData.roleResBean = info.roleResBean;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
	}
	public static void UpdataRoleBattleMsg(GC_Update_RoleWar_Msg info)
	{
        // Chapters are maxWave / 100: going from 305 to 399 stays in chapter 3, while going from
        // 305 to 401 moves to chapter 4 and opens a new chapter.
        if (roleInfoData.roleWarBean.maxWave / 100 != info.roleWarBean.maxWave / 100)
        {
            isNewNormalWaveOpened = true; //新章节开启
            PlayerPrefs.SetInt("IsNewNormalWavePlayed", 0);
			DialogueLogic.SetOpenNewWaveDlg(info.roleWarBean.maxWave);
        }
        // Any change of the elite wave marks a new elite wave and queues its notice.
        if (roleInfoData.roleWarBean.maxWaveEssence != info.roleWarBean.maxWaveEssence)
        {
            isNewSpecialWaveOpened = true; //新精英开启
            isNewSpecialWaveOpenedNoticePlay = true;
        }

		roleInfoData.roleWarBean = info.roleWarBean;
		lastUpdateNoWarTime = Time.realtimeSinceStartup;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
		RedPointManager.GetInstance().BattleFiledEliteCanFight();
	}

	public static void UpdateNoWarTime()
	{
		float timeNow = Time.realtimeSinceStartup;
		if(RoleDataCenter.roleInfoData != null && RoleDataCenter.roleInfoData.roleInfoBean != null)
		{
			if(RoleDataCenter.roleInfoData.roleInfoBean.nowarTime > 0)
			{
				// Subtracts the real time elapsed since the last call, in milliseconds; for
				// example, 1.5 s elapsed removes 1500 from nowarTime.
				RoleDataCenter.roleInfoData.roleInfoBean.nowarTime -= (long)((timeNow-RoleDataCenter.lastUpdateNoWarTime)*1000f);
				// Landing exactly on 0 is pushed to -1, so the next block treats it like an
				// overrun: it clamps to 0 and notifies PLAYERINFO once. After that nowarTime stays
				// 0 and stops ticking.
				if(RoleDataCenter.roleInfoData.roleInfoBean.nowarTime == 0)
				{
					RoleDataCenter.roleInfoData.roleInfoBean.nowarTime = -1;
				}
			}

			if(RoleDataCenter.roleInfoData.roleInfoBean.nowarTime < 0)
			{
				RoleDataCenter.roleInfoData.roleInfoBean.nowarTime = 0;
				DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
			}

			lastUpdateNoWarTime = timeNow;
		}
	}

	public static void OnOpenedFunctionDataReceived(GC_Load_OpenFunction_Msg msg)
	{
		// The full list replaces the previous state; OnNewFunctionOpened later appends single
		// openings.
		functionOpenStatus.Clear();
		foreach(OpenFunctionBean bean in msg.openFunctionList)
		{
			functionOpenStatus.Add(bean.openFunctionId);
		}

		if(MainCityUIPanel.instance != null)
		{
			MainCityUIPanel.instance.OnOpenedFunctionDataReceived();
		}

		DynamicDataCenter.ReceiveData(EmDataType.NEW_FUNCTION_OPEN);
	}

	public static void OnNewFunctionOpened(GC_Update_OpenFunction_Msg msg)
	{
        foreach (var v in msg.openFunctionList)
        {
            // Appended without a duplicate check; IsFunctionOpened only asks Contains, so repeated
            // IDs do not change its answers.
            functionOpenStatus.Add(v.openFunctionId);
            if (!BeginnersGuideLogic.HasPlayed())
            {
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.NewFunctionOpened, v.openFunctionId);
            }
        }
        // Requests the data each newly opened feature needs, before the red-point check below.
        GetNewFunctionMsg(msg);
        foreach (OpenFunctionBean bean in msg.openFunctionList)
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(bean.openFunctionId);
            if (vo != null)
            {
                // Only the first opened function with isPrompt 1 lights the red point. The elite
                // flag is set only if that first function is JingYingFuBen, because the loop
                // breaks right after.
                if (vo.isPrompt == 1)
                {
                    RedPointManager.GetInstance().NewFunctionOpen(true);
                    if (vo.ID == (int)EmFunctionID.JingYingFuBen)
                    {
                        isSpecialWaveFunctionOpened = true;
                    }
                    break;
                }
            }
        }
		DynamicDataCenter.ReceiveData(EmDataType.NEW_FUNCTION_OPEN);
	}

	private static void OnExpPoolChanged(int oldValue, int newValue)
    {
		if(UIHeroInfoPanel.instance != null)
		{
			UIHeroInfoPanel.instance.OnRoleExpPoolChanged(oldValue, newValue);
		}
	}
	private static void GetNewFunctionMsg(GC_Update_OpenFunction_Msg info)
	{
		foreach(OpenFunctionBean bean in info.openFunctionList)
		{
			// Each listed function ID triggers the server request for that feature's data; IDs not
			// listed do nothing.
			switch(bean.openFunctionId)
			{
				case 5:
					SignInCGMessage.CG_Show_SignIn(true);
					break;
				case 3:
					RecruitCGMessage.CG_Show_Recruit(true);
                    break;
				case 27:
					MysteryShopCGMessage.CG_Show_MysteryShop(true);
					break;
				case 25:
					LevelupfundCGMessage.CG_Show_LevelUpFund(true);
                    break;
				case 12:
					ArenaCGMessage.CG_Show_Arena(0, true);
					break;
				case 19:
					MailDataCenter.CheckMailList(true);
					break;
				case 29:
					ClimbCGMessage.CG_Get_ClimbInfo(true);
					break;
                case 30:
					BossCGMessage.CG_Get_BossList(true);
					break;
				case (int)EmFunctionID.DailyInstance:
					WarDailyCGMessage.CG_WarDaily_ChallengeTimes(DailyInstanceDataCenter.GetCurrentInstanceType(), true);
					break;
				case 28:
					SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1, true);
					break;
                case 23:
                    LotteryCGMessage.CG_Show_Lottery(true);
                    break;
				default:
					break;
			}
		}
	}
	
	public static VipPrivilegeTemplateVO GetVipPrivilegeTemplateVo()
	{
		int vipLv = roleInfoData.roleInfoBean.vipLv;
		// Template IDs are one above VIP levels: VIP 0 reads template 1, and VIP 5 reads template
		// 6.
		VipPrivilegeTemplateVO vo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv+1, true);
		return vo;
	}

	public static bool CheckFunctionOpenStateAndShowInfo(EmFunctionID functionID)
	{
		if(!IsFunctionOpened((int)functionID))
		{
			NewFunctionTemplateVO tmplVO = NewFunctionTemplateVODataCenter.GetTemplateVO((int)functionID);
            // Shows the function's clickTips text as the reason it is locked.
            MUtils.ShowNotice(StormLocalization.Get(tmplVO.clickTips), null, null);
			return false;
		}
		return true;
	}

	public static bool IsFunctionOpened(int functionID)
	{
		// IDs of 0 or below have no gate and count as open.
		if(functionID <= 0)
		{
			return true;
		}
		if(functionID == 601)
		{
			// 入口开启条件取：29 或 92 或 12 或 93 开启的时候开启按钮
			return (functionOpenStatus.Contains(29) || functionOpenStatus.Contains(92) || functionOpenStatus.Contains(12) || functionOpenStatus.Contains(93));
		}
		return functionOpenStatus.Contains(functionID);
	}

	public static void RefreshRolePvpHero(GC_Role_PvpHero_Msg msg)
	{
		// Replaces the list reference with the message's list, then rechecks the PvP hero and
		// equipment red points.
		RoleDataCenter.pvpRoleHeroList = msg.roleHeroList;
		RedPointManager.GetInstance().PvpHaveStrongHero();
		RedPointManager.GetInstance().HeroHasStrongEquip();
	}

	public static void RefreshRolePveHero(GC_Role_PveHero_Msg msg)
	{
		RoleDataCenter.pveRoleHeroList = msg.roleHeroList;
		RedPointManager.GetInstance().HeroHasStrongEquip();
	}

	public static void RemoveAllDatas()
	{
		// Replaced with a new empty message rather than null, so roleInfoData itself is not null
		// after a reset; UpdateNoWarTime still guards roleInfoBean.
		roleInfoData = new GC_Loading_Role_Msg();
		requestLouderTime = 0f;
		systemBroadcastList.Clear();
		curPlaySystemBroadcastIndex = 0;
		lastUpdateNoWarTime = 0f;
		strengthEnergyInfo = null;
		functionOpenStatus.Clear();
		isShowLevelUpPanel = false;
		pvpRoleHeroList.Clear();
		pveRoleHeroList.Clear();
	}
    /// <summary>
    /// 检查金钱是否足够
    /// </summary>
    /// <param name="num">检查值</param>
    /// <returns></returns>
	public static bool CheckGoldEnough(int num)
	{
		// "Gold" here is diamonds: the result is true when num <= current diamonds, so an exact
		// balance passes.
		return num <= roleInfoData.roleResBean.diamond;
	}
    /// <summary>
    /// 设置请求小喇叭的时间间隔
    /// </summary>
    /// <param name="log">日志</param>
    public static void RequestLouder(string log = "",int time = 0)
    {
        if (time == 0)
        {
            // time is in milliseconds; 0 falls back to the configured hornrequesttime.
            time = StaticDataCenter.GetConstVO().hornrequesttime;
        }
        // Stores an absolute deadline in Time.time seconds; for example, Time.time 100 with 5000
        // ms gives 105.
        requestLouderTime = Time.time + (float)time / 1000;
		TDDebug.LogXiaoLaba(log + " 重置获取小喇叭时间:" + requestLouderTime, DebugLevel.Info);
    }

    public static void UpdateLouder()
    {
        // 0 means no deadline has been set, so nothing runs until RequestLouder has been called at
        // least once.
        if (requestLouderTime == 0)
        {
            return;
        }

        if (requestLouderTime < Time.time)
        {
            // One broadcast per expired deadline: type 1 goes to the player horn pool and type 2
            // to the system pool. Other types are skipped, and the index advances in every case.
            if (systemBroadcastList.Count > 0 && curPlaySystemBroadcastIndex < systemBroadcastList.Count)
            {
				if(systemBroadcastList[curPlaySystemBroadcastIndex].type == 1) 
				{
					UIPlayerHornPanel.AddTVNoticeToPool(systemBroadcastList[curPlaySystemBroadcastIndex]);
				}
				else if(systemBroadcastList[curPlaySystemBroadcastIndex].type == 2) 
				{
					UISystemHornPanel.AddTVNoticeToPool(systemBroadcastList[curPlaySystemBroadcastIndex]);
				}
                RequestLouder("播放消息:" + curPlaySystemBroadcastIndex);
                curPlaySystemBroadcastIndex++;

            }
            else
            {
                //清空数据
                systemBroadcastList.Clear();
                // When the list is used up, the next batch is requested and a new deadline is set,
                // so the loop keeps running.
                curPlaySystemBroadcastIndex = 0;
                BroadcastCGMessage.CG_Get_SystemBroadcastList(false);
                RequestLouder();
            }
        }
    }

	public static void UpdateRoleStrengthEnergyInfo(PhysicalInfo info)
	{
		// Receipt time in ticks (100 ns). The change times in PhysicalInfo are read as millisecond
		// offsets from this moment.
		strengthEnergyReceiveTime = System.DateTime.Now.Ticks;
		if (STRENTH_RECOVER_SPEED == 0)
		{
			STRENTH_RECOVER_SPEED = StaticDataCenter.GetConstVO().physicalRecoverTime * 60; //单位：秒
			ENERGY_RECOVER_SPEED = StaticDataCenter.GetConstVO().energyRecoverTime * 60; //单位：秒
		}

		if (strengthEnergyInfo != null)
		{
			// lastPhysical and lastEnergy keep the lower of the old and new values: old 50 and new
			// 48 gives 48, while old 50 and new 52 gives 50. Neither is set on the first message.
			if (info.physical < strengthEnergyInfo.physical)
			{
				lastPhysical = info.physical;
			}
			else
			{
				lastPhysical = strengthEnergyInfo.physical;
			}

			if (info.energy < strengthEnergyInfo.energy)
			{
				lastEnergy = info.energy;
			}
			else
			{
				lastEnergy = strengthEnergyInfo.energy;
			}
		}

		strengthEnergyInfo = info;

		UpdateStrengthNotify();

		DynamicDataCenter.ReceiveData(EmDataType.PLAYER_STRENGTH_ENERY);
	}

	public static void UpdateStrengthEnergy()
	{
		if (strengthEnergyInfo == null)
		{
			return;
		}

		if (strengthEnergyInfo.energyChangeTime <= 0 && strengthEnergyInfo.physicalChangeTime <= 0)
		{
			return;
		}

		// Milliseconds since receipt: ticks divided by 10000.
		long nowTime = (System.DateTime.Now.Ticks - strengthEnergyReceiveTime) / 10000;

		//刷新当前值
		if (nowTime >= strengthEnergyInfo.energyChangeTime && strengthEnergyInfo.energyChangeTime > 0)
		{
			// When a timer expires, a refresh is requested and the timer is zeroed, so the request
			// is not repeated before fresh data arrives.
			PhysicalCGMessage.CG_Show_Physical(true);

			strengthEnergyInfo.energyChangeTime = 0;
		}

		if (nowTime >= strengthEnergyInfo.physicalChangeTime && strengthEnergyInfo.physicalChangeTime > 0)
		{
			PhysicalCGMessage.CG_Show_Physical(true);
			
			strengthEnergyInfo.physicalChangeTime = 0;
		}
	}

	//获取距离下一次恢复的时间
	public static int GetStrengthRestoreOneTime()
	{
		// Needs strengthEnergyInfo to be set. Returns the seconds left; for example, a change time
		// of 90000 ms with 30000 ms elapsed gives 60.
		PhysicalInfo info = strengthEnergyInfo;
		if(info.physicalChangeTime == 0)
		{
			return 0;
		}

		long nowTime = (System.DateTime.Now.Ticks - strengthEnergyReceiveTime) / 10000;

		return (int)((info.physicalChangeTime - nowTime) / 1000);
	}

	//获取距离下一次恢复的时间
	public static int GetEnergyRestoreOneTime()
	{
		PhysicalInfo info = strengthEnergyInfo;
		if (info.energyChangeTime == 0)
		{
			return 0;
		}

		long nowTime = (System.DateTime.Now.Ticks - strengthEnergyReceiveTime) / 10000;
		
		return (int)((info.energyChangeTime - nowTime) / 1000);
	}

	//获取距离完全恢复的时间
	public static int GetStrengthRestoreFullTime()
	{
		PlayerExpTemplateVO expTmpl = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
		if (expTmpl == null)
		{
			return 0;
		}

		PhysicalInfo info = strengthEnergyInfo;
		if(expTmpl.physical <= info.physical)
		{
			return 0;
		}

		// The point already in progress takes GetStrengthRestoreOneTime, and each remaining point
		// takes a full interval. With max 100, current 97, 360 s per point and 60 s left:
		// (100-97-1)*360+60 = 780 s.
		return (expTmpl.physical - info.physical - 1) * STRENTH_RECOVER_SPEED + GetStrengthRestoreOneTime();
	}

	//获取距离完全恢复的时间
	public static int GetEnergyRestoreFullTime()
	{
		PlayerExpTemplateVO expTmpl = PlayerExpTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.lv);
		if (expTmpl == null)
		{
			return 0;
		}

		PhysicalInfo info = strengthEnergyInfo;
		if (expTmpl.energy <= info.energy)
		{
			return 0;
		}

		// Same formula as strength, using the energy cap, ENERGY_RECOVER_SPEED and the energy
		// timer.
		return (expTmpl.energy - info.energy - 1) * ENERGY_RECOVER_SPEED + GetEnergyRestoreOneTime();
	}

	//更新推送时间
	public static void UpdateStrengthNotify()
	{
		// Any earlier strength push is cancelled first, and a new one is scheduled only while
		// strength is below the level's maximum.
		NotificationManager.GetInstance().CancelNotify(PushType.STRENGTH);

		int playerLevel = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		PlayerExpTemplateVO expTmpl = PlayerExpTemplateVODataCenter.GetTemplateVO(playerLevel);
		if (expTmpl == null)
		{
			return;
		}
		
		int maxStrength = expTmpl.physical;
		int curStrength = RoleDataCenter.strengthEnergyInfo.physical;
		constantTemplateVO strengInterVO = constantTemplateVODataCenter.GetTemplateVO(1);
		if (curStrength < maxStrength)
		{
			// Milliseconds until full, based on constant template 1's strengthInterval in minutes
			// rather than STRENTH_RECOVER_SPEED; for example, 3 points at 6 min gives 3*6*60*1000
			// = 1,080,000. The long casts keep the product from overflowing int.
			long remainStrengthTime = (long)(maxStrength - curStrength) * (long)(strengInterVO.strengthInterval) * 60 /* 换成秒 */ * 1000 /* 换成毫秒 */;
			NotificationManager.GetInstance().NoitfyStrength(remainStrengthTime);
		}
	}
}
