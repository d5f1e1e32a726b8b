// Stand-in for the game's servers: mail. A new role finds a welcome mail with a gift attached. A mail is read, its
// attachment taken once (the goods given), and the mails that are done with (read, no attachment left) deleted; any
// area may send a role a mail with Send, and a player's role that was attacked its battle report with Report.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class EmailArea : Area
    {
        public const int NoSuchMail = -1715, AnnexTaken = -1716;
        const int Unread = 1, Read = 2, AnnexDone = 3;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Get_EmailList, List);
            server.On(NetMessageType.CG_Read_Email, call =>
            {
                long key = call.Reader.readLong();
                Email mail = Mails(call.Role).Find(m => m.key == key);
                if (mail != null && mail.status == Unread) mail.status = Read;
                call.Reply(NetMessageType.GC_Read_Email, new GC_Read_Email_Msg { feedback = mail == null ? NoSuchMail : 1000, key = key }.Write);
            });
            server.On(NetMessageType.CG_Receive_Annex, call =>
            {
                long key = call.Reader.readLong();
                Email mail = Mails(call.Role).Find(m => m.key == key);
                int feedback = mail == null ? NoSuchMail : mail.status == AnnexDone || mail.rewardDataList.Count == 0 ? AnnexTaken : 1000;
                GC_Receive_Annex_Msg taken = new GC_Receive_Annex_Msg { feedback = feedback, key = key };
                if (feedback == 1000)
                {
                    mail.status = AnnexDone;
                    Goods.Give(call, mail.rewardDataList);
                    taken.rewardDataList.AddRange(mail.rewardDataList);
                }
                call.Reply(NetMessageType.GC_Receive_Annex, taken.Write);
            });
            server.On(NetMessageType.CG_Delete_Email, call =>
            {
                Mails(call.Role).RemoveAll(m => m.status == AnnexDone || m.status == Read && m.rewardDataList.Count == 0);
                call.Reply(NetMessageType.GC_Delete_Email, new GC_Delete_Email_Msg { feedback = 1000 }.Write);
                List(call);
            });
        }

        static void List(Call call)
        {
            GC_Get_Email_List_Msg list = new GC_Get_Email_List_Msg { feedback = 1000 };
            list.getEmailList.AddRange(Mails(call.Role));
            call.Reply(NetMessageType.GC_Get_Email_List, list.Write);
        }

        static List<Email> Mails(RoleState role)
        {
            if (role.Mails == null)
            {
                role.Mails = new List<Email>();
                Email welcome = new Email { title = "Mail_Welcome_Title", content = "Mail_Welcome_Content" };
                welcome.contentParamList.Add(role.Name);
                welcome.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.Diamond, rewardCount = 300 });
                welcome.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = 20000 });
                welcome.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.NormalItem, rewardId = 5, rewardCount = 2 });
                Send(role, welcome);
            }
            return role.Mails;
        }

        // The report of a fight to the role attacked, if it is a player's (made-up rivals read no mail): the mail (its title, and
        // its content by how the fight ended) names the attacker first, then what else the content shows ("$key" for a
        // text), and carries the fight's replay (Rivals.Reports).
        public static void Report(Call call, RoleState defender, string kind, bool attackerWon, long reportId, params string[] more)
        {
            if (!call.Server.Users.Any(u => u.Role == defender)) return;
            Email report = new Email { title = "Mail_" + kind + "_Title", content = "Mail_" + kind + (attackerWon ? "_Lost" : "_Held"), battleinfoid = reportId };
            report.contentParamList.Add(call.Role.Name);
            report.contentParamList.AddRange(more);
            Send(defender, report);
        }

        // Puts a mail first in the role's box, unread; it reaches the client with the next list.
        public static void Send(RoleState role, Email mail)
        {
            mail.key = role.NewKey();
            mail.status = Unread;
            mail.createtime = StandIn.Now.ToUnixTimeMilliseconds();
            Mails(role).Insert(0, mail);
        }
    }
}
