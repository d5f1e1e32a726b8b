// Stand-in for the game's servers: what the world boss server keeps of a role: the day's fights taken and bought.
using System;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public DateTime WorldBossDay;
        public int WorldBossUsed, WorldBossBought;

        // Starts the day's count afresh on a new day.
        public void WorldBossToday()
        {
            if (WorldBossDay == DateTime.Today) return;
            WorldBossDay = DateTime.Today;
            WorldBossUsed = WorldBossBought = 0;
        }
    }
}
