// Stand-in for the game's servers: the world chat and the broadcast pool, shared by every role while the server runs,
// and what each role has been sent of them; a role's free horn messages of the day (the day starts at 05:00).
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public int ChatSent, BroadcastsSent;
        public int FreeTalksUsed;
        public DateTime FreeTalkDay;

        public int FreeTalks()
        {
            DateTime day = StandIn.Now.LocalDateTime.AddHours(-5).Date;
            if (FreeTalkDay != day)
            {
                FreeTalkDay = day;
                FreeTalksUsed = 0;
            }
            return Math.Max(0, Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "freetalknum") - FreeTalksUsed);
        }
    }

    public static class BroadcastState
    {
        public static readonly List<WorldOut> Chat = new List<WorldOut>();
        public static readonly List<Broadcast> Pool = new List<Broadcast>();

        // A player broadcast of each messageTemplateVO row of that trigger whose otherid names the thing (a hero, a
        // wave ...): "name<vip>" and the thing's text (a "$"-prefixed text key) as its parameters, valid for an hour.
        public static void Trigger(int trigger, int otherId, RoleState role, string thing)
        {
            long now = StandIn.Now.ToUnixTimeMilliseconds();
            lock (Pool)
                foreach (Dictionary<string, string> row in Tables.Rows("messageTemplateVODataCenter"))
                    if (Goods.Int(row, "theTrigger") == trigger && Array.IndexOf(row["otherid"].Split('|'), otherId.ToString()) >= 0
                        && role.VipLv >= Goods.Int(row, "startVip") && role.VipLv <= Goods.Int(row, "endVip"))
                    {
                        Broadcast broadcast = new Broadcast
                        {
                            type = (int)EmBroadcastType.EmBroadcastTypePlayer, priority = Goods.Int(row, "priority"), triggerid = row["messageTriggerID"],
                            count = 1, createtime = now, invalidtime = now + 3600000
                        };
                        broadcast.paramList.Add(new BroadcastParam { param = role.Name + "<" + role.VipLv + ">" });
                        broadcast.paramList.Add(new BroadcastParam { param = thing });
                        Pool.Add(broadcast);
                    }
        }
    }
}
