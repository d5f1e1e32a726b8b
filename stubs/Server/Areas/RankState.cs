// Stand-in for the game's servers: what the ranking server keeps of a role: its ranking tier (RoleWarBean.rankLv, 1 to 3,
// the low, middle and high boards), and the values it is ranked by.
using System.Linq;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int RankLv = 1;

        // The role's power: its lineup's heroes' power (all its heroes while none is in the lineup).
        public long FightPower()
        {
            var lineup = Heroes.Where(h => Lineup.ContainsValue(h.key)).ToList();
            return (lineup.Count > 0 ? lineup : Heroes).Sum(h => h.fightPower);
        }
    }
}
