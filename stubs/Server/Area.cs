// Stand-in for the game's servers: one area of the server's work. Each class deriving from Area is made once when the
// server starts, and registers its pages (StandIn.Page) and its CG ids (StandIn.On) in Register.
namespace ServerStandIn
{
    public abstract class Area
    {
        public abstract void Register(StandIn server);
    }
}
