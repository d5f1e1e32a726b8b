/*
 * Holds the betting activity state received from the server and forwards each update to
 * BettingPanel and the main city UI when they exist. OnPanelOpened requests the player broadcast
 * list, which arrives in OnPlayerBettingMsgListReceived.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class BettingLogic {
    public static  GC_Get_MammonInfo_Msg bettingData = new GC_Get_MammonInfo_Msg();  //所有数据，现为helloMsg服过来的打包数据
    /// <summary>
    /// DateTime ticks, in 100 ns units, of the last data message.
    /// </summary>
    public static  long dataGetTime;
    public static List<Rolemammon> playerBettingMsgList = new List<Rolemammon>();  //各玩家的砸奖情况

    public static void OnPanelOpened()														//在侧边按钮点开的时候，取一把数据.
    {
        MammonCGMessage.CG_Mammon_Broad(true);
    }

    public static void OnBettingDataRecieved (GC_Get_MammonInfo_Msg msg)					//总数据
    {
        bettingData = msg;
        dataGetTime = DateTime.Now.Ticks;
        if (BettingPanel.instance != null)
        {
            BettingPanel.instance.OnPlayerDataReceived();
        }

        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }

    public static void OnPlayerBettingMsgListReceived(GC_Mammon_Broad_Msg msg)				//获得各玩家得砸奖情况的消息体，把数据传进来
    {
        playerBettingMsgList = msg.mammonList;
        // Reverses the message's own list in place, since it is the same reference.
        playerBettingMsgList.Reverse();
        if (BettingPanel.instance != null)
        {
            BettingPanel.instance.OnPlayerMsgReceived();  //刷新界面
        }
    }

    // 玩家砸财神，gameLogic中获取消息中冲Diamond并存下后，调用该接口通知砸财神界面
    public static void OnBettingDataUpdated(GC_Mammon_Betting_Msg msg)
    {
        if (BettingPanel.instance != null)
        {
            BettingPanel.instance.OnPlayRewardReceived(msg.diamond);
        }
    }

    public static void ChangeRoleDiamond(int changeValue)                                   //刷新角色钻石数
    {
        RoleDataCenter.roleInfoData.roleResBean.diamond += changeValue;
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
    }


    public static bool IsAcivityEnd()
    {               
        // Ended when no time is left, or when no count is left and the VIP mammon privilege equals
        // the number of mammon templates.
        return bettingData.surplustime == 0 || ((bettingData.surpluscount == 0) && RoleDataCenter.GetVipPrivilegeTemplateVo().mammon == mammonTemplateVODataCenter.instance.array.Length);
    }
}
