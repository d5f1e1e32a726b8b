// Stand-in for the game's servers: what the main city keeps of a role (stamina and energy).
namespace ServerStandIn
{
    public partial class RoleState
    {
        // -1 until the role is first shown in the city: then the level's full stamina and energy.
        public int Physical = -1;
        public int Energy = -1;
    }
}
