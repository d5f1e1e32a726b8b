// Stand-in for the game's servers: what the task server keeps of a role: the main tasks it has delivered, and the day's
// daily tasks (their counts, which rewards it took, its points and the point chests it opened; a day starts at 05:00).
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly HashSet<int> TasksDone = new HashSet<int>();
        public readonly Dictionary<int, int> DailyCounts = new Dictionary<int, int>();
        public readonly HashSet<int> DailyTaken = new HashSet<int>();
        public readonly List<int> DailyChests = new List<int>();
        public int DailyPoints;
        DateTime dailyDay;

        // Starts a new day's daily tasks when the day has turned.
        public void DailyToday()
        {
            DateTime day = StandIn.Now.LocalDateTime.AddHours(-5).Date;
            if (dailyDay == day) return;
            dailyDay = day;
            DailyCounts.Clear();
            DailyTaken.Clear();
            DailyChests.Clear();
            DailyPoints = 0;
        }
    }
}
