// Stand-in for the game's servers: what the club server keeps: the clubs of this server (ClubWorld: a few clubs its
// other players founded, then the ones roles found, and a few players in no club who apply to them; each club's members,
// applicants, notice, log and today's score), and of a role its club, its job there and its contribution.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public Club Club;
        public int ClubTitle;
        public int ClubContribute;
        public int ClubTodayContribute;
        public readonly List<int> ClubContributedToday = new List<int>();
        public readonly List<int> ClubScoreRewardsTaken = new List<int>();
        public readonly HashSet<int> ClubApplied = new HashSet<int>();

        public int ClubId => Club?.Id ?? 0;
        public int ClubLv => Club?.Lv ?? 0;
        public Dictionary<string, string> ClubJob => Goods.Row("JobTemplateVODataCenter", "jobID", ClubTitle);
        public bool ClubMay(string right) => Club != null && Goods.Int(ClubJob, right) == 1;
    }

    public partial class Club
    {
        public const int Leader = 1, ViceLeader = 2, Member = 3;
        public int Id;
        public string Name;
        public int Lv = 1;
        public int Exp;
        public int Score;
        public string Notice = string.Empty;
        public string Affiche = string.Empty;
        public short LimitCond = 1, LimitLv, LimitVip;
        public readonly List<RoleState> Members = new List<RoleState>();
        public readonly List<RoleState> Applicants = new List<RoleState>();
        public readonly List<LogInfoBean> Logs = new List<LogInfoBean>();

        public RoleState Lead => Members.Find(m => m.ClubTitle == Leader);
        public Dictionary<string, string> Level => Goods.Row("ClubTemplateVODataCenter", "clubLevel", Lv);
        public int MaxMembers => Goods.Int(Level, "clubNum");

        public void Add(RoleState role, int title)
        {
            foreach (Club other in World.Clubs) other.Applicants.Remove(role);
            role.ClubApplied.Clear();
            role.Club = this;
            role.ClubTitle = title;
            Members.Add(role);
        }

        public void Remove(RoleState role)
        {
            Members.Remove(role);
            role.Club = null;
            role.ClubTitle = 0;
        }

        // Adds a line of the log (a ClubLogTemplateVO row and its parameters), newest first, at most logNumMax lines.
        public LogInfoBean Log(int logId, params string[] parameters)
        {
            LogInfoBean log = new LogInfoBean { logTime = StandIn.Now.ToUnixTimeMilliseconds(), modelId = logId, parameterList = parameters.ToList() };
            Logs.Insert(0, log);
            int max = Goods.Int(ClubWorld.Constants, "logNumMax");
            if (Logs.Count > max) Logs.RemoveRange(max, Logs.Count - max);
            return log;
        }

        // Exp to the club; a level's clubExp reached goes up a level while a next level exists.
        public void GainExp(int exp)
        {
            Exp += exp;
            while (Goods.Row("ClubTemplateVODataCenter", "clubLevel", Lv + 1) != null && Exp >= Goods.Int(Level, "clubExp"))
            {
                Exp -= Goods.Int(Level, "clubExp");
                Lv++;
            }
        }

        public ClubPublicInfoBean PublicInfo() => new ClubPublicInfoBean
        {
            id = Id, clubName = Name, lv = Lv, clubExp = Exp, leadName = Lead?.Name ?? string.Empty, clubLimitJoinBean = LimitJoin()
        };

        ClubLimitJoinBean LimitJoin() => new ClubLimitJoinBean { limitCond = LimitCond, limitLv = LimitLv, limitVip = LimitVip };

        // Rewards to a member: club contribution to the member, club exp to its club, the other goods to its bag (shown in the
        // reward panel when show).
        public static void Give(Call call, IEnumerable<RewardData> rewards, bool show)
        {
            RoleState role = call.Role;
            List<RewardData> goods = new List<RewardData>();
            foreach (RewardData r in rewards.Where(r => r.rewardKind > 0 && r.rewardCount != 0))
                if (r.rewardKind == (int)EItemType.ClubContribute)
                {
                    role.ClubContribute += r.rewardCount;
                    role.ClubTodayContribute += r.rewardCount;
                    call.Reply(NetMessageType.GC_Update_My_Club_Info, new GC_Update_My_Club_Info_Msg { feedback = 1000, myInfo = new MyInfoBean { title = role.ClubTitle, curContribute = role.ClubContribute } }.Write);
                }
                else if (r.rewardKind == (int)EItemType.ClubExp) role.Club.GainExp(r.rewardCount);
                else goods.Add(r);
            if (show && goods.Count > 0) role.Grant(call, goods);
            else foreach (RewardData r in goods) Goods.Give(call, r.rewardKind, r.rewardId, r.rewardCount);
        }

        public static List<RewardData> Rewards(Dictionary<string, string> row, int count, string type = "rewardType", string id = "rewardID", string num = "rewardNum")
        {
            List<RewardData> rewards = new List<RewardData>();
            for (int i = 1; i <= count; i++)
                rewards.Add(new RewardData { rewardKind = Goods.Int(row, type + i), rewardId = Goods.Int(row, id + i), rewardCount = Goods.Int(row, num + i) });
            return rewards;
        }

        public ClubInfoBean InfoBean(RoleState viewer, int rank) => new ClubInfoBean
        {
            id = Id, rank = (short)rank, clubName = Name, lv = (short)Lv, memberNum = (short)Members.Count, maxMemberNum = (short)MaxMembers,
            isApply = (short)(viewer.ClubApplied.Contains(Id) ? 1 : 0), clubLimitJoinBean = LimitJoin()
        };
    }

    // The clubs of one server.
    public partial class ClubWorld
    {
        static readonly ConditionalWeakTable<object, ClubWorld> worlds = new ConditionalWeakTable<object, ClubWorld>();
        public readonly List<Club> Clubs = new List<Club>();
        // The server's players in no club, who apply to the clubs that take applications and let them in.
        public readonly List<RoleState> Seekers = new List<RoleState>();
        // The players of the server the club world made (the founders, their members and the seekers).
        public readonly List<RoleState> Players = new List<RoleState>();
        int nextId = 10001;

        public static Dictionary<string, string> Constants => Goods.Row("ClubConstantTemplateVODataCenter", "clubConstID", 1);

        public static ClubWorld Of(StandIn server) => worlds.GetValue(server, s => new ClubWorld(Rivals.Of((StandIn)s)));

        ClubWorld(Rivals rivals)
        {
            string[][] founded =
            {
                new[] { "蜀汉", "诸葛亮", "关羽", "张飞" },
                new[] { "江东", "孙权", "周瑜" },
                new[] { "魏武", "曹操", "夏侯惇", "许褚", "张辽" },
            };
            for (int i = 0; i < founded.Length; i++)
            {
                Club club = Found(founded[i][0], NewPlayer(rivals, founded[i][1], 40 - i * 5, 6 - i));
                club.LimitCond = (short)(i + 1);
                club.GainExp(3000 - i * 1200);
                for (int m = 2; m < founded[i].Length; m++) club.Add(NewPlayer(rivals, founded[i][m], 30 + m, 2), Club.Member);
            }
            Seekers.Add(NewPlayer(rivals, "赵云", 30, 1));
            Seekers.Add(NewPlayer(rivals, "马超", 28, 0));
        }

        // The seekers apply to the club when it takes applications (limitCond 2) and they meet its limits.
        public void Seek(Club club)
        {
            if (club.LimitCond != 2) return;
            foreach (RoleState seeker in Seekers)
                if (seeker.Club == null && seeker.Lv >= club.LimitLv && seeker.VipLv >= club.LimitVip && !club.Applicants.Contains(seeker))
                {
                    club.Applicants.Add(seeker);
                    seeker.ClubApplied.Add(club.Id);
                }
        }

        // A player of this server: a rival of the server's other players (heroes in its lineup), by that name.
        RoleState NewPlayer(Rivals rivals, string name, int lv, int vip)
        {
            RoleState player = rivals.Make(lv, 3);
            player.Name = name;
            player.VipLv = vip;
            Players.Add(player);
            return player;
        }

        public Club Found(string name, RoleState leader)
        {
            Club club = new Club { Id = nextId++, Name = name, World = this };
            Clubs.Add(club);
            club.Add(leader, Club.Leader);
            club.Log(1, leader.Name, name);
            return club;
        }

        public Club Find(int id) => Clubs.Find(c => c.Id == id);

        // Highest level first, then the most exp, then the oldest.
        public List<Club> Ranked() => Clubs.OrderByDescending(c => c.Lv).ThenByDescending(c => c.Exp).ThenBy(c => c.Id).ToList();

        public int RankOf(Club club) => club == null ? 0 : Ranked().IndexOf(club) + 1;
    }

    public partial class Club
    {
        public ClubWorld World;
    }
}
