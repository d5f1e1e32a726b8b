// Stand-in for the game's servers: inviting friends (a role enters another's invitation code once, and gets the
// invitation gift; the inviter counts it), each tier of invitations (InviteTemplateVO) rewarded once it is reached, the daily reward for the invited friends active yesterday (ActiveTemplateVO),
// and the share tasks (ShareTemplateVO): a task a level reached unlocks is sent as unlocked (the client then offers
// it), and a shared task's rewards are taken once.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class ShareArea : Area
    {
        public const int NoSuchCode = -3020, CodeRefused = -3021, NoActionReward = -3022, ShareRefused = -3023, NoSuchInviteReward = -3024;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                RoleState role = call.Role;
                role.ActiveDays.Add(DateTime.Today);
                call.Reply(NetMessageType.GC_Get_Share, new GC_Get_Share_Msg
                {
                    feedback = 1000, invitationcount = role.Invited.Count, invitationstatus = role.InvitedBy != null ? 1 : 0, invitationnum = role.InvitationCode
                }.Write);
                call.Reply(NetMessageType.GC_Get_InvitationRewardList, new GC_Get_InvitationRewardList_Msg { feedback = 1000, rewardidlist = new List<int>(role.InviteRewardsTaken) }.Write);
                GC_Get_ShareList_Msg shares = new GC_Get_ShareList_Msg { feedback = 1000 };
                foreach (Dictionary<string, string> task in Tables.Rows("ShareTemplateVODataCenter"))
                    shares.shareList.Add(new Share { shareid = Goods.Int(task, "taskID"), status = role.Share(task) });
                call.Reply(NetMessageType.GC_Get_ShareList, shares.Write);
            });
            server.On(NetMessageType.CG_Get_Invitation, call =>
                call.Reply(NetMessageType.GC_Get_Invitation, new GC_Get_Invitation_Msg { feedback = 1000, invitationcount = call.Role.Invited.Count }.Write));
            server.On(NetMessageType.CG_Invitation, call =>
            {
                string code = call.Reader.readUTF().Trim();
                RoleState role = call.Role, inviter = null;
                for (int id = 1; server.FindUser(id) is User user; id++)
                    if (user.Role != null && user.Role.InvitationCode.Equals(code, StringComparison.OrdinalIgnoreCase)) inviter = user.Role;
                int feedback = inviter == null ? NoSuchCode : inviter == role || role.InvitedBy != null ? CodeRefused : 1000;
                call.Reply(NetMessageType.GC_Invitation, new GC_Invitation_Msg { feedback = feedback }.Write);
                if (feedback != 1000) return;
                role.InvitedBy = inviter;
                inviter.Invited.Add(role);
                int gift = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "invitegift");
                role.Grant(call, new List<RewardData> { RoleState.Reward(EItemType.GoodieBag, gift, 1) });
            });
            server.On(NetMessageType.CG_Get_InvitationReward, call =>
            {
                int id = call.Reader.readInt();
                Dictionary<string, string> tier = Goods.Row("InviteTemplateVODataCenter", "id", id);
                if (tier == null || call.Role.Invited.Count < Goods.Int(tier, "inviteNum") || !call.Role.InviteRewardsTaken.Add(id))
                {
                    Goods.Refuse(call, NoSuchInviteReward);
                    return;
                }
                call.Reply(NetMessageType.GC_Get_InvitationReward, new GC_Get_InvitationReward_Msg { feedback = 1000, invitationid = id }.Write);
                call.Role.Grant(call, Rewards(tier));
            });
            server.On(NetMessageType.CG_Get_ActionCount, call => call.Reply(NetMessageType.GC_Get_ActionCount, ActionCount(call.Role).Write));
            server.On(NetMessageType.CG_Get_ActionReward, call =>
            {
                RoleState role = call.Role;
                GC_Get_ActionCount_Msg count = ActionCount(role);
                Dictionary<string, string> tier = Tables.Rows("ActiveTemplateVODataCenter").Find(row =>
                    Goods.Int(row, "activeNum1") <= count.yestodayactivecount && count.yestodayactivecount <= Goods.Int(row, "activeNum2"));
                if (tier == null || count.getactionstatus == 1)
                {
                    Goods.Refuse(call, NoActionReward);
                    return;
                }
                role.ActionRewardDay = DateTime.Today;
                call.Reply(NetMessageType.GC_Get_ActionReward, new GC_Get_ActionReward_Msg { feedback = 1000 }.Write);
                role.Grant(call, Rewards(tier));
            });
            server.On(NetMessageType.CG_Share, call => Advance(call, ShareStatu.SHARE, NetMessageType.GC_Share, new GC_Share_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Give_ShareReward, call => Advance(call, ShareStatu.REWARD, NetMessageType.GC_Give_ShareReward, new GC_Give_ShareReward_Msg { feedback = 1000 }.Write));
        }

        static GC_Get_ActionCount_Msg ActionCount(RoleState role) => new GC_Get_ActionCount_Msg
        {
            feedback = 1000, yestodayactivecount = role.ActiveInvited(DateTime.Today.AddDays(-1)), todayactivecount = role.ActiveInvited(DateTime.Today),
            getactionstatus = role.ActionRewardDay == DateTime.Today ? 1 : 0
        };

        // Sends the share tasks unlocked by the levels above lvBefore that the role has reached.
        public static void SendUnlocked(Call call, int lvBefore)
        {
            foreach (Dictionary<string, string> task in Tables.Rows("ShareTemplateVODataCenter"))
                if (Goods.Int(task, "conditions") == 1 && Goods.Int(task, "value") > lvBefore && call.Role.Share(task) == (int)ShareStatu.SHARE)
                    call.Reply(NetMessageType.GC_Update_Share, new GC_Update_Share_Msg { feedback = 1000, share = new Share { shareid = Goods.Int(task, "taskID"), status = (int)ShareStatu.SHARE } }.Write);
        }

        // Moves a share task on from the status it must have (shared: rewards can be taken; rewards taken: gained).
        static void Advance(Call call, ShareStatu from, short replyId, Action<MsgWriter> reply)
        {
            int taskId = call.Reader.readInt();
            Dictionary<string, string> task = Goods.Row("ShareTemplateVODataCenter", "taskID", taskId);
            if (task == null || call.Role.Share(task) != (int)from)
            {
                Goods.Refuse(call, ShareRefused);
                return;
            }
            call.Role.ShareStatus[taskId] = (int)from + 1;
            call.Reply(replyId, reply);
            call.Reply(NetMessageType.GC_Update_Share, new GC_Update_Share_Msg { feedback = 1000, share = new Share { shareid = taskId, status = (int)from + 1 } }.Write);
            if (from == ShareStatu.REWARD) call.Role.Grant(call, Rewards(task));
        }

        // The up to three rewards of a row (itemRewardType/ID/Amount 1..3).
        static List<RewardData> Rewards(Dictionary<string, string> row)
        {
            List<RewardData> rewards = new List<RewardData>();
            for (int i = 1; i <= 3; i++)
                if (Goods.Int(row, "itemRewardAmount" + i) > 0)
                    rewards.Add(new RewardData { rewardKind = Goods.Int(row, "itemRewardType" + i), rewardId = Goods.Int(row, "itemRewardID" + i), rewardCount = Goods.Int(row, "itemRewardAmount" + i) });
            return rewards;
        }
    }
}
