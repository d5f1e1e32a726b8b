// Stand-in for the game's servers: the beginners' guide's progress, as the client saves it (the forced group and its
// step), given back when the role loads (RoleArea's GC_Load_Newguide). The client ends the newbie battle (wave 100001)
// itself, its win panel showing BeginnersGuideLogic.GetNewbeWaveRewards (5 lord exp, 10 diamonds), and saves the win
// as the guide's next step (520, 2): the role gets those rewards when its guide first gets there.
namespace ServerStandIn
{
    public class NewguideArea : Area
    {
        internal const int Group = 520, StepAfterWin = 2;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Sync_Newguide, call =>
            {
                RoleState role = call.Role;
                bool wonBefore = PastWin(role.GuideStep, role.GuideDetailedStep);
                role.GuideStep = call.Reader.readInt();
                role.GuideDetailedStep = call.Reader.readInt();
                if (wonBefore || !PastWin(role.GuideStep, role.GuideDetailedStep)) return;
                role.GainExp(call, 5);
                Goods.Give(call, (int)EItemType.Diamond, 0, 10);
            });
        }

        static bool PastWin(int step, int detailed) => step > Group || step == Group && detailed >= StepAfterWin;
    }
}
