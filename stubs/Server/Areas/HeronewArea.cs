// Stand-in for the game's servers: the hero server. A role's heroes, hero fragments and lineup ride on the loading
// replies; the lineup is set (CG_Change_Hero, CG_Exchange_Hero_Index), heroes level up from the role's exp pool, gain
// stars with their fragments (GrowupskillTemplateVO), steps with gold and fragments (GrowupAdvanceTemplateVO), and are
// composed from fragments (HeroFragmentTemplateVO.synthesis). A changed hero comes back as GC_HeroDetailedList_Show, as
// the client's handlers expect; what a request can't do is answered with its ErrorTemplateVO code and changes nothing.
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class HeronewArea : Area
    {
        public const int NoSuchHero = -2101, HeroLevelLimit = -2102, ExpPoolEmpty = -2103, HeroTopStar = -2104, HeroLevelLow = -2105,
            MaterialShort = -2106, GoldShort = -2107, HeroTopStep = -2108, HeroOwned = -2109, FragmentShort = -2110, LineupPlace = -2111;

        public override void Register(StandIn server)
        {
            server.Loading.Add(call =>
            {
                if (!call.Role.StartingHeroesGiven) call.Role.GiveStartingHeroes();
                SendHeroes(call, call.Role.Heroes);
                SendFragments(call);
                call.Reply(NetMessageType.GC_Arena_Embattle_Hero, new GC_Arena_Embattle_Hero_Msg { feedback = 1000, arenaEmbattleList = call.Role.LineupInfo() }.Write);
            });
            server.On(NetMessageType.CG_HeroFragment_ShowList, SendFragments);
            server.On(NetMessageType.CG_Change_Hero, call =>
            {
                int index = call.Reader.readInt();
                long key = call.Reader.readLong();
                RoleState role = call.Role;
                int places = HeroRules.Int(HeroRules.Row("PlayerExpTemplateVODataCenter", "lv", role.Lv), "pvpPlayer");
                int code = role.Hero(key) == null ? NoSuchHero : index < 1 || index > places ? LineupPlace : 1000;
                if (code == 1000)
                {
                    foreach (int at in role.Lineup.Where(p => p.Value == key).Select(p => p.Key).ToList()) role.Lineup.Remove(at);
                    role.Lineup[index] = key;
                }
                call.Reply(NetMessageType.GC_Change_Hero, new GC_Change_Hero_Msg { feedback = code }.Write);
                if (code == 1000) SendPower(call);
            });
            server.On(NetMessageType.CG_Exchange_Hero_Index, call =>
            {
                int a = call.Reader.readInt(), b = call.Reader.readInt();
                Dictionary<int, long> lineup = call.Role.Lineup;
                lineup.TryGetValue(a, out long atA);
                lineup.TryGetValue(b, out long atB);
                lineup[a] = atB;
                lineup[b] = atA;
                call.Reply(NetMessageType.GC_Exchange_Hero_Index, new GC_Exchange_Hero_Index_Msg { feedback = 1000 }.Write);
            });
            // One level from the exp pool, or (isAutomatic 1) as many as the pool and the role's level allow.
            server.On(NetMessageType.CG_LevelUp_HeroInfo, call =>
            {
                RoleState role = call.Role;
                HeroAttributeBean hero = role.Hero(call.Reader.readLong());
                bool automatic = call.Reader.readInt() == 1;
                int code = hero == null ? NoSuchHero : hero.lv >= role.Lv ? HeroLevelLimit : role.ExpPool <= 0 ? ExpPoolEmpty : 1000;
                if (code != 1000)
                {
                    Refuse(call, code);
                    return;
                }
                do
                {
                    int need = HeroRules.LevelExp(hero.lv) - hero.exp;
                    int take = System.Math.Min(need, role.ExpPool);
                    role.ExpPool -= take;
                    hero.exp += take;
                    if (take < need) break;
                    hero.lv++;
                    hero.exp = 0;
                } while (automatic && hero.lv < role.Lv && role.ExpPool > 0);
                HeroChanged(call, hero);
                call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = role.ResBean() }.Write);
            });
            // The next star: the hero's level and the five materials of its GrowupskillTemplateVO row.
            server.On(NetMessageType.CG_UpTrait_HeroInfo, call =>
            {
                RoleState role = call.Role;
                HeroAttributeBean hero = role.Hero(call.Reader.readLong());
                Dictionary<string, string> next = hero == null ? null : HeroRules.Trait(hero.heroId, hero.traitLv + 1);
                int code = hero == null ? NoSuchHero : hero.traitLv >= HeroRules.StarLimit(hero.heroId) || next == null ? HeroTopStar
                    : HeroRules.Int(next, "level") > hero.lv ? HeroLevelLow : !Pay(call, next, 5, false) ? MaterialShort : 1000;
                if (code != 1000)
                {
                    Refuse(call, code);
                    return;
                }
                Pay(call, next, 5, true);
                hero.traitLv++;
                HeroChanged(call, hero);
                if (HeroRules.Int(next, "unlockSkill") > 0)
                    call.Reply(NetMessageType.GC_HeroSkill_Show, new GC_HeroSkill_Show_Msg { feedback = 1000, heroKey = hero.key, heroSkillList = hero.heroSkillList }.Write);
            });
            // The next step: level, gold (spendMoney) and four materials of its GrowupAdvanceTemplateVO row.
            server.On(NetMessageType.CG_UpStep_HeroInfo, call =>
            {
                RoleState role = call.Role;
                HeroAttributeBean hero = role.Hero(call.Reader.readLong());
                Dictionary<string, string> next = hero == null ? null : HeroRules.Step(hero.heroId, hero.stepLv + 1);
                int limit = HeroRules.Int(Tables.Rows("constantTemplateVODataCenter")[0], "growupAdvanceLimit");
                int code = hero == null ? NoSuchHero : hero.stepLv >= limit || next == null ? HeroTopStep : HeroRules.Int(next, "level") > hero.lv ? HeroLevelLow
                    : role.Gold < HeroRules.Int(next, "spendMoney") ? GoldShort : !Pay(call, next, 4, false) ? MaterialShort : 1000;
                if (code != 1000)
                {
                    Refuse(call, code);
                    return;
                }
                role.Gold -= HeroRules.Int(next, "spendMoney");
                Pay(call, next, 4, true);
                hero.stepLv++;
                HeroChanged(call, hero);
                call.Reply(NetMessageType.GC_Update_RoleRes, new GC_Update_RoleRes_Msg { feedback = 1000, roleResBean = role.ResBean() }.Write);
            });
            // A hero from its fragments (the key of the fragment entry); the role must not own the hero yet.
            server.On(NetMessageType.CG_Compose_HeroInfo, call =>
            {
                RoleState role = call.Role;
                long key = call.Reader.readLong();
                HeroFragmentMsgBean fragment = role.HeroFragments.Find(f => f.key == key);
                int heroId = fragment == null ? 0 : fragment.heroFragmentId / 100;
                int need = fragment == null ? 0 : HeroRules.Int(HeroRules.Row("HeroFragmentTemplateVODataCenter", "heroID", fragment.heroFragmentId), "synthesis");
                int code = fragment == null || need <= 0 ? FragmentShort : role.OwnsHero(heroId) ? HeroOwned : fragment.count < need ? FragmentShort : 1000;
                if (code != 1000)
                {
                    Refuse(call, code);
                    return;
                }
                SendFragmentChanges(call, role.AddFragments(fragment.heroFragmentId, -need));
                GiveHero(call, heroId);
            });
            // Universal fragments (items of UniversalFragmentTemplateVO, by the hero's grade) into the hero's fragments, one for one.
            server.On(NetMessageType.CG_Convert_HeroFragment, call =>
            {
                RoleState role = call.Role;
                int times = call.Reader.readInt(), heroId = call.Reader.readInt();
                Dictionary<string, string> tmpl = HeroRules.Template(heroId);
                Dictionary<string, string> universal = Tables.Rows("UniversalFragmentTemplateVODataCenter").LastOrDefault(row =>
                    HeroRules.Int(row, "grade") == HeroRules.Int(tmpl, "grade") && HeroRules.Int(row, "isGold") == HeroRules.Int(tmpl, "reincarnation"));
                int itemId = HeroRules.Int(universal, "universalFragmentID");
                if (tmpl == null || universal == null || times <= 0 || role.ItemCount(itemId) < times)
                {
                    Refuse(call, MaterialShort);
                    return;
                }
                Goods.AddItem(call, itemId, -times);
                SendFragmentChanges(call, role.AddFragments(HeroRules.Int(tmpl, "fragmentID"), times));
                call.Reply(NetMessageType.GC_Convert_HeroFragment, new GC_Convert_HeroFragment_Msg { feedback = 1000 }.Write);
            });
        }

        static void Refuse(Call call, int code) => call.Reply(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { feedback = code }.Write);

        public static void SendHeroes(Call call, List<HeroAttributeBean> heroes) =>
            call.Reply(NetMessageType.GC_HeroDetailedList_Show, new GC_HeroDetailedList_Show_Msg { feedback = 1000, showHeroDetailedList = heroes }.Write);

        static void SendFragments(Call call) =>
            call.Reply(NetMessageType.GC_HeroFragment_ShowList, new GC_HeroFragment_ShowList_Msg { feedback = 1000, showHeroFragmentList = call.Role.HeroFragments }.Write);

        public static void SendFragmentChanges(Call call, params HeroFragmentMsgBean[] changes) =>
            call.Reply(NetMessageType.GC_Update_HeroFragment_Info, new GC_Update_HeroFragment_Info_Msg { feedback = 1000, updateHeroFragmentList = changes.ToList() }.Write);

        // The hero's new attributes; and the fates that this change finished for any hero, first (GC_Update_HeroFate_Info);
        // then a master (EquipMasterTemplateVO) that it gave or took (GC_EquipMaster_Active / GC_EquipMaster_UnActive).
        public static void HeroChanged(Call call, params HeroAttributeBean[] changed)
        {
            RoleState role = call.Role;
            List<HeroAttributeBean> heroes = new List<HeroAttributeBean>(changed);
            List<HeroFateMsgBean> fates = new List<HeroFateMsgBean>();
            List<(int type, int before, int after)> masters = new List<(int, int, int)>();
            foreach (HeroAttributeBean hero in role.Heroes)
            {
                string before = hero.finishFateIds;
                int[] mastersBefore = { hero.equipStrengId, hero.equipSuccinctId, hero.ornamentsStrengId, hero.ornamentsRefineId };
                HeroRules.Refresh(role, hero);
                int[] mastersAfter = { hero.equipStrengId, hero.equipSuccinctId, hero.ornamentsStrengId, hero.ornamentsRefineId };
                for (int m = 0; m < 4; m++)
                    if (mastersAfter[m] != mastersBefore[m]) masters.Add((m + 1, mastersBefore[m], mastersAfter[m]));
                if (hero.finishFateIds == before) continue;
                foreach (string id in hero.finishFateIds.Split(',').Except(before.Split(',')))
                    if (id.Length > 0) fates.Add(new HeroFateMsgBean { fateId = int.Parse(id) });
                if (!heroes.Contains(hero)) heroes.Add(hero);
            }
            if (fates.Count > 0) call.Reply(NetMessageType.GC_Update_HeroFate_Info, new GC_Update_HeroFate_Info_Msg { feedback = 1000, updateHeroFateList = fates }.Write);
            SendHeroes(call, heroes);
            SendPower(call);
            foreach ((int type, int before, int after) in masters)
                if (after > before)
                    call.Reply(NetMessageType.GC_EquipMaster_Active, new GC_EquipMaster_Active_Msg { feedback = 1000, equipMasterType = type, equipMasterId = after }.Write);
                else
                    call.Reply(NetMessageType.GC_EquipMaster_UnActive, new GC_EquipMaster_UnActive_Msg { feedback = 1000, equipMasterType = type, equipMasterId = before }.Write);
        }

        // The role's power (its lineup's) after a change of its heroes, as GC_Update_Role carries it.
        static void SendPower(Call call) =>
            call.Reply(NetMessageType.GC_Update_Role, new GC_Update_Role_Msg { feedback = 1000, roleInfoBean = call.Role.InfoBean() }.Write);

        public static HeroAttributeBean GiveHero(Call call, int heroId)
        {
            HeroAttributeBean hero = call.Role.AddHero(heroId);
            HeroChanged(call, hero);
            return hero;
        }

        // The materials materialType1..n / materialID1..n / material1..n of a row: whether the role has them, or takes them.
        static bool Pay(Call call, Dictionary<string, string> row, int slots, bool take)
        {
            RoleState role = call.Role;
            for (int i = 1; i <= slots; i++)
            {
                int type = HeroRules.Int(row, "materialType" + i), id = HeroRules.Int(row, "materialID" + i), count = HeroRules.Int(row, "material" + i);
                if (count <= 0) continue;
                bool fragments = type == (int)EItemType.HeroDebris;
                if (!take && (fragments ? role.FragmentCount(id) : Goods.Owned(role, type, id)) < count) return false;
                if (take && fragments) SendFragmentChanges(call, role.AddFragments(id, -count));
                else if (take) Goods.Give(call, type, id, -count);
            }
            return true;
        }
    }
}
