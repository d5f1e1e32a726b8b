// Stand-in for the game's servers: what the recruit server keeps of a role: how often it drew in each pool, and when
// each recruit (PubFreeTemplateVO) is free again.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        // Pool (PubFreeTemplateVO.recruitType) → draws made.
        public readonly Dictionary<int, int> Draws = new Dictionary<int, int>();
        // Recruit id → the time (ms) it is free again; absent: free now.
        public readonly Dictionary<int, long> FreeAgain = new Dictionary<int, long>();
    }
}
