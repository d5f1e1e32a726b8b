// Stand-in for the game's servers: the harem. An interaction (interactionTimes a day) adds likingDegree to a heroine's
// favor; a gift takes one giftId item and adds giftLiking (HaremConstantTemplateVO).
using System.Collections.Generic;

namespace ServerStandIn
{
    public class HaremArea : Area
    {
        public const int NoHeroine = -3050, NoInteractionLeft = -3051, NoGift = -3052;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_Harem_Info, call =>
            {
                List<Harem> harems = call.Role.Harems();
                call.Reply(NetMessageType.GC_Show_Harem_Info, new GC_Show_Harem_Info_Msg { feedback = 1000, interactNum = call.Role.Interactions, harems = harems }.Write);
            });
            server.On(NetMessageType.CG_Harem_Interact, call =>
            {
                RoleState role = call.Role;
                int id = call.Reader.readInt();
                Dictionary<string, string> constant = Tables.Rows("HaremConstantTemplateVODataCenter")[0];
                int feedback = !role.Harems().Exists(h => h.haremId == id) ? NoHeroine : role.Interactions >= Goods.Int(constant, "interactionTimes") ? NoInteractionLeft : 1000;
                if (feedback != 1000)
                {
                    call.Reply(NetMessageType.GC_Harem_Interact, new GC_Harem_Interact_Msg { feedback = feedback }.Write);
                    return;
                }
                role.Interactions++;
                call.Reply(NetMessageType.GC_Harem_Interact, new GC_Harem_Interact_Msg { feedback = 1000, harems = role.Court(id, Goods.Int(constant, "likingDegree")) }.Write);
            });
            server.On(NetMessageType.CG_Harem_Award, call =>
            {
                RoleState role = call.Role;
                int id = call.Reader.readInt();
                Dictionary<string, string> constant = Tables.Rows("HaremConstantTemplateVODataCenter")[0];
                int feedback = !role.Harems().Exists(h => h.haremId == id) ? NoHeroine
                    : !Goods.Pay(call, (int)EItemType.NormalItem, Goods.Int(constant, "giftId"), 1) ? NoGift : 1000;
                Harem harem = feedback == 1000 ? role.Court(id, Goods.Int(constant, "giftLiking")) : new Harem();
                call.Reply(NetMessageType.GC_Harem_Award, new GC_Harem_Award_Msg { feedback = feedback, harems = harem }.Write);
            });
        }
    }
}
