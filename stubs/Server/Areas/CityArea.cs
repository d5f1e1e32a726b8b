// Stand-in for the game's servers: what the main city asks on entry that no other area answers: the red points; the
// stand-in keeps none, so the list is empty.

namespace ServerStandIn
{
    public class CityArea : Area
    {
        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Red_Point, call => call.Reply(NetMessageType.GC_Red_Point, new GC_Red_Point_Msg { feedback = 1000 }.Write));
        }
    }
}
