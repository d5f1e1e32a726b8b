// Stand-in for the game's servers: what the worship keeps of a role: whether it has worshipped today, and its ballots
// (each a code drawn after a worship).
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int Worshipped;
        public readonly List<BallotBean> Ballots = new List<BallotBean>();
    }
}
