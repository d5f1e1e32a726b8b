// Stand-in for the game's servers: the beginners' guide's progress, as the client saves it (the forced group and its
// step), given back when the role loads (RoleArea's GC_Load_Newguide).
namespace ServerStandIn
{
    public class NewguideArea : Area
    {
        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Sync_Newguide, call =>
            {
                call.Role.GuideStep = call.Reader.readInt();
                call.Role.GuideDetailedStep = call.Reader.readInt();
            });
        }
    }
}
