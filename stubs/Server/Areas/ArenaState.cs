// Stand-in for the game's servers: what the arena keeps of a role: its best rank, the cooldown after a lost challenge,
// the top ranks it worshipped today, and how often it was worshipped.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int ArenaBestRank;
        public long ArenaLoseCdUntil;
        public readonly List<int> ArenaWorshipped = new List<int>();
        public DateTime ArenaWorshipDay;
        public int ArenaWorshipNum;
    }
}
