// Stand-in for the game's servers: a user of the login server (a guest device or an account) and its role on the game
// server, kept while the server runs.
namespace ServerStandIn
{
    public class User
    {
        public long Id;
        public string Code;
        public bool Guest;
        public RoleState Role;
    }
}
