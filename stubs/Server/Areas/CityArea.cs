// Stand-in for the game's servers: what the main city asks on entry (jobs.md "City-entry preloads"), answered with a
// role's own state; a new role has no red points or broadcasts yet. The rest of the preloads
// ask for functions that open at higher levels, and come with their jobs.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class CityArea : Area
    {
        public override void Register(StandIn server)
        {
            server.Loading.Add(call => call.Reply(NetMessageType.GC_Get_AdvFigure, new GC_Get_AdvFigure_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Red_Point, call => call.Reply(NetMessageType.GC_Red_Point, new GC_Red_Point_Msg { feedback = 1000 }.Write));
        }
    }
}
