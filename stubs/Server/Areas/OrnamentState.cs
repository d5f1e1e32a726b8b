// Stand-in for the game's servers: what the ornament server keeps of a role: its ornaments (OrnamentsInfo: level, exp,
// refine level, the hero wearing it) and its ornament chips.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly List<OrnamentsInfo> Ornaments = new List<OrnamentsInfo>();
        public readonly List<OrnamentsChipInfo> OrnamentChips = new List<OrnamentsChipInfo>();

        public OrnamentsInfo Ornament(long key) => Ornaments.Find(o => o.key == key);
    }
}
