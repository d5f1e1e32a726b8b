// Stand-in for the game's servers: the competition. Roles that meet its condition (function 93 open) sign up in the
// sign-up phase with at least minHeroCount heroes in their lineup, into the team with the fewest (the one the sign-up
// panel recommends; the request's number is the client's sign-up flag, not a team); each audition round that
// has begun is fought (Rivals.Fight) against one of the made-up entrants and kept as a replay, and each fought round
// pays, once (its reward box), the CompetitionRankRewardTemplateVO row (awardPrizes 1) whose range holds the number of wins
// up to it (none before the first win), and for taking part the CompetitionRewardTemplateVO row of its stage (comType) and
// result (comResult 1 won, 2 lost); a fight of the knockout pays that row alone. In the betting
// phase a role bets on an entrant (ordinaryBettingGold or seniorBettingGold silver, bettingTimes a day) and draws its
// buff (CompetitionBuffTemplateVO, by weight), which counts in its fights of the knockout. The knockout of the eight with
// the most audition wins is sent with the main info from the auditions' end, and fought in the final; after it, the bets
// on its winner pay. Past days are not kept.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ContestArea : Area
    {
        public const int NotNow = -2730, NotSignedUp = -2731, AlreadySignedUp = -2732, SilverShort = -2733, BetLimit = -2734, NoSuchBattle = -2735,
            TooFewHeroes = -2736, NoSuchEntrant = -2737;
        public const int Rounds = 11, Teams = 4, Entrants = 8;
        public const int Closed = 100, Signup = 1, SignupEnd = 2, RoundFought = 3, RoundShown = 4, AuditionEnd = 5, Betting = 7, Final = 8, Settlement = 11;
        static readonly Random random = new Random();

        static Dictionary<string, string> Constant => Goods.Row("CompetitionConstantsTemplateVODataCenter", "ID", 1);

        // The phase at a time of the day, its round, and the milliseconds to the next phase.
        public static (int status, int round, long countdown) Phase(DateTime now)
        {
            Dictionary<string, string> c = Constant;
            long t = (long)now.TimeOfDay.TotalMilliseconds, a = Goods.Int(c, "auditionStart"), r = Math.Max(2, Goods.Int(c, "roundTime"));
            if (t < Goods.Int(c, "signupStart")) return (Closed, 0, Goods.Int(c, "signupStart") - t);
            if (t < Goods.Int(c, "signupEnd")) return (Signup, 0, Goods.Int(c, "signupEnd") - t);
            if (t < a) return (SignupEnd, 0, a - t);
            if (t < a + Rounds * r)
            {
                long into = (t - a) % r;
                return (into < r / 2 ? RoundFought : RoundShown, (int)((t - a) / r) + 1, into < r / 2 ? r / 2 - into : r - into);
            }
            if (t < Goods.Int(c, "bettingStart")) return (AuditionEnd, Rounds, Goods.Int(c, "bettingStart") - t);
            if (t < Goods.Int(c, "startOfTheFinal")) return (Betting, 0, Goods.Int(c, "startOfTheFinal") - t);
            if (t < Goods.Int(c, "endOfTheFinal")) return (Final, (int)((t - Goods.Int(c, "startOfTheFinal")) * 3 / (Goods.Int(c, "endOfTheFinal") - Goods.Int(c, "startOfTheFinal"))) + 1, Goods.Int(c, "endOfTheFinal") - t);
            return (Settlement, 0, 86400000 - t);
        }

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Get_ContestOpen, call =>
                call.Reply(NetMessageType.GC_Get_ContestOpen, new GC_Get_ContestOpen_Msg { feedback = 1000, isopen = (short)(call.Role.OpenFunctions().Contains((int)EmFunctionID.LeiTaiSai) ? 1 : 0) }.Write));
            server.On(NetMessageType.CG_Get_ContestStatus, call =>
            {
                (int status, int round, long countdown) = Phase(ContestWorld.Of(call.Server).Now);
                if (status == Settlement) Payout(call, call.Role);
                call.Reply(NetMessageType.GC_Get_ContestStatus, new GC_Get_ContestStatus_Msg
                    { feedback = 1000, status = status, round = round, stage = status >= Final && status < Settlement ? 2 : 1, countdown = countdown }.Write);
            });
            server.On(NetMessageType.CG_Get_MainContestInfo, call =>
            {
                RoleState role = call.Role;
                bool signed = SignedUp(call, role);
                (int status, _, _) = Phase(ContestWorld.Of(call.Server).Now);
                if (status >= AuditionEnd && status != Closed)
                    call.Reply(NetMessageType.GC_Get_Eliminate, new GC_Get_Eliminate_Msg { feedback = 1000, histroyEliminateInfoList = Knockout(call) }.Write);
                GC_Get_MainContestInfo_Msg info = new GC_Get_MainContestInfo_Msg
                    { feedback = 1000, hadsignup = signed ? 1 : 0, herocount = Rivals.Side(role).Count, teamNum = signed ? role.ContestTeam : 0, buffId = signed ? role.ContestBuff : 0 };
                List<RoleState> all = Field(call);
                for (int team = 1; team <= Teams; team++) info.teamGroupList.Add(new ContestTeamGroup { teamGroup = team, teamGroupCount = all.Count(r => r.ContestTeam == team) });
                info.bettingList.AddRange(Bets(call, role));
                call.Reply(NetMessageType.GC_Get_MainContestInfo, info.Write);
                if (signed) Schedule(call);
            });
            server.On(NetMessageType.CG_ContestSignup, call =>
            {
                RoleState role = call.Role;
                call.Reader.readInt();
                int code = Phase(ContestWorld.Of(call.Server).Now).status != Signup ? NotNow : SignedUp(call, role) ? AlreadySignedUp
                    : Rivals.Side(role).Count < Math.Max(1, Goods.Int(Constant, "minHeroCount")) ? TooFewHeroes : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_ContestSignup, new GC_ContestSignup_Msg { feedback = code }.Write); return; }
                role.ContestDay = ContestWorld.Of(call.Server).Now.Date;
                List<RoleState> field = Field(call);
                role.ContestTeam = Enumerable.Range(1, Teams).OrderBy(t => field.Count(r => r.ContestTeam == t)).First();
                role.ContestBattles.Clear();
                role.ContestBets.Clear();
                role.ContestBuff = 0;
                call.Reply(NetMessageType.GC_ContestSignup, new GC_ContestSignup_Msg { feedback = 1000, teamNum = role.ContestTeam }.Write);
                Schedule(call);
            });
            server.On(NetMessageType.CG_Get_SelfScheduleInfo, call =>
            {
                if (!SignedUp(call, call.Role)) { call.Reply(NetMessageType.GC_Get_SelfScheduleInfo, new GC_Get_SelfScheduleInfo_Msg { feedback = NotSignedUp }.Write); return; }
                Schedule(call);
            });
            server.On(NetMessageType.CG_Get_ContestReward, call =>
            {
                RoleState role = call.Role;
                int stage = call.Reader.readInt(), round = call.Reader.readInt();
                ContestBattleInfo battle = SignedUp(call, role) ? role.ContestBattles.Concat(ContestWorld.Of(call.Server).Knockout)
                    .FirstOrDefault(b => b.stage == stage && b.round == round && b.winuid != 0 && b.contestRoleList.Exists(r => r.roleKey == role.Key)) : null;
                ContestRoleInfo mine = battle?.contestRoleList.Find(r => r.roleKey == role.Key);
                if (mine == null || mine.givereward == 1) { call.Reply(NetMessageType.GC_Get_ContestReward, new GC_Get_ContestReward_Msg { feedback = NoSuchBattle }.Write); return; }
                int wins = stage == 1 ? role.ContestBattles.Count(b => b.winuid == role.Key && b.round <= round) : 0;
                Dictionary<string, string> row = Tables.Rows("CompetitionRankRewardTemplateVODataCenter")
                    .Find(r => Goods.Int(r, "awardPrizes") == 1 && Goods.Int(r, "topLimit") <= wins && wins <= Goods.Int(r, "lowerLimit"));
                for (int i = 1; i <= 5; i++) Goods.Give(call, Goods.Int(row, "itemType" + i), Goods.Int(row, "itemID" + i), Goods.Int(row, "itemNum" + i));
                Dictionary<string, string> part = Tables.Rows("CompetitionRewardTemplateVODataCenter")
                    .Find(r => Goods.Int(r, "comType") == stage && Goods.Int(r, "comResult") == (battle.winuid == role.Key ? 1 : 2));
                Goods.Give(call, Goods.Int(part, "rewardType"), Goods.Int(part, "rewardID"), Goods.Int(part, "rewardNum"));
                mine.givereward = 1;
                call.Reply(NetMessageType.GC_Get_ContestReward, new GC_Get_ContestReward_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Get_SignupRoleList, call =>
            {
                GC_Get_SignupRoleList_Msg list = new GC_Get_SignupRoleList_Msg { feedback = 1000, bettingCount = Bets(call, call.Role).Sum(b => b.bettingCount) };
                foreach (RoleState r in Field(call)) list.signupRoleInfo.Add(Info(call, r));
                call.Reply(NetMessageType.GC_Get_SignupRoleList, list.Write);
            });
            server.On(NetMessageType.CG_Contest_Betting, call =>
            {
                RoleState role = call.Role;
                long uid = call.Reader.readLong();
                int type = call.Reader.readInt();
                int price = Goods.Int(Constant, type == 2 ? "seniorBettingGold" : "ordinaryBettingGold");
                int code = Phase(ContestWorld.Of(call.Server).Now).status != Betting ? NotNow : Field(call).All(r => r.Key != uid || r == role) ? NoSuchEntrant
                    : Bets(call, role).Sum(b => b.bettingCount) >= Goods.Int(Constant, "bettingTimes") ? BetLimit : role.Gold < price ? SilverShort : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_Contest_Betting, new GC_Contest_Betting_Msg { feedback = code }.Write); return; }
                Goods.Give(call, (int)EItemType.Silver, 0, -price);
                if (role.ContestBetDay != ContestWorld.Of(call.Server).Now.Date) role.ContestBets.Clear();
                role.ContestBetDay = ContestWorld.Of(call.Server).Now.Date;
                ContestBetting bet = role.ContestBets.Find(b => b.bettingUid == uid && b.bettype == type);
                if (bet == null) role.ContestBets.Add(bet = new ContestBetting { bettingUid = uid, bettype = type });
                bet.bettingCount++;
                call.Reply(NetMessageType.GC_Contest_Betting, new GC_Contest_Betting_Msg { feedback = 1000, bettingCount = Bets(call, role).Sum(b => b.bettingCount), betting = bet }.Write);
            });
            server.On(NetMessageType.CG_Select_Buff, call =>
            {
                RoleState role = call.Role;
                List<Dictionary<string, string>> buffs = Tables.Rows("CompetitionBuffTemplateVODataCenter");
                int code = Phase(ContestWorld.Of(call.Server).Now).status != Betting || role.ContestBuff != 0 || buffs.Count == 0 ? NotNow : !SignedUp(call, role) ? NotSignedUp : 1000;
                if (code != 1000) { call.Reply(NetMessageType.GC_Select_Buff, new GC_Select_Buff_Msg { feedback = code }.Write); return; }
                int roll = random.Next(Math.Max(1, buffs.Sum(b => Goods.Int(b, "weight"))));
                role.ContestBuff = Goods.Int(buffs.First(b => (roll -= Goods.Int(b, "weight")) < 0 || b == buffs.Last()), "ID");
                call.Reply(NetMessageType.GC_Select_Buff, new GC_Select_Buff_Msg { feedback = 1000, buffId = role.ContestBuff }.Write);
            });
            server.On(NetMessageType.CG_Get_LastContest, call => call.Reply(NetMessageType.GC_Get_LastContest, new GC_Get_LastContest_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Get_SelfContest, call => call.Reply(NetMessageType.GC_Get_SelfContest, new GC_Get_SelfContest_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Click_Wonderful, call => call.Reply(NetMessageType.GC_Click_Wonderful, new GC_Click_Wonderful_Msg { feedback = 1000 }.Write));
        }

        // A signed-up role's schedule: its rounds fought, then the next audition round still to come (winuid 0, no rival yet)
        // while there is one, and from the auditions' end its fights of the knockout (the one to come too); out when the
        // auditions are over and it is not of the knockout, or lost there. Sent with the role's main info and its sign-up too,
        // so that the client holds it.
        static void Schedule(Call call)
        {
            RoleState role = call.Role;
            Fight(call, role);
            (int status, _, _) = Phase(ContestWorld.Of(call.Server).Now);
            List<ContestBattleInfo> list = new List<ContestBattleInfo>(role.ContestBattles);
            if (status <= RoundShown && role.ContestBattles.Count < Rounds)
                list.Add(new ContestBattleInfo { stage = 1, round = role.ContestBattles.Count + 1, group = role.ContestTeam, contestRoleList = { Info(call, role) } });
            bool over = status >= AuditionEnd && status != Closed;
            List<ContestBattleInfo> knockout = over ? Knockout(call).Where(b => b.contestRoleList.Exists(r => r.roleKey == role.Key)).ToList() : new List<ContestBattleInfo>();
            list.AddRange(knockout);
            int wins = list.Count(b => b.winuid == role.Key), fails = list.Count(b => b.winuid != 0 && b.winuid != role.Key);
            call.Reply(NetMessageType.GC_Get_SelfScheduleInfo, new GC_Get_SelfScheduleInfo_Msg
                { feedback = 1000, wincount = wins, failcount = fails, isout = over && (knockout.Count == 0 || knockout.Any(b => b.winuid != 0 && b.winuid != role.Key)) ? 1 : 0, battleInfoList = list }.Write);
        }

        // The knockout, once the auditions are over: the eight of the field with the most audition wins (the stronger first
        // on a tie) meet in pairs (groups 1-4, the first against the eighth), their winners (5-6) and theirs (7); each of
        // the final's three parts fights its groups when it begins. Kept for the day.
        static List<ContestBattleInfo> Knockout(Call call)
        {
            ContestWorld world = ContestWorld.Of(call.Server);
            if (world.KnockoutDay != world.Now.Date) world.Knockout.Clear();
            world.KnockoutDay = world.Now.Date;
            List<RoleState> field = Field(call);
            if (world.Knockout.Count == 0)
            {
                List<RoleState> top = Ranked(call).Take(8).ToList();
                for (int g = 1; g <= 4; g++) world.Knockout.Add(Pair(call, g, top[g - 1], top[8 - g]));
            }
            (int status, int round, _) = Phase(world.Now);
            int begun = status == Final ? round : status == Settlement ? 3 : 0;
            for (int g = 1; g <= 7 && (g <= 4 ? 1 : g <= 6 ? 2 : 3) <= begun; g++)
            {
                if (g > world.Knockout.Count)
                    world.Knockout.Add(Pair(call, g, field.Find(r => r.Key == world.Knockout[2 * g - 10].winuid), field.Find(r => r.Key == world.Knockout[2 * g - 9].winuid)));
                ContestBattleInfo battle = world.Knockout[g - 1];
                if (battle.winuid != 0) continue;
                RoleState a = field.Find(r => r.Key == battle.contestRoleList[0].roleKey), b = field.Find(r => r.Key == battle.contestRoleList[1].roleKey);
                Rivals.Of(call.Server).Fight(a, b, out bool won, out long report, Boost(a), Boost(b));
                battle.winuid = won ? a.Key : b.Key;
                battle.battleinfoid = report;
            }
            return world.Knockout;
        }

        // After the final (the client asks the status as each phase ends), a role's bets of the day on its winner pay, once,
        // their CompetitionbettingTemplateVO row's good (itemNum a bet); the day's bets are then done with.
        static void Payout(Call call, RoleState role)
        {
            long champion = Knockout(call).Last().winuid;
            foreach (ContestBetting bet in Bets(call, role).Where(b => b.bettingUid == champion))
            {
                Dictionary<string, string> row = Goods.Row("CompetitionbettingTemplateVODataCenter", "bettingType", bet.bettype);
                Goods.Give(call, Goods.Int(row, "itemType"), Goods.Int(row, "itemID"), Goods.Int(row, "itemNum") * bet.bettingCount);
            }
            role.ContestBets.Clear();
        }

        // What a role's drawn buff does to its whole team's attack (CompetitionBuffTemplateVO: buffId in hundredths of a
        // percent, libraryId 1 up, 2 down).
        static int Boost(RoleState role)
        {
            Dictionary<string, string> buff = Goods.Row("CompetitionBuffTemplateVODataCenter", "ID", role.ContestBuff);
            return Goods.Int(buff, "libraryId") == 2 ? -Goods.Int(buff, "buffId") : Goods.Int(buff, "buffId");
        }

        // Today's field by audition wins (fought up to now), the stronger first on a tie: the competition's ranking.
        public static List<RoleState> Ranked(Call call)
        {
            List<RoleState> field = Field(call);
            foreach (RoleState r in field.Except(ContestWorld.Of(call.Server).Entrants)) Fight(call, r);
            return field.OrderByDescending(r => Wins(field, r)).ThenByDescending(r => r.FightPower()).ToList();
        }

        public static int Wins(List<RoleState> field, RoleState role) => field.SelectMany(o => o.ContestBattles).Count(b => b.winuid == role.Key);

        static ContestBattleInfo Pair(Call call, int group, RoleState a, RoleState b) =>
            new ContestBattleInfo { stage = 2, round = group <= 4 ? 1 : group <= 6 ? 2 : 3, group = group, contestRoleList = { Info(call, a), Info(call, b) } };

        static bool SignedUp(Call call, RoleState role) => role.ContestDay == ContestWorld.Of(call.Server).Now.Date;

        // Today's field: the made-up entrants (made on first use, one team after another) and the roles signed up.
        static List<RoleState> Field(Call call)
        {
            ContestWorld world = ContestWorld.Of(call.Server);
            if (world.Entrants.Count == 0)
                for (int i = 0; i < Entrants; i++)
                {
                    RoleState entrant = Rivals.Of(call.Server).Make(1 + i * 5, 2 + i / 4);
                    entrant.ContestTeam = i % Teams + 1;
                    world.Entrants.Add(entrant);
                }
            return world.Entrants.Concat(call.Server.Users.Select(u => u.Role).Where(r => r != null && SignedUp(call, r))).ToList();
        }

        static ContestRoleInfo Info(Call call, RoleState role) => new ContestRoleInfo
        {
            roleKey = role.Key, roleName = role.Name, clubName = string.Empty, clubFlag = string.Empty, roleLevel = role.Lv, roleVip = role.VipLv, image = role.Image,
            battlevalue = role.FightPower(), heroInfoList = Rivals.Info(role, 0).arenaHeroList,
            bettingCount = BetsOn(call, role).Sum(b => b.bettingCount),
            betting = BetsOn(call, role).GroupBy(b => b.bettype).Select(g => new ContestBetting { bettingUid = role.Key, bettype = g.Key, bettingCount = g.Sum(b => b.bettingCount) }).ToList()
        };

        // A role's bets of today's contest; those of an earlier day are gone.
        static List<ContestBetting> Bets(Call call, RoleState role) =>
            role.ContestBetDay == ContestWorld.Of(call.Server).Now.Date ? role.ContestBets : new List<ContestBetting>();

        // Today's bets of all roles on this one.
        static IEnumerable<ContestBetting> BetsOn(Call call, RoleState role) =>
            call.Server.Users.Select(u => u.Role).Where(r => r != null).SelectMany(r => Bets(call, r)).Where(b => b.bettingUid == role.Key);

        // The audition rounds begun by now and not yet fought: each against the entrants in turn, kept as a replay.
        static void Fight(Call call, RoleState role)
        {
            (int status, int round, _) = Phase(ContestWorld.Of(call.Server).Now);
            int begun = status == RoundFought || status == RoundShown ? round : status >= AuditionEnd && status != Closed ? Rounds : 0;
            List<RoleState> entrants = Field(call).Where(r => r != role).ToList();
            for (int k = role.ContestBattles.Count + 1; k <= begun; k++)
            {
                RoleState other = entrants[(k - 1) % entrants.Count];
                Rivals.Of(call.Server).Fight(role, other, out bool won, out long report);
                role.ContestBattles.Add(new ContestBattleInfo
                {
                    stage = 1, round = k, group = role.ContestTeam, winuid = won ? role.Key : other.Key, battleinfoid = report,
                    contestRoleList = { Info(call, role), Info(call, other) }
                });
            }
        }
    }
}
