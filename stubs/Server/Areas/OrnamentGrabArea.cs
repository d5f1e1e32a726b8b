// Stand-in for the game's servers: grabbing ornament chips (the grab-field requests of OrnamentCGMessage). A role is
// offered the other roles that own the chip and are not under a truce, and four made-up rivals about the level of its
// lineup's heroes (a new four on a refresh). A grab costs energyConsumption energy and is fought (Rivals.Fight); a won fight takes the chip
// with the chip's chance (OrnamentsTemplateVO.robot from a rival, .player from a role, in ten-thousandths; a role loses
// the chip it gave) and pays ornamentwingoldratio silver per role level (ornamentlosegoldratio when lost); grabbing
// from a role ends the grabber's own truce. Five grabs from a rival are fought at once; a full set of an ornament's
// chips (one of each of its stack) composes the ornament. Five grabs stop at the first chip taken.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class OrnamentGrabArea : Area
    {
        public const int NoSuchChip = -2710, NoSuchTarget = -2711, EnergyShort = ArenaArea.EnergyShort, NoLineup = ArenaArea.NoLineup, ChipsShort = -2712;
        const int Delete = 0, Added = 1, Modify = 2, FiveGrabs = 5;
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
                RewardsList rewards = new RewardsList { rewardDataList = { new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = silver } } };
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
    }
}
