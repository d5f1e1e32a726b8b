// Stand-in for the game's servers: what the special-price shop keeps of a role: the goods it bought in the current sale
// period.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly HashSet<int> SpecialPriceBought = new HashSet<int>();
        public long SpecialPricePeriod;
    }
}
