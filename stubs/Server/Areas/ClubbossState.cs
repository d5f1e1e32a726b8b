// Stand-in for the game's servers: what the club boss keeps: of a club the boss's level and the hp it has left, its
// members' damage to it, the levels killed and the warehouse of the drops; of a role its fights and purchases today
// and the level rewards it took.
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class Club
    {
        public int BossLv = 1;
        public long BossHp = -1;
        public readonly Dictionary<RoleState, long> BossHurt = new Dictionary<RoleState, long>();
        public readonly List<ClubBossItem> Warehouse = new List<ClubBossItem>();
        public long NextItemKey = 1;
    }

    public partial class RoleState
    {
        public int BossTimes = -1;
        public int BossBought;
        public readonly List<int> BossFirstRewards = new List<int>();
        public readonly List<int> BossRepeatRewards = new List<int>();
    }
}
