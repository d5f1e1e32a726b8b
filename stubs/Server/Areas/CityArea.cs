// Stand-in for the game's servers: what the main city asks on entry (jobs.md "City-entry preloads"), answered with a
// role's own state; a new role has no red points, sign-ins, broadcasts or growth fund yet, and a free draw of each
// recruit. The rest of the preloads ask for functions that open at higher levels, and come with their jobs.
using System.Collections.Generic;

namespace ServerStandIn
{
    public class CityArea : Area
    {
        public override void Register(StandIn server)
        {
            server.Loading.Add(Physical);
            server.Loading.Add(call => call.Reply(NetMessageType.GC_Get_AdvFigure, new GC_Get_AdvFigure_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Show_Physical, Physical);
            server.On(NetMessageType.CG_Red_Point, call => call.Reply(NetMessageType.GC_Red_Point, new GC_Red_Point_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Show_SignIn, call => call.Reply(NetMessageType.GC_Show_SignIn, new GC_Show_SignIn_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Get_SystemBroadcastList, call =>
                call.Reply(NetMessageType.GC_Get_SystemBroadcastList, new GC_Get_SystemBroadcastList_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Show_LevelUpFund, call => call.Reply(NetMessageType.GC_Show_LevelUpFund, new GC_Show_LevelUpFund_Msg { feedback = 1000 }.Write));
            server.On(NetMessageType.CG_Show_SpecialPriceShop, call =>
                call.Reply(NetMessageType.GC_Show_SpecialPriceShop, new GC_Show_SpecialPriceShop_Msg { feedback = 1000, shopType = call.Reader.readInt() }.Write));
            server.On(NetMessageType.CG_Show_Recruit, call =>
            {
                GC_Show_Recruit_Msg recruit = new GC_Show_Recruit_Msg { feedback = 1000 };
                foreach (EmRecruitType type in new[] { EmRecruitType.Junior, EmRecruitType.Senior, EmRecruitType.Top })
                    recruit.recruitList.Add(new RecruitInfo { recruitId = (int)type });
                call.Reply(NetMessageType.GC_Show_Recruit, recruit.Write);
            });
        }

        static void Physical(Call call)
        {
            RoleState role = call.Role;
            if (role.Physical < 0)
            {
                Dictionary<string, string> level = Tables.Rows("PlayerExpTemplateVODataCenter").Find(row => row["lv"] == role.Lv.ToString());
                role.Physical = int.Parse(level["physical"]);
                role.Energy = int.Parse(level["energy"]);
            }
            call.Reply(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { feedback = 1000, physicalInfo = new PhysicalInfo { physical = role.Physical, energy = role.Energy } }.Write);
        }
    }
}
