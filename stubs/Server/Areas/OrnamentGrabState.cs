// Stand-in for the game's servers: what the grab field keeps of a role: the end of its truce (milliseconds since the
// epoch; none while in the past) and the rivals it was last offered.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public long NoWarUntil;
        public readonly List<RoleState> GrabRivals = new List<RoleState>();
    }
}
