// Stand-in for the game's servers: what the treasure hunt keeps of a role: its luck and when it last grew, the lucky
// prop it draws for and the prop refreshes used today, and per lottery the daily free draws left and when the next free
// draw comes.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int Luck, LuckyPropsId, LuckyPropRefreshes;
        public long LuckLastTime;
        public readonly Dictionary<int, LotteryInfo> Lotteries = new Dictionary<int, LotteryInfo>();
        // Lottery → when its next free draw comes (ms).
        public readonly Dictionary<int, long> LotteryFreeAt = new Dictionary<int, long>();
        public DateTime LotteryDay;
    }
}
