// Stand-in for the game's servers: the replay of a kept PvP fight (Rivals.Reports): the fight again, with its result as a
// replay's (35 when the side that attacked won, 36 when it lost).
namespace ServerStandIn
{
    public class PvpArea : Area
    {
        public const int NoSuchReport = -2740;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_PVP_Battle_Report, call =>
            {
                if (!Rivals.Of(call.Server).Reports.TryGetValue(call.Reader.readLong(), out GC_PVP_Battle_Msg battle))
                {
                    Goods.Refuse(call, NoSuchReport);
                    return;
                }
                call.Reply(NetMessageType.GC_PVP_Battle, battle.Write);
                call.Reply(NetMessageType.GC_Grab_Result, Rivals.Result(battle.iswin == 1 ? 35 : 36, new System.Collections.Generic.List<RewardData>()).Write);
            });
        }
    }
}
