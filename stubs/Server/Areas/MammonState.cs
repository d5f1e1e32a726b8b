// Stand-in for the game's servers: what the god-of-wealth event keeps of a role: its bets and what they won.
namespace ServerStandIn
{
    public partial class RoleState
    {
        public int MammonBets;
        public int MammonWon;
    }
}
