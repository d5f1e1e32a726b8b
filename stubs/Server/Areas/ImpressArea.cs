// Stand-in for the game's servers: worship and ballot (ImpressCGMessage). Once a day a role worships the strongest
// player of the server (the power board) for constantTemplateVO's worshipReward of silver, which earns it a ballot: a
// code drawn from 1 to 9999; the ballots of all players are ranked by code, highest first, and the best holds the top.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ImpressArea : Area
    {
        public const int FunctionWorship = (int)EmFunctionID.Impress;
        public const int NotOpen = -5601, Worshipped = -5602, NoBallot = -5603;
        static readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_Worship, call => ShowWorship(call));
            server.On(NetMessageType.CG_Worship, call =>
            {
                RoleState role = call.Role;
                if (!role.OpenFunctions().Contains(FunctionWorship)) { Goods.Refuse(call, NotOpen); return; }
                if (role.Worshipped > 0) { Goods.Refuse(call, Worshipped); return; }
                role.Worshipped++;
                Goods.Give(call, (int)EItemType.Silver, 0, Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "worshipReward"));
                call.Reply(NetMessageType.GC_Worship, new GC_Worship_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Show_Ballot, call => ShowBallot(call, server));
            server.On(NetMessageType.CG_Ballot, call =>
            {
                RoleState role = call.Role;
                if (!CanBallot(role)) { Goods.Refuse(call, NoBallot); return; }
                int code;
                List<BallotBean> all = Ballots(server).Select(b => b.ballot).ToList();
                do code = random.Next(1, 10000);
                while (all.Exists(b => b.BallotCode == code));
                role.Ballots.Add(new BallotBean { BallotCode = code, time = StandIn.Now.ToUnixTimeMilliseconds() });
                call.Reply(NetMessageType.GC_Ballot, new GC_Ballot_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Show_Ranks, call =>
            {
                List<(RoleState role, BallotBean ballot)> ranked = Ballots(server);
                GC_Show_Ranks_Msg ranks = new GC_Show_Ranks_Msg { feedback = 1000, isBest = ranked.Count > 0 && ranked[0].role == call.Role ? 1 : 0 };
                for (int i = 0; i < ranked.Count && i < RankArea.BoardSize; i++)
                    ranks.BallotsList.Add(new BallotRankBean { name = ranked[i].role.Name, BallotCode = ranked[i].ballot.BallotCode, rank = i + 1 });
                call.Reply(NetMessageType.GC_Show_Ranks, ranks.Write);
            });
        }

        static bool CanBallot(RoleState role) => role.Ballots.Count < role.Worshipped;

        static void ShowWorship(Call call) =>
            call.Reply(NetMessageType.GC_Show_Worship, new GC_Show_Worship_Msg { feedback = 1000, useWorship = call.Role.Worshipped, canBallot = CanBallot(call.Role) ? 1 : 0 }.Write);

        static void ShowBallot(Call call, StandIn server)
        {
            List<(RoleState role, BallotBean ballot)> ranked = Ballots(server);
            GC_Show_Ballot_Msg show = new GC_Show_Ballot_Msg { feedback = 1000, canBallot = CanBallot(call.Role) ? 1 : 0, isBest = ranked.Count > 0 && ranked[0].role == call.Role ? 1 : 0 };
            foreach (BallotBean ballot in call.Role.Ballots)
                show.BallotsList.Add(new BallotBean { BallotCode = ballot.BallotCode, rank = ranked.FindIndex(r => r.ballot == ballot) + 1, time = ballot.time });
            call.Reply(NetMessageType.GC_Show_Ballot, show.Write);
        }

        // All players' ballots, the highest code first.
        static List<(RoleState role, BallotBean ballot)> Ballots(StandIn server) =>
            RankArea.Players(server).SelectMany(p => p.Ballots.Select(b => (p, b))).OrderByDescending(x => x.b.BallotCode).ToList();
    }
}
