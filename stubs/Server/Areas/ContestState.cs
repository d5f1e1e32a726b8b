// Stand-in for the game's servers: the competition's day, read from CompetitionConstantsTemplateVO (milliseconds of the
// day): sign-up, its end, eleven audition rounds of roundTime (the first half of a round fought, the second shown),
// the wait for the betting, betting and buffs, the final, then the settlement; before the sign-up it is closed. The
// day runs on the servers' one clock (StandIn.Now). What it keeps of the server: the made-up entrants and the day's knockout. What it keeps of a
// role: the day it signed up and its team, its audition battles, the bets it placed and their day, its buff.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace ServerStandIn
{
    public class ContestWorld
    {
        static readonly ConditionalWeakTable<StandIn, ContestWorld> worlds = new ConditionalWeakTable<StandIn, ContestWorld>();
        public readonly List<RoleState> Entrants = new List<RoleState>();
        public readonly List<ContestBattleInfo> Knockout = new List<ContestBattleInfo>();
        public DateTime KnockoutDay;

        public static ContestWorld Of(StandIn server) => worlds.GetValue(server, s => new ContestWorld());

        public DateTime Now => StandIn.Now.LocalDateTime;
    }

    public partial class RoleState
    {
        public DateTime ContestDay;
        public int ContestTeam;
        public readonly List<ContestBattleInfo> ContestBattles = new List<ContestBattleInfo>();
        public readonly List<ContestBetting> ContestBets = new List<ContestBetting>();
        public DateTime ContestBetDay;
        public int ContestBuff;
    }
}
