// Stand-in for the game's servers: what the sign-in server keeps of a role: how many days it has signed in, and the
// day it last did (a day starts at 05:00).
using System;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int SignedDays;
        public DateTime LastSignDay;

        public static DateTime Today => StandIn.Now.LocalDateTime.AddHours(-5).Date;
    }
}
