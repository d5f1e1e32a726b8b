// Stand-in for the game's servers: grabbing ornament chips (the grab-field requests of OrnamentCGMessage). A role is
// offered the other roles that own the chip and are not under a truce, and four made-up rivals about the level of its
// lineup's heroes (a new four on a refresh). A grab costs energyConsumption energy and is fought (Rivals.Fight); a won
// fight takes the chip with the chip's chance (OrnamentsTemplateVO.robot from a rival, .player from a role, in
// ten-thousandths; a role loses the chip it gave) and pays ornamentwingoldratio silver and ornamentwinexpratio exp per
// role level (ornamentlosegoldratio, ornamentloseexpratio when lost); grabbing from a role ends the grabber's own truce; a truce item
// (constantTemplateVO mianzhan1, mianzhan2: the client's one-hour and eight-hour truce) used from the bag starts or
// lengthens the truce. Each won fight draws a card (Rivals.DrawCard). The one-key pick grabs an ornament's missing
// chips one after another from the weakest rival offered, each until it is taken, while the energy lasts (with its
// toggle, the energy items of constantTemplateVO.energyCode are used up first). Five grabs from a rival are fought at
// once; a full set of an ornament's chips (one of each of its stack) composes the ornament. Five grabs stop at the
// first chip taken; each of their fights, lost too, draws a card (their result flips a card a fight).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class OrnamentGrabArea : Area
    {
        public const int NoSuchChip = -2710, NoSuchTarget = -2711, EnergyShort = ArenaArea.EnergyShort, NoLineup = ArenaArea.NoLineup, ChipsShort = -2712;
        const int Delete = 0, Added = 1, Modify = 2, FiveGrabs = 5, OneKey = 3, AllTaken = 14, NotAllTaken = 15;
        static readonly Random random = new Random();

        static Dictionary<string, string> Constant => Tables.Rows("constantTemplateVODataCenter")[0];

        static Dictionary<string, string> Template(int id) => Goods.Row("OrnamentsTemplateVODataCenter", "ornamentsID", id);

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Grab_RoleList, call =>
            {
                int chipId = call.Reader.readInt();
                bool refresh = call.Reader.readInt() == 1;
                if (Template(chipId) == null) { call.Reply(NetMessageType.GC_Grab_RoleInfoList, new GC_Grab_RoleInfoList_Msg { feedback = NoSuchChip }.Write); return; }
                GC_Grab_RoleInfoList_Msg list = new GC_Grab_RoleInfoList_Msg { feedback = 1000 };
                foreach (RoleState other in Owners(call, chipId)) list.grabRoleInfoList.Add(Info(other, 1));
                foreach (RoleState rival in Rivals(call, refresh)) list.grabRoleInfoList.Add(Info(rival, 2));
                call.Reply(NetMessageType.GC_Grab_RoleInfoList, list.Write);
            });
            server.On(NetMessageType.CG_Grab_OrnamentsChip, Grab);
            server.On(NetMessageType.CG_Streng_Compose, call =>
            {
                int ornamentId = call.Reader.readInt();
                int stack = Goods.Int(Template(ornamentId), "stack");
                List<OrnamentsChipInfo> chips = Enumerable.Range(1, stack).Select(n => Chip(call.Role, ornamentId * 100 + n)).ToList();
                if (stack == 0 || chips.Any(c => c == null || c.count < 1))
                {
                    call.Reply(NetMessageType.GC_Compose_Ornaments, new GC_Compose_Ornaments_Msg { feedback = ChipsShort }.Write);
                    return;
                }
                foreach (OrnamentsChipInfo chip in chips) AddChip(call, call.Role, chip.code, -1);
                OrnamentArea.Add(call, ornamentId);
                call.Reply(NetMessageType.GC_Compose_Ornaments, new GC_Compose_Ornaments_Msg { feedback = 1000 }.Write);
            });
        }

        static OrnamentsChipInfo Chip(RoleState role, int code) => role.OrnamentChips.Find(c => c.code == code);

        // Adds count (negative: takes) of a chip to a role; the change is sent when the role is the caller's.
        public static void AddChip(Call call, RoleState role, int code, int count)
        {
            OrnamentsChipInfo chip = Chip(role, code);
            int status = Modify;
            if (chip == null)
            {
                chip = new OrnamentsChipInfo { key = role.NewKey(), code = code };
                role.OrnamentChips.Add(chip);
                status = Added;
            }
            chip.count += count;
            if (chip.count <= 0)
            {
                role.OrnamentChips.Remove(chip);
                status = Delete;
            }
            if (role != call.Role) return;
            GC_UpDate_OrnamentsChipInfo_List_Msg update = new GC_UpDate_OrnamentsChipInfo_List_Msg { feedback = 1000, statusType = status };
            update.updateOrnamentsChipList.Add(new OrnamentsChipInfo { key = chip.key, code = code, count = Math.Max(0, chip.count) });
            call.Reply(NetMessageType.GC_UpDate_OrnamentsChipInfo_List, update.Write);
        }

        static long Now => StandIn.Now.ToUnixTimeMilliseconds();

        // Uses count truce items of the stack, when it holds one: the truce runs on from its end (or from now) by an hour
        // (mianzhan1) or eight (mianzhan2) each; the role's new truce is sent. False for any other item.
        public static bool Truce(Call call, ItemBagInfo stack, int count)
        {
            int hours = stack.itemId == Goods.Int(Constant, "mianzhan1") ? 1 : stack.itemId == Goods.Int(Constant, "mianzhan2") ? 8 : 0;
            if (hours == 0) return false;
            Goods.ChangeStack(call, Goods.Items, stack, -count);
            call.Role.NoWarUntil = Math.Max(Now, call.Role.NoWarUntil) + hours * 3600000L * count;
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);
            return true;
        }

        // The other roles that own the chip, out of truce.
        static IEnumerable<RoleState> Owners(Call call, int chipId) =>
            call.Server.Users.Select(u => u.Role).Where(r => r != null && r != call.Role && r.NoWarUntil <= Now && Chip(r, chipId)?.count > 0);

        static List<RoleState> Rivals(Call call, bool refresh)
        {
            RoleState role = call.Role;
            if (refresh || role.GrabRivals.Count == 0)
            {
                role.GrabRivals.Clear();
                int lv = ServerStandIn.Rivals.Side(role).Select(h => h.lv).DefaultIfEmpty(1).Max();
                foreach (int offset in new[] { -3, -1, 0, 1 }) role.GrabRivals.Add(ServerStandIn.Rivals.Of(call.Server).Make(Math.Max(1, lv + offset), 2));
            }
            return role.GrabRivals;
        }

        static RoleInfo Info(RoleState role, int type) => new RoleInfo
        {
            rolekey = role.Key, type = type, headpic = role.Image, lv = role.Lv, nickname = role.Name, battlevalue = role.FightPower(),
            heroList = ServerStandIn.Rivals.Info(role, 0).arenaHeroList
        };

        static void Grab(Call call)
        {
            RoleState role = call.Role;
            long targetKey = call.Reader.readLong();
            int chipId = call.Reader.readInt();
            int type = call.Reader.readInt();
            if (type == OneKey) { OneKeyPick(call, chipId, targetKey == 1); return; }
            Dictionary<string, string> chip = Template(chipId);
            RoleState target = role.GrabRivals.Find(r => r.Key == targetKey) ?? Owners(call, chipId).FirstOrDefault(r => r.Key == targetKey);
            bool fromRole = target != null && !role.GrabRivals.Contains(target);
            int times = type == 2 ? FiveGrabs : 1;
            int cost = Goods.Int(Constant, "energyConsumption");
            int code = chip == null ? NoSuchChip : target == null || (type == 2 && fromRole) ? NoSuchTarget
                : PhysicalArea.Info(role).energy < cost * times ? EnergyShort : ServerStandIn.Rivals.Side(role).Count == 0 ? NoLineup : 1000;
            if (code != 1000) { Goods.Refuse(call, code); return; }
            if (fromRole) role.NoWarUntil = 0;
            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { feedback = 1000, status = 11 };
            bool won = false, got = false;
            for (int n = 0; n < times && !got; n++)
            {
                Goods.Give(call, (int)EItemType.Energy, 0, -cost);
                GC_PVP_Battle_Msg battle = ServerStandIn.Rivals.Of(call.Server).Fight(role, target, out won, out long report);
                if (type == 1) call.Reply(NetMessageType.GC_PVP_Battle, battle.Write);
                got = won && random.Next(10000) < Goods.Int(chip, fromRole ? "player" : "robot");
                int silver = Goods.Int(Constant, won ? "ornamentwingoldratio" : "ornamentlosegoldratio") * role.Lv;
                Goods.Give(call, (int)EItemType.Silver, 0, silver);
                RewardsList rewards = new RewardsList { rewardDataList = { new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = silver },
                    role.FightExp(call, won ? "ornamentwinexpratio" : "ornamentloseexpratio") } };
                if (won || times == FiveGrabs) rewards.cardId = ServerStandIn.Rivals.DrawCard(call);
                if (got)
                {
                    AddChip(call, role, chipId, 1);
                    if (fromRole) AddChip(call, target, chipId, -1);
                    rewards.rewardDataList.Add(new RewardData { rewardKind = (int)EItemType.ornaments, rewardId = chipId, rewardCount = 1 });
                }
                result.rewardsList.Add(rewards);
                EmailArea.Report(call, target, "Grab", got, report, "$Ornament_Name_" + chipId);
            }
            if (type == 1) result.status = won ? 12 : 13;
            call.Reply(NetMessageType.GC_Grab_Result, result.Write);
        }

        static void OneKeyPick(Call call, int ornamentId, bool useItems)
        {
            RoleState role = call.Role;
            int stack = Goods.Int(Template(ornamentId), "stack");
            int cost = Goods.Int(Constant, "energyConsumption");
            if (stack == 0) { Goods.Refuse(call, NoSuchChip); return; }
            if (ServerStandIn.Rivals.Side(role).Count == 0) { Goods.Refuse(call, NoLineup); return; }
            RoleState rival = Rivals(call, false).OrderBy(r => r.FightPower()).First();
            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { feedback = 1000 };
            for (int n = 1; n <= stack; n++)
            {
                int chipId = ornamentId * 100 + n;
                while (!(Chip(role, chipId)?.count > 0) && Energy(call, cost, useItems))
                {
                    Goods.Give(call, (int)EItemType.Energy, 0, -cost);
                    ServerStandIn.Rivals.Of(call.Server).Fight(role, rival, out bool won, out _);
                    int silver = Goods.Int(Constant, won ? "ornamentwingoldratio" : "ornamentlosegoldratio") * role.Lv;
                    Goods.Give(call, (int)EItemType.Silver, 0, silver);
                    RewardsList rewards = new RewardsList { rewardDataList = { new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = silver },
                        role.FightExp(call, won ? "ornamentwinexpratio" : "ornamentloseexpratio") } };
                    if (won) rewards.cardId = ServerStandIn.Rivals.DrawCard(call);
                    if (won && random.Next(10000) < Goods.Int(Template(chipId), "robot"))
                    {
                        AddChip(call, role, chipId, 1);
                        result.chipList.Add(chipId);
                    }
                    result.rewardsList.Add(rewards);
                }
            }
            result.status = Enumerable.Range(1, stack).All(n => Chip(role, ornamentId * 100 + n)?.count > 0) ? AllTaken : NotAllTaken;
            call.Reply(NetMessageType.GC_Grab_Result, result.Write);
        }

        // Whether the role has the energy of a fight, using an energy item for it when allowed.
        static bool Energy(Call call, int cost, bool useItems)
        {
            ItemBagInfo pills = call.Role.Bag[Goods.Items].Find(s => s.itemId == Goods.Int(Constant, "energyCode") && s.count > 0);
            if (PhysicalArea.Info(call.Role).energy >= cost || !useItems || pills == null) return PhysicalArea.Info(call.Role).energy >= cost;
            Goods.ChangeStack(call, Goods.Items, pills, -1);
            Goods.Give(call, Goods.Gift(Goods.Int(Goods.Row("ItemTemplateVODataCenter", "itmeID", pills.itemId), "useID"), 1));
            return PhysicalArea.Info(call.Role).energy >= cost;
        }
    }
}
