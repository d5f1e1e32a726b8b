// Stand-in for the game's servers: the key exchange, the server time and leaving the game.
using System;

namespace ServerStandIn
{
    public class SystemArea : Area
    {
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            // Key material for DataHelper; checkLogin answers encode = 0, so no body is encoded with it.
            server.On(NetMessageType.CG_Key, call => call.Reply(NetMessageType.GC_Key, new GC_Key_Msg
            {
                feedback = 1000, b1 = random.NextInt64(), pq = random.NextInt64(), e = 65537, d = random.NextInt64()
            }.Write));
            server.On(NetMessageType.CG_Sys_GetTime, Time);
            server.Loading.Add(Time);
            server.On(NetMessageType.CG_Sys_Exit, call => { });
        }

        static void Time(Call call) =>
            call.Reply(NetMessageType.GC_System_Time, new GC_System_Time_Msg { feedback = 1000, time = StandIn.Now.ToUnixTimeMilliseconds() }.Write);
    }
}
