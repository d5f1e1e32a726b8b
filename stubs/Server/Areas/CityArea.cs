// Stand-in for the game's servers: what the main city asks on entry (jobs.md "City-entry preloads") that no job's area
// answers: the red points, and the promotion figures sent while a role loads; the stand-in keeps neither, so both are
// empty lists.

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
