// Stand-in for the game's servers: the daily sign-in. A role signs in once a day on the seven-day calendar, which starts
// again after its seventh day; a sign-in gives the silver of its day (SilverPerDay times the day) and counts for the
// daily task. The calendar's progress is the day of today's sign-in.
namespace ServerStandIn
{
    public class SignInArea : Area
    {
        public const int AlreadySigned = -4401, SilverPerDay = 1000;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_SignIn, call =>
            {
                GC_Show_SignIn_Msg show = new GC_Show_SignIn_Msg { feedback = 1000 };
                show.signInList.Add(Info(call.Role));
                call.Reply(NetMessageType.GC_Show_SignIn, show.Write);
            });
            server.On(NetMessageType.CG_SignIn, call =>
            {
                int type = call.Reader.readInt();
                RoleState role = call.Role;
                SignInInfo info = Info(role);
                if (info.status == (int)EmSigInStatus.SignedIn || type != info.type)
                {
                    call.Reply(NetMessageType.GC_SignIn, new GC_SignIn_Msg { feedback = AlreadySigned }.Write);
                    return;
                }
                role.SignedDays++;
                role.LastSignDay = RoleState.Today;
                info = Info(role);
                call.Reply(NetMessageType.GC_SignIn, new GC_SignIn_Msg { feedback = 1000, signInInfo = info }.Write);
                TaskArea.Give(call, new System.Collections.Generic.List<RewardData> { new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = SilverPerDay * info.progress } });
                TaskArea.Did(call, TaskArea.DailySignIn);
            });
        }

        static SignInInfo Info(RoleState role)
        {
            bool today = role.LastSignDay == RoleState.Today;
            int day = today ? role.SignedDays : role.SignedDays + 1;
            return new SignInInfo
            {
                type = (int)EmSignInType.sevenDays, status = (int)(today ? EmSigInStatus.SignedIn : EmSigInStatus.UnSignedIn), progress = (day - 1) % 7 + 1
            };
        }
    }
}
