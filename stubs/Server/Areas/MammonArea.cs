// Stand-in for the game's servers: betting on the god of wealth, open for Days days from the server's start. The n-th
// bet of a role costs mammonTemplateVO n's useUp diamonds and wins diamonds from one of its ranges, picked by weight;
// a role has as many bets as its VIP level's mammon privilege. The client takes the cost and adds the win to its own
// diamonds (BettingLogic.ChangeRoleDiamond), so the server's answer carries the win alone (a refused bet sends the
// role's diamonds back). Every bet goes into the server's list of bets, which goes to the role with its win.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class MammonArea : Area
    {
        public const int Ended = -4701, NoBetsLeft = -4702, DiamondNotEnough = -4703, Days = 3;
        static readonly Dictionary<StandIn, List<Rolemammon>> bets = new Dictionary<StandIn, List<Rolemammon>>();
        readonly DateTimeOffset opened = StandIn.Now;
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            bets[server] = new List<Rolemammon>();
            server.Loading.Add(Info);
            server.On(NetMessageType.CG_Mammon_Broad, Broad);
            server.On(NetMessageType.CG_Mammon_Betting, call =>
            {
                RoleState role = call.Role;
                Dictionary<string, string> bet = Goods.Row("mammonTemplateVODataCenter", "ID", role.MammonBets + 1);
                int feedback = Left() <= 0 ? Ended : bet == null || BetsLeft(role) <= 0 ? NoBetsLeft : role.Diamond < Goods.Int(bet, "useUp") ? DiamondNotEnough : 1000;
                if (feedback != 1000)
                {
                    call.Reply(NetMessageType.GC_Mammon_Betting, new GC_Mammon_Betting_Msg { feedback = feedback }.Write);
                    Goods.SendRes(call);
                    return;
                }
                int total = 0, range = 1;
                for (int i = 1; i <= 5; i++) total += Goods.Int(bet, "weight" + i);
                for (int pick = random.Next(total); pick >= Goods.Int(bet, "weight" + range); range++) pick -= Goods.Int(bet, "weight" + range);
                int won = random.Next(Goods.Int(bet, "lowerLimit" + range), Goods.Int(bet, "upperLimit" + range) + 1);
                role.MammonBets++;
                role.MammonWon += won;
                role.Diamond += won - Goods.Int(bet, "useUp");
                bets[call.Server].Add(new Rolemammon { name = role.Name, diamond = won, time = StandIn.Now.ToUnixTimeMilliseconds() });
                call.Reply(NetMessageType.GC_Mammon_Betting, new GC_Mammon_Betting_Msg { feedback = 1000, diamond = won }.Write);
                Info(call);
                Broad(call);
                TaskArea.Did(call, TaskArea.DailyBetting);
            });
        }

        static void Broad(Call call)
        {
            GC_Mammon_Broad_Msg list = new GC_Mammon_Broad_Msg { feedback = 1000 };
            list.mammonList.AddRange(bets[call.Server]);
            call.Reply(NetMessageType.GC_Mammon_Broad, list.Write);
        }

        long Left() => Math.Max(0, (long)(opened.AddDays(Days) - StandIn.Now).TotalMilliseconds);

        static int BetsLeft(RoleState role) =>
            Math.Max(0, Goods.Int(Goods.Row("VipPrivilegeTemplateVODataCenter", "vipLv", role.VipLv), "mammon") - role.MammonBets);

        void Info(Call call) => call.Reply(NetMessageType.GC_Get_MammonInfo, new GC_Get_MammonInfo_Msg
        {
            feedback = 1000, status = 1, surplustime = Left(), surpluscount = BetsLeft(call.Role), totaldiamond = call.Role.MammonWon
        }.Write);
    }
}
