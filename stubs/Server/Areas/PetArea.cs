// Stand-in for the game's servers: the god beast. Each throw takes the row's offering (advancedId × advancedNum) and
// adds its blessing, sometimes multiplied (critChance1/2 in 10000ths, rate1/2); at the row's threshold the beast rises
// to the next row and the blessing starts again. Skins are unlocked with their item (unlock 1) or by the beast's level.
using System;
using System.Collections.Generic;

namespace ServerStandIn
{
    public class PetArea : Area
    {
        public const int PetFull = -3030, DressRefused = -3031;
        readonly Random random = new Random();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_Pet_Info, Show);
            server.On(NetMessageType.CG_Pet_Up, call =>
            {
                RoleState role = call.Role;
                role.PetNow();
                Dictionary<string, string> row = role.PetRow(role.PetId);
                if (row != null && Goods.Int(row, "upgradeType") == 0)
                {
                    call.Reply(NetMessageType.GC_Pet_Up, new GC_Pet_Up_Msg { feedback = PetFull }.Write);
                    return;
                }
                if (row == null || !Goods.Pay(call, Goods.Int(row, "advancedType"), Goods.Int(row, "advancedId"), Goods.Int(row, "advancedNum")))
                {
                    call.Reply(NetMessageType.GC_Pet_Up, new GC_Pet_Up_Msg { feedback = 1000, type = row == null ? 0 : 2, nowWishNum = role.PetWish }.Write);
                    return;
                }
                int roll = random.Next(10000), chance1 = Goods.Int(row, "critChance1");
                int crit = roll < chance1 ? Goods.Int(row, "rate1") : roll < chance1 + Goods.Int(row, "critChance2") ? Goods.Int(row, "rate2") : 0;
                int gain = Goods.Int(row, "blessingValue") * Math.Max(crit, 1);
                role.PetWish += gain;
                role.PetLastTime = StandIn.Now.ToUnixTimeMilliseconds();
                if (role.PetWish >= Goods.Int(row, "thresholdValueOfBlessing"))
                {
                    role.PetId++;
                    role.PetWish = 0;
                    role.PetNow();
                }
                call.Reply(NetMessageType.GC_Pet_Up, new GC_Pet_Up_Msg { feedback = 1000, type = 1, wishNum = gain, nowWishNum = role.PetWish, crit = crit, fight = role.PetFight() }.Write);
            });
            server.On(NetMessageType.CG_Pet_Unlock_Dress, call =>
            {
                int id = call.Reader.readInt();
                RoleState role = call.Role;
                Dictionary<string, string> skin = role.PetRow(id);
                bool ok = skin != null && Goods.Int(skin, "sacredType") != 1 && Goods.Int(skin, "unlock") == 1 && !role.PetDresses.Contains(id)
                    && Goods.Pay(call, (int)EItemType.NormalItem, Goods.Int(skin, "parameter1"), Goods.Int(skin, "parameter2"));
                if (ok) role.PetDresses.Add(id);
                call.Reply(NetMessageType.GC_Pet_Unlock_Dress, new GC_Pet_Unlock_Dress_Msg { feedback = ok ? 1000 : DressRefused }.Write);
            });
            server.On(NetMessageType.CG_Pet_Change_Dress, call =>
            {
                int id = call.Reader.readInt();
                bool ok = id == 0 || call.Role.PetDresses.Contains(id);
                if (ok) call.Role.PetDress = id;
                call.Reply(NetMessageType.GC_Pet_Change_Dress, new GC_Pet_Change_Dress_Msg { feedback = ok ? 1000 : DressRefused }.Write);
            });
        }

        static void Show(Call call)
        {
            RoleState role = call.Role;
            role.PetNow();
            call.Reply(NetMessageType.GC_Show_Pet_Info, new GC_Show_Pet_Info_Msg
            {
                feedback = 1000, id = role.PetId, wishNum = role.PetWish, lastTime = role.PetLastTime, fashionDress = new List<int>(role.PetDresses),
                onFashionDressId = role.PetDress, fight = role.PetFight()
            }.Write);
        }
    }
}
