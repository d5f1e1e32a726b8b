// Stand-in for the game's servers: stamina and energy. A new role starts full (its level's PlayerExpTemplateVO values);
// below the level's cap each recovers a point every physicalRecoverTime / energyRecoverTime minutes (constantTemplateVO);
// once in each daily window of strengthResumeTemplateVO the role may take the window's free stamina.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class PhysicalArea : Area
    {
        public const int FreePhysicalNotNow = -1719;

        public override void Register(StandIn server)
        {
            server.Loading.Add(Show);
            server.On(NetMessageType.CG_Show_Physical, Show);
            server.On(NetMessageType.CG_Free_Add_Physical, call =>
            {
                RoleState role = call.Role;
                if (role.FreePhysicalDay != DateTime.Today) role.FreePhysicalStatus = 0;
                long time = (long)StandIn.Now.LocalDateTime.TimeOfDay.TotalMilliseconds;
                Dictionary<string, string> window = Tables.Rows("strengthResumeTemplateVODataCenter").Find(row =>
                    long.Parse(row["resumeStartTime"]) <= time && long.Parse(row["resumeEndTime"]) >= time);
                if (window == null || Goods.Int(window, "ID") <= role.FreePhysicalStatus)
                {
                    call.Reply(NetMessageType.GC_Free_Add_Physical, new GC_Free_Add_Physical_Msg { feedback = FreePhysicalNotNow }.Write);
                    return;
                }
                role.FreePhysicalStatus = Goods.Int(window, "ID");
                role.FreePhysicalDay = DateTime.Today;
                Add(call, Goods.Int(window, "resumeNum"), 0);
                call.Reply(NetMessageType.GC_Free_Add_Physical, new GC_Free_Add_Physical_Msg { feedback = 1000 }.Write);
            });
        }

        static void Show(Call call) =>
            call.Reply(NetMessageType.GC_Show_Physical, new GC_Show_Physical_Msg { feedback = 1000, physicalInfo = Info(call.Role) }.Write);

        // Adds stamina and energy (negative: takes them) past the caps, and sends the new values.
        public static void Add(Call call, int physical, int energy)
        {
            Info(call.Role);
            call.Role.Physical += physical;
            call.Role.Energy += energy;
            call.Reply(NetMessageType.GC_Update_Physical, new GC_Update_Physical_Msg { feedback = 1000, physicalInfo = Info(call.Role) }.Write);
        }

        // The role's stamina and energy as of now, with the milliseconds to each one's next point (0: at or over the cap).
        public static PhysicalInfo Info(RoleState role)
        {
            Dictionary<string, string> level = Goods.Row("PlayerExpTemplateVODataCenter", "lv", role.Lv);
            Dictionary<string, string> constant = Tables.Rows("constantTemplateVODataCenter")[0];
            long now = StandIn.Now.ToUnixTimeMilliseconds();
            if (role.Physical < 0)
            {
                role.Physical = Goods.Int(level, "physical");
                role.Energy = Goods.Int(level, "energy");
            }
            long physicalNext = Recover(ref role.Physical, ref role.PhysicalSince, Goods.Int(level, "physical"), Goods.Int(constant, "physicalRecoverTime") * 60000L, now);
            long energyNext = Recover(ref role.Energy, ref role.EnergySince, Goods.Int(level, "energy"), Goods.Int(constant, "energyRecoverTime") * 60000L, now);
            return new PhysicalInfo
            {
                physical = role.Physical, physicalChangeTime = physicalNext, energy = role.Energy, energyChangeTime = energyNext,
                freeAddPhysicalStatus = role.FreePhysicalDay == DateTime.Today ? role.FreePhysicalStatus : 0
            };
        }

        static long Recover(ref int value, ref long since, int cap, long interval, long now)
        {
            if (value >= cap || interval <= 0 || since == 0)
            {
                since = now;
                return value >= cap || interval <= 0 ? 0 : interval;
            }
            long points = (now - since) / interval;
            value = (int)Math.Min(cap, value + points);
            since += points * interval;
            if (value >= cap) return 0;
            return interval - (now - since);
        }
    }
}
