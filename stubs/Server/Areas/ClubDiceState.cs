// Stand-in for the game's servers: what the club dice keep: of a role its rolls and changes left today, the roll on
// the table (status 1 until it is settled) and its best settled count; of a club the hero images its members settled.
namespace ServerStandIn
{
    public partial class RoleState
    {
        public int DiceTimes = -1;
        public int DiceChanges;
        public int DicePaidChanges;
        public int DiceStatus;
        public int DiceImages;
        public int DiceSettledImages;
        public int DiceBest = -1;
    }

    public partial class Club
    {
        public int DiceImages;
    }
}
