// Stand-in for the game's servers: what the mall keeps of a role: per good of the shops (PvPshopTemplateVO by ID) the
// number bought today and the number bought at a rising price, and the day they count for.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly Dictionary<int, MallInfo> Mall = new Dictionary<int, MallInfo>();
        public DateTime MallDay;
    }
}
