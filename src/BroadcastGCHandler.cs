/*
 * Turns horn broadcast messages into queued notices. Each broadcast is sorted by type into the
 * player horn pool or the system horn pool, and any type matching neither is not queued. Batch and
 * single messages are queued directly. The system list is instead appended to RoleDataCenter and
 * played one entry per received message through a shared index.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BroadcastGCHandler
{
	public BroadcastGCHandler()
	{
		       
	}
	
	#region 广播
	
	public static void GC_Get_BroadcastList(GC_Get_BroadcastList_Msg msg)
	{
		TDDebug.LogXiaoLaba("收到喇叭消息！数量：" + (msg.broadcastList != null ? msg.broadcastList.Count : 0), DebugLevel.Info);
		// A null list is logged as count 0 and then skipped.
		if(msg.broadcastList != null)
        {
            foreach (var item in msg.broadcastList)
            {
                if (item.type == (int)EmBroadcastType.EmBroadcastTypePlayer)
                {
                    UIPlayerHornPanel.AddTVNoticeToPool(item);
                }
                else if (item.type == (int)EmBroadcastType.EmBroadcastTypeSystem)
                {
                    UISystemHornPanel.AddTVNoticeToPool(item);
                }
            }
        }
	}

    public static void GC_Get_Broadcast(GC_Get_Broadcast_Msg msg)
    {
        TDDebug.LogXiaoLaba("收到单个喇叭消息!", DebugLevel.Info);

        // The single message carries one broadcast under the field name broadcastList.
        if (msg.broadcastList != null)
        {
            if (msg.broadcastList.type == (int)EmBroadcastType.EmBroadcastTypePlayer)
            {
                UIPlayerHornPanel.AddTVNoticeToPool(msg.broadcastList);
            }
            else if (msg.broadcastList.type == (int)EmBroadcastType.EmBroadcastTypeSystem)
            {
                UISystemHornPanel.AddTVNoticeToPool(msg.broadcastList);
            }
        }
    }

    /// <summary>
    /// Gs_Broadcast.cpp给的统一Gucode封消息，服务器可攒一组
    /// </summary>
    /// <param name="msg"></param>
    public static void GC_Get_SystemBroadcastList(GC_Get_SystemBroadcastList_Msg msg)
    {
        // This handler has no null check: the list is read for the log line and appended as is.
        TDDebug.LogXiaoLaba("!!!!收到喇叭池消息！数量：" + msg.systemBroadcastList.Count, DebugLevel.Info);
        RoleDataCenter.systemBroadcastList.AddRange(msg.systemBroadcastList);
        // Only the entry at curPlaySystemBroadcastIndex is queued per message. For example, with 2
        // entries stored and index 0, entry 0 is queued and the index becomes 1; the next message
        // appends its entries and queues entry 1.
        if (RoleDataCenter.systemBroadcastList.Count > 0 && RoleDataCenter.curPlaySystemBroadcastIndex < RoleDataCenter.systemBroadcastList.Count)
        {
            if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == (int)EmBroadcastType.EmBroadcastTypePlayer)
            {
                UIPlayerHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
            }
            else if (RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex].type == (int)EmBroadcastType.EmBroadcastTypeSystem)
            {
                UISystemHornPanel.AddTVNoticeToPool(RoleDataCenter.systemBroadcastList[RoleDataCenter.curPlaySystemBroadcastIndex]);
            }
            // The index advances even when the entry's type matches neither pool, so such an entry
            // is passed over.
            RoleDataCenter.curPlaySystemBroadcastIndex++;
        }
    }
	#endregion
}
