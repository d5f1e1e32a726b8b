// Stand-in for the game's servers: what the club battle keeps of a club: the level chosen (ClubLevelTemplateVO), its
// castles' state and the hp their lords have left, the heroes members sent to help in them, their lineups there and the
// inspires; of the server the first club to take a castle (kill its lord) of each level.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class CastleHelp
    {
        public RoleState Role;
        public int CastleId;
        public HeroAttributeBean Hero;
        public int Inspires;
        public int Complete;
        // The castle's guards' fight (PvE) taken and not yet reported.
        public bool GuardsFight;
        public readonly List<HeroXYInfo> PveLineup = new List<HeroXYInfo>();
        public readonly List<HeroXYInfo> PvpLineup = new List<HeroXYInfo>();
    }

    public partial class Club
    {
        public int BattleLevel;
        public readonly Dictionary<int, ClubCastleInfo> Castles = new Dictionary<int, ClubCastleInfo>();
        public readonly List<CastleHelp> Helpers = new List<CastleHelp>();
        public readonly Dictionary<int, long> LordHp = new Dictionary<int, long>();
    }

    public partial class ClubWorld
    {
        public readonly Dictionary<int, Club> FirstKills = new Dictionary<int, Club>();
    }
}
