/// <summary>
/// Forwards share and invitation messages. The invite handlers update InviteDataCenter, and the
/// share handlers pass whole messages to ShareDataCenter. Most handlers pass one field or the full
/// message, but GC_Get_ActionReward and GC_Invitation ignore their message and pass the constant 1.
/// </summary>
public class ShareGCHandler
{
	public ShareGCHandler()
    {
	}

	public static void GC_Get_Share(GC_Get_Share_Msg msg)
	{
		InviteDataCenter.SetInviteMainInfo(msg);
	}

	public static void GC_Get_InvitationRewardList(GC_Get_InvitationRewardList_Msg msg)
	{
		// This receives the whole reward id list, whereas GC_Get_InvitationReward passes only a
		// single invitation id.
		InviteDataCenter.SetInviteRewardidlist(msg.rewardidlist);
    }

	public static void GC_Get_InvitationReward(GC_Get_InvitationReward_Msg msg)
	{
		InviteDataCenter.UpdateInviteRewardidlist(msg.invitationid);
    }

	public static void GC_Get_ActionReward(GC_Get_ActionReward_Msg msg)
	{
		InviteDataCenter.UpdateInviteActiveRewardInfo(1);
    }

	public static void GC_Invitation(GC_Invitation_Msg msg)
    {
		InviteDataCenter.UpdateInviteCodeStateInfo(1);
    }

	public static void GC_Get_ActionCount(GC_Get_ActionCount_Msg msg)
	{
		InviteDataCenter.SetInviteActiveCount(msg);
    }

	public static void GC_Get_Invitation(GC_Get_Invitation_Msg msg)
	{
		InviteDataCenter.UpdateInvitationNumber(msg.invitationcount);
    }

    public static void GC_Get_ShareList(GC_Get_ShareList_Msg msg)
    {
        ShareDataCenter.GetShareList(msg);
    }

    public static void GC_Update_Share(GC_Update_Share_Msg msg)
    {
        ShareDataCenter.UpdateShare(msg);
    }

    public static void GC_Share(GC_Share_Msg msg)
    {
        ShareDataCenter.ShareReturn(msg);
    }

    public static void GC_Give_ShareReward(GC_Give_ShareReward_Msg msg)
    {
        ShareDataCenter.GiveShareReward(msg);
    }
}
