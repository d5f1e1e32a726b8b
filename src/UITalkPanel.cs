/*
 * Shows or hides useHornTab according to whether EmFunction.PropUseHorn is opened, and schedules
 * periodic server requests from the world red packet request time. _OnOpen registers both data
 * callbacks with DynamicDataCenter, and _OnClose removes them and closes the tab. RequestTimeEvent
 * rebuilds the ServerTimer entries each time the request time data arrives.
 */
using System;
using UnityEngine;

public class UITalkPanel : UIPanelCtrlBase
{
    public UseHornSlideTab useHornTab;
    private bool isInOnOpen;

    protected override void _OnOpen(params object[] obj)
    {
        // If RequestData invokes SetUseHornOpen during registration, this flag makes that call
        // return, and the explicit call after it sets the tab.
        isInOnOpen = true;
        base._OnOpen();
        DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, SetUseHornOpen, true);
        DynamicDataCenter.RequestData(EmDataType.worldRedPacketRequestTime, RequestTimeEvent, true);
        isInOnOpen = false;
        SetUseHornOpen();
    }


    //=================世界红包需求刷新==================
    public void RequestTimeEvent(params object[] paras) { 
        // Each key is removed before it is added again, so a repeated event schedules its timers
        // from the new request time.
        ServerTimer.RemoveExecuteTimeKey("RequestWorldRedPacketMessage");
        ServerTimer.RemoveExecuteTimeKey("RequestWorldRedPacketData");
        ServerTimer.AddExecuteTimeList("RequestWorldRedPacketMessage", RequestWorldRedPacketSendHeartBeat, SystemDataCenter.worldRedPacketRequestTime, 20, false);
        // This second timer starts one minute after the first.
        ServerTimer.AddExecuteTimeList("RequestWorldRedPacketData", RequestWorldRedPacketSendHeartBeat, SystemDataCenter.worldRedPacketRequestTime.AddMinutes(1), StaticDataCenter.GetConstVO().chargefeeintervaltime / 1000, false);

        //请求免费挂件播报次数
        DateTime nowdatetime = SystemDataCenter.GetServerDateTime();
        // Starts at 05:00 of the current server day and repeats every 86400 seconds.
        DateTime nextDataTime = new DateTime(nowdatetime.Year, nowdatetime.Month, nowdatetime.Day, 5, 0, 0);
        ServerTimer.RemoveExecuteTimeKey("RequestWorldOutFreeTimes");
        ServerTimer.AddExecuteTimeList("RequestWorldOutFreeTimes", RequestWorldOutFreeTimes, nextDataTime, 3600f * 24, false);
    }
    private void RequestWorldRedPacketSendHeartBeat(double time = 0) {
        // Acts only when called with time 0 or less, which includes the default.
        if (time > 0) return;
        SystemCGMessage.CG_Sys_GetTime(true);
    }

    private void RequestWorldOutFreeTimes(double time = 0) {
        if (time > 0) return;
        BroadcastCGMessage.CG_Get_FreeTime(true);
    }

	protected override void _OnClose()
	{
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, SetUseHornOpen);
        DynamicDataCenter.RemoveCallBack(EmDataType.worldRedPacketRequestTime, RequestTimeEvent);
        useHornTab.OnClose();
        return;
	}

    public void SetUseHornOpen(params object[] paras)
    {
        if (isInOnOpen) return;
        if (RoleDataCenter.IsFunctionOpened((int)EmFunction.PropUseHorn))
        {
            useHornTab.OnOpen();
        }
        else
        {
            useHornTab.OnClose();
        }
        return;
    }
}
