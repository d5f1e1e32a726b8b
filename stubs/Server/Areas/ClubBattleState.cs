// Stand-in for the game's servers: what the club battle keeps of a club: the level chosen (ClubLevelTemplateVO), its
// castles' state, the heroes members sent to help in them and the inspires, and the first club to pass each level.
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
    }

    public partial class Club
    {
        public int BattleLevel;
        public readonly Dictionary<int, ClubCastleInfo> Castles = new Dictionary<int, ClubCastleInfo>();
        public readonly List<CastleHelp> Helpers = new List<CastleHelp>();
    }

    public partial class ClubWorld
    {
        public readonly Dictionary<int, Club> FirstKills = new Dictionary<int, Club>();
    }
}
