
/// <summary>
/// Holds the recruit state sent by the server and decides, before a draw request goes out, whether
/// the draw is free, paid in diamonds, or blocked by missing items. ShowRecruit stores the recruit
/// list, the time it arrived and the free cooldown of recruit 2. GetRecruitInfo looks entries up by
/// ID. PlayRecruit combines that entry with its PubFreeTemplateVO and the VIP privilege template,
/// sends CG_Hero_Recruit and records curPlayRecruitID. HeroRecruit only forwards draw results to
/// DynamicDataCenter.
/// </summary>
public class RecruitDataCenter
{
	public static GC_Show_Recruit_Msg recruitData = null;
	public static long FreeTime=1000000000L; 
	public const int RecruitItemID = 7;
	//记录当前copy的卡池ID
	public static int curPlayRecruitID;
	//记录数据获取时间
	public static long dataReceiveTime = -1L;
	//开放限制vip权限
	public static bool isOpenLimitRecruitVip = false;

	public static void RemoveAllDatas()
	{
		recruitData = null;
		curPlayRecruitID = 0;
		dataReceiveTime = 1L;
		FreeTime=1000000000L;
		isOpenLimitRecruitVip = false;
	}
	public static void ShowRecruit(GC_Show_Recruit_Msg msg)
	{
		// Only recruit 2 sets FreeTime; if the list has no recruit 2, the previous value stays.
		foreach(RecruitInfo tmp in msg.recruitList)
		{
			if(tmp.recruitId==2)
			{
				FreeTime=tmp.freeCdTime;
				break;
			}
		}
		// Stored as a Windows file time in 100-nanosecond intervals, so any elapsed-time math
		// against it must use the same unit.
		dataReceiveTime = System.DateTime.Now.ToFileTime();
		recruitData = msg;
		DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_SHOW, msg);
	}

	public static void HeroRecruit(GC_Hero_Recruit_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.RECRUIT_HERO, msg);
	}

	//获取招募类型信息
	public static RecruitInfo GetRecruitInfo(int recruitID)
	{
		// Returns null before the first ShowRecruit and for IDs that are not in the list;
		// PlayRecruit treats both cases as "cannot play".
		if(recruitData == null)
		{
			return null;
		}
		for(int i = 0; i < recruitData.recruitList.Count; i++)
		{
			if(recruitID == recruitData.recruitList[i].recruitId)
			{
				return recruitData.recruitList[i];
			}
		}
		return null;
	}
    //开始播放招募内容
    public static bool PlayRecruit(int recruitID)
    {
        PubFreeTemplateVO pubFreeTemplateVO = PubFreeTemplateVODataCenter.GetTemplateVO(recruitID, true);
        RecruitInfo recruitInfo = GetRecruitInfo(recruitID);
        if (pubFreeTemplateVO == null || recruitInfo == null)
        {
            return false;
        }
		//是否开启该功能
		if(recruitID == 3 || recruitID == 6)
		{
			// Recruits 3 and 6 are refused when the privilege template for vipLv+1 (see
			// RoleDataCenter.GetVipPrivilegeTemplateVo) has puBrecruit 0; the tip names the lowest
			// VIP level that enables them.
			VipPrivilegeTemplateVO vipPrivilegeTemplateVo = RoleDataCenter.GetVipPrivilegeTemplateVo();
			if(vipPrivilegeTemplateVo.puBrecruit == 0)
			{
				UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Recruit_TopEnableVIP"), GetTopRecruitEnableVIP()), true, "ffffff");
				return false;
			}
		}
        //免费
        if (pubFreeTemplateVO.freeCD > 0 && recruitInfo.freeCdTime == 0)
        {
            curPlayRecruitID = recruitID;
            RecruitCGMessage.CG_Hero_Recruit(recruitID, 1, true);

            return true;
        }
		//是否为限制vip权限玩家，是则直接用钻石招募
		bool skipItemCheck = false;
		if(pubFreeTemplateVO.ID == 7 || pubFreeTemplateVO.ID == 8)
		{
			// Templates 7 and 8, without privilege value 1 and with isOpenLimitRecruitVip off, are
			// paid only in diamonds, so the item check below is skipped.
			if(RoleDataCenter.GetVipPrivilegeTemplateVo().puBrecruit != 1 && !isOpenLimitRecruitVip)
			{
				if (!MUtils.CheckUserDiamondAndShowNotice(pubFreeTemplateVO.useDiamond))
				{
					return false;
				}
				//跳过提前判断代码
				skipItemCheck = true;
			}
		}
        if (!skipItemCheck)
        {
            CommonItemInfoBundle infoBundle = MaterialOriginPanel.GetCommonItemInfo(pubFreeTemplateVO.itmeType, pubFreeTemplateVO.itmeID, true);
            // Short on items: diamonds cover the gap when the template has a diamond price;
            // otherwise the material source panel opens and no request is sent.
            if (pubFreeTemplateVO.itmeNum > infoBundle.ownCount)
            {
                if (pubFreeTemplateVO.useDiamond > 0)
                {
                    if (!MUtils.CheckUserDiamondAndShowNotice(pubFreeTemplateVO.useDiamond))
                    {
                        return false;
                    }
                }
                else
                {
                    UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { pubFreeTemplateVO.itmeID, pubFreeTemplateVO.itmeType });
                    return false;
                }
            }
        }

        // Paid draw uses flag 0. Here curPlayRecruitID is set after the send, while the free path
        // sets it before.
        RecruitCGMessage.CG_Hero_Recruit(recruitID, 0, true);
        curPlayRecruitID = recruitID;

        return true;
    }

	public static bool IsHero(int isFragment)
	{
		return (isFragment == 1);
	}

	//	获取可开启该功能的最低vip等级
	public static int GetTopRecruitEnableVIP()
	{
		VipPrivilegeTemplateVO[] vipLis = VipPrivilegeTemplateVODataCenter.instance.array;
		// Falls back to the last template's level when no template grants puBrecruit 1; otherwise
		// the first matching template in array order wins.
		int tmp = vipLis[vipLis.Length-1].vipLv;
		for(int i = 0; i < vipLis.Length; i++)
		{
			if(vipLis[i].puBrecruit == 1)
			{
				tmp = vipLis[i].vipLv;
				break;
			}
		}

		return tmp;
	}
}
