/*
 * Static store for the share tasks the server sends. It keeps the full list sorted for display and
 * queues newly unlocked shares for a prompt popup. It relays every server message to
 * DynamicDataCenter so that listening panels refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShareDataCenter {

    public static List<Share> shareList = new List<Share>();
    private static List<Share> promptShareList = new List<Share>();

    /// <summary>
    /// Equal statuses sort by ascending shareid. Otherwise GAIN counts as -1 and higher statuses
    /// come first. For example, status 2 sorts before status 1, and any GAIN share sorts after
    /// both.
    /// </summary>
    private static int CompareShare(Share leftObj, Share rightObj) {
        if(leftObj.status == rightObj.status) {
            return leftObj.shareid.CompareTo(rightObj.shareid);
        }
        int leftStatus = leftObj.status;
        if(leftStatus == (int)ShareStatu.GAIN) { //领取奖励不用按领取时间排序
            leftStatus = -1;
        }
        int rightStatus = rightObj.status;
        if(rightStatus == (int)ShareStatu.GAIN) {
            rightStatus = -1;
        }
        return -(leftStatus.CompareTo(rightStatus));
    }

    public static void GetShareList(GC_Get_ShareList_Msg msg) {
        // The message's own list becomes the store and is sorted in place.
        shareList = msg.shareList;
        shareList.Sort(CompareShare);
        DynamicDataCenter.ReceiveData(EmDataType.ShareList, msg);
    }

    public static void UpdateShare(GC_Update_Share_Msg msg) {
        foreach(Share share in shareList) {
            // Only the first entry with a matching id is updated; an id not in the list changes
            // nothing here.
            if(share.shareid == msg.share.shareid) {
                share.status = msg.share.status;
                break;
            }
        }
        // Status 1 queues the share object from the message, not the list entry.
        if(msg.share.status == 1) { //首次解锁，弹新奖励提示
            promptShareList.Add(msg.share);
        }
        shareList.Sort(CompareShare);
        DynamicDataCenter.ReceiveData(EmDataType.UpdateShare, msg);
    }

    public static void ShareReturn(GC_Share_Msg msg) {
        DynamicDataCenter.ReceiveData(EmDataType.ShareReturn, msg);
    }

    public static void GiveShareReward(GC_Give_ShareReward_Msg msg) {
        DynamicDataCenter.ReceiveData(EmDataType.GiveShareReward, msg);
    }

    public static List<Share> GetSharePromptList() {
        // Hands back a copy and empties the queue, so each prompt is given out only once.
        List<Share> list = new List<Share>();
        list.AddRange(promptShareList);
        promptShareList.Clear();
        return list;
    }

    public static void ShowShareJumpPanel() {
        List<Share> list = GetSharePromptList();
        if(list.Count > 0) {
            UIShareJumpPanel panel = UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.UIShareJumpPanel) as UIShareJumpPanel;
            if(panel != null) {
                // Only the first queued share is shown; the others were already drained from the
                // queue.
                panel.SetInfo(list[0]);
            }
        }
    }

    public static void RemoveAllDatas() {
        shareList.Clear();
        promptShareList.Clear();
    }
}
