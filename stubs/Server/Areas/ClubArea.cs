// Stand-in for the game's servers: the clubs (ClubCGMessage): finding, founding, joining and entering a club, its info,
// notice and join rules, members, jobs and applicants, the daily contributions and the score boxes they fill, quitting
// and dissolving, and the club ranking. A request the role's job or the club's state does not allow is refused with
// its ErrorTemplateVO code and changes nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ClubArea : Area
    {
        public const int FunctionClub = (int)EmFunctionID.Club;
        public const int NotOpen = -5101, InAClub = -1216, NotInClub = -1279, NoSuchClub = -5102, Full = -5103, Closed = -5104, JoinLimit = -5105,
            NameTaken = -5106, BadName = -5107, NoDiamond = -5108, CannotFound = -5109, NoRight = -5110, Contributed = -5111, NoSilver = -5112,
            ScoreShort = -5113, BoxTaken = -5114, LeaderStays = -5115, OthersRemain = -5116, NotAMember = -5117, VicesFull = -5118, TooLong = -5119,
            NoApplication = -5120;
        public const int PageSize = 10;
        // ClubLogTemplateVO rows: founded, joined, left, evicted, appointed, demise, contributed.
        public const int LogFounded = 1, LogJoined = 2, LogLeft = 3, LogEvicted = 4, LogAppointed = 5, LogDemise = 6, LogContributed = 7;
        static readonly string[] first = { "青龙", "白虎", "朱雀", "玄武", "麒麟", "凤鸣", "龙吟", "虎啸" };
        static readonly string[] second = { "堂", "帮", "会", "盟", "阁", "门" };
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Get_Club_Id, call =>
            {
                if (!call.Role.OpenFunctions().Contains(FunctionClub)) Goods.Refuse(call, NotOpen);
                else call.Reply(NetMessageType.GC_Get_Club_Id, new GC_Get_Club_Id_Msg { feedback = 1000, clubId = call.Role.ClubId }.Write);
            });
            server.On(NetMessageType.CG_Get_Club_List, call =>
            {
                short page = call.Reader.readShort();
                List<Club> ranked = ClubWorld.Of(server).Ranked();
                GC_Club_List_Info_Msg list = new GC_Club_List_Info_Msg { feedback = 1000, page = page };
                for (int i = (page - 1) * PageSize; i >= 0 && i < ranked.Count && i < page * PageSize; i++) list.clubList.Add(ranked[i].InfoBean(call.Role, i + 1));
                call.Reply(NetMessageType.GC_Club_List_Info, list.Write);
            });
            server.On(NetMessageType.CG_Search_Club, call =>
            {
                string text = call.Reader.readUTF().Trim();
                List<Club> ranked = ClubWorld.Of(server).Ranked();
                GC_Search_Club_Msg found = new GC_Search_Club_Msg { feedback = 1000 };
                for (int i = 0; i < ranked.Count; i++)
                    if (ranked[i].Id.ToString() == text || (text.Length > 0 && ranked[i].Name.Contains(text))) found.clubList.Add(ranked[i].InfoBean(call.Role, i + 1));
                call.Reply(NetMessageType.GC_Search_Club, found.Write);
            });
            server.On(NetMessageType.CG_Show_Club_Info, call =>
            {
                Club club = ClubWorld.Of(server).Find(call.Reader.readInt());
                if (club == null) { Goods.Refuse(call, NoSuchClub); return; }
                call.Reply(NetMessageType.GC_Show_Club_Info, new GC_Show_Club_Info_Msg
                {
                    feedback = 1000, id = club.Id, leadName = club.Lead.Name, notice = club.Affiche, rank = (short)club.World.RankOf(club), clubName = club.Name,
                    memberNum = (short)club.Members.Count, maxMemberNum = (short)club.MaxMembers
                }.Write);
            });
            server.On(NetMessageType.CG_ReFresh_Club_Name, call =>
            {
                if (call.Role.Club != null) { Goods.Refuse(call, InAClub); return; }
                string name;
                do name = first[random.Next(first.Length)] + second[random.Next(second.Length)] + random.Next(1, 100);
                while (ClubWorld.Of(server).Clubs.Exists(c => c.Name == name));
                call.Reply(NetMessageType.GC_ReFresh_Club_Name, new GC_ReFresh_Club_Name_Msg { feedback = 1000, clubName = name }.Write);
            });
            server.On(NetMessageType.CG_Create_Club, call => Create(call, call.Reader.readUTF().Trim(), (short)call.Reader.readInt(), (short)call.Reader.readInt(), (short)call.Reader.readInt()));
            server.On(NetMessageType.CG_Join_Club, call => Join(call, ClubWorld.Of(server).Find(call.Reader.readInt())));
            server.On(NetMessageType.CG_Enter_Club, call =>
            {
                Club club = call.Role.Club;
                if (club == null || club.Id != call.Reader.readInt()) { Goods.Refuse(call, NotInClub); return; }
                RoleState role = call.Role;
                call.Reply(NetMessageType.GC_Load_Club_Info, new GC_Load_Club_Info_Msg { feedback = 1000, clubInfo = club.PublicInfo(), myInfo = MyInfo(role), noticeInfo = NoticeInfo(club) }.Write);
                call.Reply(NetMessageType.GC_Load_Club_Log_Info, new GC_Load_Club_Log_Info_Msg { feedback = 1000, logInfoList = new List<LogInfoBean>(club.Logs) }.Write);
                ClubDiceArea.Enter(call);
                ClubGiftArea.Enter(call);
                call.Reply(NetMessageType.GC_Enter_Club, new GC_Enter_Club_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Out_Club, call => call.Reply(NetMessageType.GC_Out_Club, new GC_Out_Club_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Get_Club_Member_Info, call =>
            {
                Club club = Mine(call);
                if (club == null) return;
                GC_Get_Club_Member_Info_Msg members = new GC_Get_Club_Member_Info_Msg { feedback = 1000 };
                foreach (RoleState m in club.Members.OrderBy(m => m.ClubTitle).ThenByDescending(m => m.ClubContribute))
                {
                    bool online = server.Users.Any(u => u.Role == m);
                    members.clubMemberList.Add(new ClubMemberInfoBean
                    {
                        uid = m.Key, headIcon = m.Image, roleName = m.Name, roleLv = m.Lv, vipLv = m.VipLv, title = m.ClubTitle, totalContribute = m.ClubContribute,
                        todayContribute = m.ClubTodayContribute, isOnline = (short)(online ? 1 : 0), fightPower = (int)m.FightPower(),
                        lastLoginTime = online ? StandIn.Now.ToUnixTimeMilliseconds() : StandIn.Now.AddDays(-1).ToUnixTimeMilliseconds()
                    });
                }
                call.Reply(NetMessageType.GC_Get_Club_Member_Info, members.Write);
            });
            server.On(NetMessageType.CG_Get_Apply_Info, call =>
            {
                Club club = Mine(call);
                if (club == null) return;
                GC_Get_Apply_Info_Msg applicants = new GC_Get_Apply_Info_Msg { feedback = 1000 };
                foreach (RoleState a in club.Applicants)
                    applicants.applyMemberList.Add(new ApplyMemberInfoBean { uid = a.Key, headIcon = a.Image, roleName = a.Name, roleLv = a.Lv, vipLv = a.VipLv, fightPower = (int)a.FightPower() });
                call.Reply(NetMessageType.GC_Get_Apply_Info, applicants.Write);
            });
            server.On(NetMessageType.CG_Accept_Apply, call =>
            {
                long uid = call.Reader.readLong();
                Club club = Mine(call, call.Reader.readInt(), "agree");
                if (club == null) return;
                RoleState applicant = club.Applicants.Find(a => a.Key == uid);
                if (applicant == null) { Goods.Refuse(call, NoApplication); return; }
                if (club.Members.Count >= club.MaxMembers) { Goods.Refuse(call, Full); return; }
                club.Applicants.Remove(applicant);
                bool canJoin = applicant.Club == null;
                if (canJoin)
                {
                    club.Add(applicant, Club.Member);
                    Logged(call, club.Log(LogJoined, applicant.Name));
                }
                call.Reply(NetMessageType.GC_Accept_Apply, new GC_Accept_Apply_Msg { feedback = 1000, applyState = canJoin ? ApplyState.CAN_JOIN : 0 }.Write);
            });
            server.On(NetMessageType.CG_Reject_Apply, call =>
            {
                List<long> uids = new List<long>();
                for (int n = call.Reader.readInt(); n > 0; n--) uids.Add(call.Reader.readLong());
                Club club = Mine(call, call.Reader.readInt(), "refuse");
                if (club == null) return;
                foreach (RoleState a in club.Applicants.Where(a => uids.Contains(a.Key)).ToList())
                {
                    club.Applicants.Remove(a);
                    a.ClubApplied.Remove(club.Id);
                }
                call.Reply(NetMessageType.GC_Reject_Apply, new GC_Reject_Apply_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Modify_Club_Name, call =>
            {
                string name = call.Reader.readUTF().Trim();
                Club club = Mine(call, call.Reader.readInt(), "changeName");
                if (club == null || !NameFree(call, name)) return;
                if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(ClubWorld.Constants, "costMoney"))) { Goods.Refuse(call, NoDiamond); return; }
                club.Name = name;
                call.Reply(NetMessageType.GC_Modify_Club_Name, new GC_Modify_Club_Name_Msg { feedback = 1000 }.Write);
                call.Reply(NetMessageType.GC_Update_Club_Info, new GC_Update_Club_Info_Msg { feedback = 1000, clubInfo = club.PublicInfo() }.Write);
            });
            server.On(NetMessageType.CG_Modify_Club_Notice, call => ModifyText(call, "declaration", "declarationCount", (club, text) => club.Notice = text, NetMessageType.GC_Modify_Club_Notice,
                w => new GC_Modify_Club_Notice_Msg { feedback = 1000 }.Write(w)));
            server.On(NetMessageType.CG_Modify_Club_Affiche, call => ModifyText(call, "notice", "noticeCount", (club, text) => club.Affiche = text, NetMessageType.GC_Modify_Club_Affiche,
                w => new GC_Modify_Club_Affiche_Msg { feedback = 1000 }.Write(w)));
            server.On(NetMessageType.CG_Modify_Club_Apply, call =>
            {
                short cond = (short)call.Reader.readInt(), lv = (short)call.Reader.readInt();
                Club club = Mine(call, call.Reader.readInt(), "setup");
                short vip = (short)call.Reader.readInt();
                if (club == null) return;
                club.LimitCond = cond;
                club.LimitLv = lv;
                club.LimitVip = vip;
                club.World.Seek(club);
                call.Reply(NetMessageType.GC_Update_Club_Info, new GC_Update_Club_Info_Msg { feedback = 1000, clubInfo = club.PublicInfo() }.Write);
                call.Reply(NetMessageType.GC_Modify_Club_Apply, new GC_Modify_Club_Apply_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Get_Contribute_State, call =>
            {
                Club club = Mine(call, call.Reader.readInt());
                if (club != null) ContributeState(call);
            });
            server.On(NetMessageType.CG_Contribution, call =>
            {
                int feeId = call.Reader.readInt();
                Club club = Mine(call, call.Reader.readInt());
                if (club == null) return;
                RoleState role = call.Role;
                Dictionary<string, string> fee = Goods.Row("ClubFeeTemplateVODataCenter", "feeID", feeId);
                int type = Goods.Int(fee, "feeType");
                if (fee == null || type < 1 || type > 3) { Goods.Refuse(call, NoSuchClub); return; }
                if (role.ClubContributedToday.Contains(feeId)) { Goods.Refuse(call, Contributed); return; }
                bool silver = type == 1;
                if (!Goods.Pay(call, (int)(silver ? EItemType.Silver : EItemType.Diamond), 0, Goods.Int(fee, "costNum"))) { Goods.Refuse(call, silver ? NoSilver : NoDiamond); return; }
                int exp = Goods.Int(fee, "clubexp");
                role.ClubContributedToday.Add(feeId);
                club.Score += exp;
                club.GainExp(exp);
                Club.Give(call, Club.Rewards(fee, 2), false);
                LogInfoBean log = club.Log(LogContributed, role.Name, exp.ToString());
                call.Reply(NetMessageType.GC_Contribution, new GC_Contribution_Msg { feedback = 1000, contributeId = feeId }.Write);
                call.Reply(NetMessageType.GC_Update_Club_Info, new GC_Update_Club_Info_Msg { feedback = 1000, clubInfo = club.PublicInfo() }.Write);
                Logged(call, log);
            });
            server.On(NetMessageType.CG_Get_Score_Reward, call =>
            {
                int scoreId = call.Reader.readInt();
                Club club = Mine(call, call.Reader.readInt());
                if (club == null) return;
                Dictionary<string, string> box = Goods.Row("ClubScoreTemplateVODataCenter", "scoreID", scoreId);
                if (box == null || club.Score < Goods.Int(box, "scoreGrade")) { Goods.Refuse(call, ScoreShort); return; }
                if (call.Role.ClubScoreRewardsTaken.Contains(scoreId)) { Goods.Refuse(call, BoxTaken); return; }
                call.Role.ClubScoreRewardsTaken.Add(scoreId);
                Club.Give(call, Club.Rewards(box, 4), true);
                call.Reply(NetMessageType.GC_Get_Score_Reward, new GC_Get_Score_Reward_Msg { feedback = 1000, scoreId = scoreId }.Write);
            });
            server.On(NetMessageType.CG_Quit_Club, call =>
            {
                Club club = Mine(call, call.Reader.readInt());
                if (club == null) return;
                if (call.Role.ClubTitle == Club.Leader) { Goods.Refuse(call, LeaderStays); return; }
                club.Remove(call.Role);
                club.Log(LogLeft, call.Role.Name);
                call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
                call.Reply(NetMessageType.GC_Quit_Club, new GC_Quit_Club_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Dissolve_Club, call =>
            {
                Club club = Mine(call, call.Reader.readInt(), "dissolution");
                if (club == null) return;
                if (club.Members.Count > 1) { Goods.Refuse(call, OthersRemain); return; }
                club.Remove(call.Role);
                foreach (RoleState a in club.Applicants) a.ClubApplied.Remove(club.Id);
                club.World.Clubs.Remove(club);
                call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
                call.Reply(NetMessageType.GC_Dissolve_Club, new GC_Dissolve_Club_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Evict_Club, call =>
            {
                long uid = call.Reader.readLong();
                Club club = Mine(call, call.Reader.readInt(), "expel");
                RoleState target = club == null ? null : Target(call, club, uid);
                if (target == null) return;
                if (target.ClubTitle <= call.Role.ClubTitle) { Goods.Refuse(call, NoRight); return; }
                club.Remove(target);
                Logged(call, club.Log(LogEvicted, target.Name, call.Role.Name));
                call.Reply(NetMessageType.GC_Evict_Club, new GC_Evict_Club_Msg { feedback = 1000, uid = uid }.Write);
            });
            server.On(NetMessageType.CG_Abdicate_Club, call =>
            {
                long uid = call.Reader.readLong();
                Club club = Mine(call, call.Reader.readInt(), "demise");
                RoleState target = club == null ? null : Target(call, club, uid);
                if (target == null) return;
                Dictionary<string, string> constants = ClubWorld.Constants;
                if (target.Lv < Goods.Int(constants, "createLv") && target.VipLv < Goods.Int(constants, "createVip")) { Goods.Refuse(call, CannotFound); return; }
                target.ClubTitle = Club.Leader;
                call.Role.ClubTitle = Club.Member;
                Logged(call, club.Log(LogDemise, call.Role.Name, target.Name));
                call.Reply(NetMessageType.GC_Abdicate_Club, new GC_Abdicate_Club_Msg { feedback = 1000 }.Write);
                call.Reply(NetMessageType.GC_Update_My_Club_Info, new GC_Update_My_Club_Info_Msg { feedback = 1000, myInfo = MyInfo(call.Role) }.Write);
                call.Reply(NetMessageType.GC_Update_Club_Info, new GC_Update_Club_Info_Msg { feedback = 1000, clubInfo = club.PublicInfo() }.Write);
            });
            server.On(NetMessageType.CG_Appoint_ViceLead, call =>
            {
                Club club = Mine(call, call.Reader.readInt(), "appoint");
                RoleState target = club == null ? null : Target(call, club, call.Reader.readLong());
                if (target == null) return;
                if (target.ClubTitle != Club.Member) { Goods.Refuse(call, NoRight); return; }
                if (club.Members.Count(m => m.ClubTitle == Club.ViceLeader) >= Goods.Int(ClubWorld.Constants, "deputyHeadCount")) { Goods.Refuse(call, VicesFull); return; }
                target.ClubTitle = Club.ViceLeader;
                Logged(call, club.Log(LogAppointed, target.Name));
                call.Reply(NetMessageType.GC_Appoint_ViceLead, new GC_Appoint_ViceLead_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Cancle_ViceLead, call =>
            {
                Club club = Mine(call, call.Reader.readInt(), "demotion");
                RoleState target = club == null ? null : Target(call, club, call.Reader.readLong());
                if (target == null) return;
                if (target.ClubTitle != Club.ViceLeader) { Goods.Refuse(call, NoRight); return; }
                target.ClubTitle = Club.Member;
                call.Reply(NetMessageType.GC_Cancle_ViceLead, new GC_Cancle_ViceLead_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Show_Club_Rank, call =>
            {
                ClubWorld world = ClubWorld.Of(server);
                GC_Show_Club_Rank_Msg rank = new GC_Show_Club_Rank_Msg { feedback = 1000, myClubName = call.Role.Club?.Name ?? string.Empty, myClubRank = world.RankOf(call.Role.Club) };
                List<Club> ranked = world.Ranked();
                for (int i = 0; i < ranked.Count; i++)
                    rank.clubRankList.Add(new ClubRankInfoBean
                    {
                        id = ranked[i].Id, rank = (short)(i + 1), clubName = ranked[i].Name, lv = (short)ranked[i].Lv, leadName = ranked[i].Lead.Name, exp = ranked[i].Exp,
                        leadVip = ranked[i].Lead.VipLv, memberNum = ranked[i].Members.Count
                    });
                call.Reply(NetMessageType.GC_Show_Club_Rank, rank.Write);
            });
        }

        void Create(Call call, string name, short cond, short lv, short vip)
        {
            RoleState role = call.Role;
            Dictionary<string, string> constants = ClubWorld.Constants;
            if (role.Club != null) { Goods.Refuse(call, InAClub); return; }
            if (role.Lv < Goods.Int(constants, "createLv") && role.VipLv < Goods.Int(constants, "createVip")) { Goods.Refuse(call, CannotFound); return; }
            if (!NameFree(call, name)) return;
            if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(constants, "createMoney"))) { Goods.Refuse(call, NoDiamond); return; }
            Club club = ClubWorld.Of(call.Server).Found(name, role);
            club.LimitCond = cond;
            club.LimitLv = lv;
            club.LimitVip = vip;
            club.World.Seek(club);
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean() }.Write);
            call.Reply(NetMessageType.GC_Create_Club, new GC_Create_Club_Msg { feedback = 1000, clubId = club.Id }.Write);
        }

        static void Join(Call call, Club club)
        {
            RoleState role = call.Role;
            if (role.Club != null) { Goods.Refuse(call, InAClub); return; }
            if (club == null) { Goods.Refuse(call, NoSuchClub); return; }
            if (club.Members.Count >= club.MaxMembers) { Goods.Refuse(call, Full); return; }
            if (club.LimitCond == 3) { Goods.Refuse(call, Closed); return; }
            if (role.Lv < club.LimitLv || role.VipLv < club.LimitVip) { Goods.Refuse(call, JoinLimit); return; }
            int state;
            if (club.LimitCond == 1)
            {
                club.Add(role, Club.Member);
                club.Log(LogJoined, role.Name);
                call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = role.InfoBean() }.Write);
                state = ClubJoinState.JOIN;
            }
            else
            {
                if (!club.Applicants.Contains(role)) club.Applicants.Add(role);
                role.ClubApplied.Add(club.Id);
                state = ClubJoinState.APPLY_WAIT_FOR_CHECK;
            }
            call.Reply(NetMessageType.GC_Join_Club, new GC_Join_Club_Msg { feedback = 1000, clubId = club.Id, state = state }.Write);
        }

        // The role's club, if id (when given) is it and the role's job has the right (when given); else refused.
        static Club Mine(Call call, int id = 0, string right = null)
        {
            Club club = call.Role.Club;
            if (club == null || (id != 0 && id != club.Id)) { Goods.Refuse(call, NotInClub); return null; }
            if (right != null && !call.Role.ClubMay(right)) { Goods.Refuse(call, NoRight); return null; }
            return club;
        }

        static RoleState Target(Call call, Club club, long uid)
        {
            RoleState target = club.Members.Find(m => m.Key == uid);
            if (target == null || target == call.Role) Goods.Refuse(call, NotAMember);
            return target == call.Role ? null : target;
        }

        static bool NameFree(Call call, string name)
        {
            if (name.Length == 0 || name.Contains("\n") || MUtils.GetCharactorCount(name) > 12) { Goods.Refuse(call, BadName); return false; }
            if (ClubWorld.Of(call.Server).Clubs.Exists(c => c.Name == name)) { Goods.Refuse(call, NameTaken); return false; }
            return true;
        }

        static void ModifyText(Call call, string right, string limit, Action<Club, string> set, short gcId, Action<MsgWriter> reply)
        {
            string text = call.Reader.readUTF();
            Club club = Mine(call, call.Reader.readInt(), right);
            if (club == null) return;
            if (MUtils.GetCharactorCount(text) > Goods.Int(ClubWorld.Constants, limit) * 2) { Goods.Refuse(call, TooLong); return; }
            set(club, text);
            call.Reply(gcId, reply);
            call.Reply(NetMessageType.GC_Update_Club_Notice_Info, new GC_Update_Club_Notice_Info_Msg { feedback = 1000, noticeInfo = NoticeInfo(club) }.Write);
        }

        // A line of the log, to the member whose request wrote it.
        static void Logged(Call call, LogInfoBean log) =>
            call.Reply(NetMessageType.GC_Update_Club_Log_Info, new GC_Update_Club_Log_Info_Msg { feedback = 1000, logInfo = log }.Write);

        public static void ContributeState(Call call) => call.Reply(NetMessageType.GC_Get_Contribute_State, new GC_Get_Contribute_State_Msg
        {
            feedback = 1000, scoreLv = call.Role.Club.Score, rewardScoreIdList = new List<int>(call.Role.ClubScoreRewardsTaken),
            contributeFinishIdList = new List<int>(call.Role.ClubContributedToday)
        }.Write);

        static MyInfoBean MyInfo(RoleState role) => new MyInfoBean { title = role.ClubTitle, curContribute = role.ClubContribute };

        static NoticeInfoBean NoticeInfo(Club club) => new NoticeInfoBean { affiche = club.Affiche, notice = club.Notice };
    }
}
