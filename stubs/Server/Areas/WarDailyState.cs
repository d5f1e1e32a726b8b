// Stand-in for the game's servers: what the daily instance server keeps of a role: the day's challenges taken, the
// instance type whose battle it has started, and its heroes' places per instance type.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public DateTime DailyDay;
        public int DailyUsed;
        public int DailyStartedType;
        public readonly Dictionary<int, List<HeroXYInfo>> DailyHeroPlaces = new Dictionary<int, List<HeroXYInfo>>();

        public int DailyChallengesUsed()
        {
            if (DailyDay != DateTime.Today)
            {
                DailyDay = DateTime.Today;
                DailyUsed = 0;
            }
            return DailyUsed;
        }
    }
}
