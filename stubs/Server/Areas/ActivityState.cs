// Stand-in for the game's servers: what the operation activities keep of a role: how often it made each exchange
// (activity id, exchange item id), the day the daily ones were last counted, and the star gift bags it took.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly Dictionary<KeyValuePair<int, int>, int> Exchanged = new Dictionary<KeyValuePair<int, int>, int>();
        public DateTime ExchangeDay;
        public readonly HashSet<int> StarBagsTaken = new HashSet<int>();
    }
}
