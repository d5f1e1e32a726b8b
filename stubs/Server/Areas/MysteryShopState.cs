// Stand-in for the game's servers: what the mystery shop keeps of a role: the goods on show and which are bought, the
// paid refreshes used today, the free refreshes held and when the last one was gained.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly List<MysteryShopInfo> MysteryGoods = new List<MysteryShopInfo>();
        public int MysteryPaidRefreshes, MysteryFreeRefreshes = -1;
        public long MysteryFreeSince;
        public DateTime MysteryDay;
    }
}
