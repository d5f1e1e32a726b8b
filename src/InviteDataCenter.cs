/*
 * Keeps the invite pages' state in static fields and tells DynamicDataCenter each time it changes.
 * Set methods replace a whole reply and Update methods change one field of the stored one; each
 * then calls ReceiveData with the matching EmDataType. RemoveAllDatas resets the state and drops
 * those data types along with their callbacks.
 */
using System.Collections.Generic;
using FengBao_StaticData;

/// <summary>
/// Static store for the invite pages: the player's invite code and count, the invite rewards
/// taken, the active-friend counts and the reward rows the pages list.
/// </summary>
public class InviteDataCenter
{
    /// <summary>
    /// These start as empty messages, so an Update before the first Set changes a blank message
    /// rather than failing.
    /// </summary>
    public static GC_Get_Share_Msg inviteActiveData = new GC_Get_Share_Msg();
    public static GC_Get_ActionCount_Msg actionCountInfo = new GC_Get_ActionCount_Msg();
    public static List<int> inviteRewardidlist = new List<int>();

    /// <summary>
    /// The invite reward tiers of InviteTemplateVODataCenter, taken when the main info arrives.
    /// </summary>
    public static List<InviteTemplateVO> inviteTemplateVOLst = new List<InviteTemplateVO>();
    public static List<ActiveTemplateVO> activeTemplateVOLst = new List<ActiveTemplateVO>();

    public static void SetInviteMainInfo(GC_Get_Share_Msg msg)
    {
        inviteActiveData = msg;
        // The template rows are copied into a new list on every call;
        // InviteTemplateVODataCenter.instance must be set before this runs.
        inviteTemplateVOLst = new List<InviteTemplateVO>(InviteTemplateVODataCenter.instance.array);
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo);
    }

    public static void UpdateInvitationNumber(int invitationcount)
    {
        inviteActiveData.invitationcount = invitationcount;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo);
    }

    public static void UpdateInviteCodeStateInfo(int invitationstatus)
    {
        inviteActiveData.invitationstatus = invitationstatus;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo);
    }

    public static void SetInviteRewardidlist(List<int> rewardidlist)
    {
        // The given list itself is kept, not a copy, so UpdateInviteRewardidlist adds to the
        // caller's list.
        inviteRewardidlist = rewardidlist;
        DynamicDataCenter.ReceiveData(EmDataType.InviteRewardidInfo);
    }

    public static void UpdateInviteRewardidlist(int invitationid)
    {
        // Add does not check for duplicates; an id added twice is listed twice.
        inviteRewardidlist.Add(invitationid);
        DynamicDataCenter.ReceiveData(EmDataType.InviteRewardidInfo);
    }

    public static void SetInviteActiveCount(GC_Get_ActionCount_Msg msg)
    {
        actionCountInfo = msg;
        activeTemplateVOLst = new List<ActiveTemplateVO>(ActiveTemplateVODataCenter.instance.array);
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveCountInfo);
    }

    public static void UpdateInviteActiveRewardInfo(int getactionstatus)
    {
        actionCountInfo.getactionstatus = getactionstatus;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveCountInfo);
    }

    public static void RemoveAllDatas()
    {
        inviteActiveData = new GC_Get_Share_Msg();
        actionCountInfo = new GC_Get_ActionCount_Msg();
        inviteRewardidlist = new List<int>();
        // inviteTemplateVOLst is left as it is here and is rebuilt on the next SetInviteMainInfo.
        activeTemplateVOLst = new List<ActiveTemplateVO>();

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteActiveMainInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteRewardidInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteActiveCountInfo);
    }
}
