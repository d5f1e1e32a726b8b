// Stand-in for the game's servers: beast souls. Three of a soul below level 10 make one of the next (ID + 1); a soul
// short of three is made up with its price (buyItemType × buyItemCount each); composing all, a VIP privilege
// (synthesisAllOpen), composes every soul that has three as often as it can. A soul the role has is installed in one of
// the god beast's five slots (0 empties it): it leaves the bag, and the soul the slot held goes back to it. The beast with
// its slots is sent at loading and after an install (GC_Get_PetList; GC_Update_PetList tells of the change).
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class FlagArea : Area
    {
        public const int SoulMaxLevel = -3040, NoComposeAll = -3041, SoulPriceShort = -3042, SoulNotHad = -3043;

        public override void Register(StandIn server)
        {
            server.Loading.Add(List);
            server.Loading.Add(call => call.Reply(NetMessageType.GC_Get_PetList, new GC_Get_PetList_Msg { feedback = 1000, pet = Pet(call.Role) }.Write));
            server.On(NetMessageType.CG_Compose_Flag, call =>
            {
                RoleState role = call.Role;
                int id = call.Reader.readInt();
                Dictionary<string, string> soul = Goods.Row("FlagTemplateVODataCenter", "ID", id);
                int have = role.Souls.TryGetValue(id, out int count) ? count : 0;
                int feedback = soul == null || have == 0 || Goods.Int(soul, "flagLv") >= GodBeastDataCenter.MAX_SOUL_LV ? SoulMaxLevel
                    : have < 3 && !Goods.Pay(call, Goods.Int(soul, "buyItemType"), 0, Goods.Int(soul, "buyItemCount") * (3 - have)) ? SoulPriceShort : 1000;
                call.Reply(NetMessageType.GC_Compose_Flag, new GC_Compose_Flag_Msg { feedback = feedback }.Write);
                if (feedback != 1000) return;
                GC_Update_FlagList_Msg update = new GC_Update_FlagList_Msg { feedback = 1000 };
                update.flagList.Add(role.AddSouls(id, -System.Math.Min(have, 3)));
                update.flagList.Add(role.AddSouls(id + 1, 1));
                call.Reply(NetMessageType.GC_Update_FlagList, update.Write);
            });
            server.On(NetMessageType.CG_Install_Flag, call =>
            {
                RoleState role = call.Role;
                int id = call.Reader.readInt(), position = call.Reader.readInt();
                bool ok = position >= 1 && position <= role.SoulSlots.Length && (id == 0 || role.Souls.ContainsKey(id));
                call.Reply(NetMessageType.GC_Install_Flag, new GC_Install_Flag_Msg { feedback = ok ? 1000 : SoulNotHad }.Write);
                if (!ok) return;
                GC_Update_FlagList_Msg update = new GC_Update_FlagList_Msg { feedback = 1000 };
                if (role.SoulSlots[position - 1] != 0) update.flagList.Add(role.AddSouls(role.SoulSlots[position - 1], 1));
                if (id != 0) update.flagList.Add(role.AddSouls(id, -1));
                role.SoulSlots[position - 1] = id;
                call.Reply(NetMessageType.GC_Update_FlagList, update.Write);
                call.Reply(NetMessageType.GC_Get_PetList, new GC_Get_PetList_Msg { feedback = 1000, pet = Pet(role) }.Write);
                call.Reply(NetMessageType.GC_Update_PetList, new GC_Update_PetList_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_Compose_All_Flag, call =>
            {
                RoleState role = call.Role;
                bool allowed = Goods.Int(Goods.Row("VipPrivilegeTemplateVODataCenter", "ID", role.VipLv + 1), "synthesisAllOpen") == 1;
                call.Reply(NetMessageType.GC_Compose_All_Flag, new GC_Compose_All_Flag_Msg { feedback = allowed ? 1000 : NoComposeAll }.Write);
                if (!allowed) return;
                foreach (int id in role.Souls.Keys.ToList())
                    while (role.Souls.TryGetValue(id, out int count) && count >= 3 && Goods.Int(Goods.Row("FlagTemplateVODataCenter", "ID", id), "flagLv") < GodBeastDataCenter.MAX_SOUL_LV)
                    {
                        role.AddSouls(id, -3);
                        role.AddSouls(id + 1, 1);
                    }
                List(call);
            });
        }

        static Pet Pet(RoleState role)
        {
            RolePet pet = role.Pet();
            return new Pet { petid = pet.petId, battlevalue = pet.battleValue, flagid1 = role.SoulSlots[0], flagid2 = role.SoulSlots[1],
                flagid3 = role.SoulSlots[2], flagid4 = role.SoulSlots[3], flagid5 = role.SoulSlots[4] };
        }

        static void List(Call call)
        {
            GC_Get_FlagList_Msg list = new GC_Get_FlagList_Msg { feedback = 1000 };
            foreach (KeyValuePair<int, int> soul in call.Role.Souls)
                list.flagList.Add(new Flag { id = soul.Key, count = soul.Value, statusType = EmFlagUpdateStatus.DATA_MODIFY });
            call.Reply(NetMessageType.GC_Get_FlagList, list.Write);
        }
    }
}
