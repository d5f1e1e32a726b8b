// Stand-in for the game's servers: what the limited-time recruit event keeps of a role: its score and the score boxes
// it has taken.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int LimitScore;
        public readonly HashSet<int> LimitBoxesTaken = new HashSet<int>();
    }
}
