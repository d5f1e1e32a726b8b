// Stand-in for the game's servers: the retrieve furnace (LunHui). Splitting gives, by the grade's ResolveTemplateVO row,
// heroResolve of its hero good for a hero (and its spent exp back to the exp pool), fragmentResolve of it for each
// hero fragment, equipResolve of its equipment good for a piece (and its strengthening gold back); a hero in the lineup,
// a hero its template marks canresolve 1 and a worn piece can't be split. Rebirth, for heroRebirth / equipRebirth
// diamonds, sets a hero back to level 1 with no stars or steps (its exp, star fragments and step gold come back), a
// piece back to level 0 (its gold comes back), or an unworn ornament back to level and refining 0 (the silver its
// levels took, OrnamentsUpTemplateVO.totalExp, and its RefineTemplateVO goods and money come back; not the copies).
// The show requests answer what the same request would give.
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class SmelterArea : Area
    {
        public const int CannotRetrieve = -2401, RebirthDiamondShort = -2402;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Smelter_Show_Decompose, call =>
            {
                List<RewardData> rewards = Retrieve(call, ReadList(call), false, false, out int code);
                call.Reply(NetMessageType.GC_Smelter_Show_Decompose, new GC_Smelter_Show_Decompose_Msg { feedback = code, rewardList = rewards }.Write);
            });
            server.On(NetMessageType.CG_Smelter_Show_Recover, call =>
            {
                List<RewardData> rewards = Retrieve(call, ReadList(call), true, false, out int code);
                call.Reply(NetMessageType.GC_Smelter_Show_Recover, new GC_Smelter_Show_Recover_Msg { feedback = code, rewardList = rewards }.Write);
            });
            server.On(NetMessageType.CG_Smelter_Decompose, call =>
            {
                List<SmelterInfo> list = ReadList(call);
                Retrieve(call, list, false, true, out int code);
                call.Reply(NetMessageType.GC_Smelter_Decompose, new GC_Smelter_Decompose_Msg { feedback = code, smelter = code == 1000 ? list.Count : 0 }.Write);
            });
            server.On(NetMessageType.CG_Smelter_Recover, call =>
            {
                List<SmelterInfo> list = ReadList(call);
                Retrieve(call, list, true, true, out int code);
                call.Reply(NetMessageType.GC_Smelter_Recover, new GC_Smelter_Recover_Msg { feedback = code, smelter = code == 1000 ? list.Count : 0 }.Write);
            });
        }

        static List<SmelterInfo> ReadList(Call call)
        {
            call.Reader.readInt();
            List<SmelterInfo> list = new List<SmelterInfo>();
            for (int i = call.Reader.readInt(); i > 0; i--)
            {
                SmelterInfo info = new SmelterInfo();
                info.Read(call.Reader);
                list.Add(info);
            }
            return list;
        }

        // What splitting (or rebirth) of the listed heroes, fragments and pieces gives; with apply, it is done.
        static List<RewardData> Retrieve(Call call, List<SmelterInfo> list, bool rebirth, bool apply, out int code)
        {
            RoleState role = call.Role;
            List<RewardData> rewards = new List<RewardData>();
            int diamonds = 0;
            code = list.Count == 0 ? CannotRetrieve : 1000;
            foreach (SmelterInfo info in list)
            {
                HeroAttributeBean hero = info.itemType == (int)EItemType.Hero ? role.Hero(info.key) : null;
                HeroFragmentMsgBean fragment = info.itemType == (int)EItemType.HeroDebris && !rebirth ? role.HeroFragments.Find(f => f.key == info.key) : null;
                EquipBagInfo equip = info.itemType == (int)EItemType.EquipmentAndDebris ? role.Equip(info.key) : null;
                OrnamentsInfo ornament = info.itemType == (int)EItemType.ornaments && rebirth ? role.Ornament(info.key) : null;
                if (hero != null && !role.Lineup.ContainsValue(hero.key) && HeroRules.Int(HeroRules.Template(hero.heroId), "canresolve") != 1)
                {
                    Dictionary<string, string> resolve = Resolve(HeroRules.Int(HeroRules.Template(hero.heroId), "grade"));
                    Add(rewards, (int)EItemType.HeroExp, 0, Enumerable.Range(1, hero.lv - 1).Sum(HeroRules.LevelExp) + hero.exp);
                    if (rebirth) diamonds += HeroRules.Int(resolve, "heroRebirth");
                    else Add(rewards, HeroRules.Int(resolve, "heroResolveItemType"), HeroRules.Int(resolve, "heroResolveItemID"), HeroRules.Int(resolve, "heroResolve"));
                    for (int t = 1; rebirth && t <= hero.traitLv; t++)
                        for (int m = 1; m <= 5; m++)
                        {
                            Dictionary<string, string> trait = HeroRules.Trait(hero.heroId, t);
                            Add(rewards, HeroRules.Int(trait, "materialType" + m), HeroRules.Int(trait, "materialID" + m), HeroRules.Int(trait, "material" + m));
                        }
                    for (int s = 1; rebirth && s <= hero.stepLv; s++) Add(rewards, (int)EItemType.Silver, 0, HeroRules.Int(HeroRules.Step(hero.heroId, s), "spendMoney"));
                }
                else if (fragment != null && info.count > 0 && info.count <= fragment.count)
                {
                    int grade = HeroRules.Int(HeroRules.Row("HeroFragmentTemplateVODataCenter", "heroID", fragment.heroFragmentId), "grade");
                    Dictionary<string, string> resolve = Resolve(grade);
                    Add(rewards, HeroRules.Int(resolve, "heroResolveItemType"), HeroRules.Int(resolve, "heroResolveItemID"), HeroRules.Int(resolve, "fragmentResolve") * info.count);
                }
                else if (equip != null && equip.heroKey == 0)
                {
                    Dictionary<string, string> tmpl = HeroRules.Row("EquipTemplateVODataCenter", "equipID", equip.equipId);
                    Dictionary<string, string> resolve = Resolve(HeroRules.Int(tmpl, "grade"));
                    Add(rewards, (int)EItemType.Silver, 0, HeroRules.Int(tmpl, "sell") * equip.lv * (equip.lv + 1) / 2);
                    if (rebirth) diamonds += HeroRules.Int(resolve, "equipRebirth");
                    else Add(rewards, HeroRules.Int(resolve, "equipResolveItemType"), HeroRules.Int(resolve, "equipResolveItemID"), HeroRules.Int(resolve, "equipResolve"));
                }
                else if (ornament != null && ornament.heroKey == 0)
                {
                    int grade = HeroRules.Int(HeroRules.Row("OrnamentsTemplateVODataCenter", "ornamentsID", ornament.itemId), "grade");
                    diamonds += HeroRules.Int(Resolve(grade), "equipRebirth");
                    Add(rewards, (int)EItemType.Silver, 0, HeroRules.Int(Tables.Rows("OrnamentsUpTemplateVODataCenter").Find(row => HeroRules.Int(row, "grade") == grade
                        && HeroRules.Int(row, "lv") == ornament.lv), "totalExp") + ornament.exp);
                    foreach (Dictionary<string, string> step in Tables.Rows("RefineTemplateVODataCenter").Where(row => HeroRules.Int(row, "grade") == grade && HeroRules.Int(row, "refineLv") <= ornament.refinelv))
                    {
                        Add(rewards, HeroRules.Int(step, "itmeType"), HeroRules.Int(step, "itmeID"), HeroRules.Int(step, "itmeNum"));
                        Add(rewards, (int)EItemType.Silver, 0, HeroRules.Int(step, "money"));
                    }
                }
                else code = CannotRetrieve;
            }
            if (code == 1000 && role.Diamond < diamonds) code = RebirthDiamondShort;
            if (!apply || code != 1000) return rewards;
            if (diamonds > 0) Goods.Give(call, (int)EItemType.Diamond, 0, -diamonds);
            GC_HeroDecomposeList_Msg gone = new GC_HeroDecomposeList_Msg { feedback = 1000 };
            List<EquipBagInfo> split = new List<EquipBagInfo>();
            List<HeroAttributeBean> reborn = new List<HeroAttributeBean>();
            foreach (SmelterInfo info in list)
            {
                HeroAttributeBean hero = info.itemType == (int)EItemType.Hero ? role.Hero(info.key) : null;
                EquipBagInfo equip = info.itemType == (int)EItemType.EquipmentAndDebris ? role.Equip(info.key) : null;
                if (hero != null && rebirth)
                {
                    hero.lv = 1; hero.exp = 0; hero.traitLv = 0; hero.stepLv = 0;
                    reborn.Add(hero);
                }
                else if (hero != null)
                {
                    role.Heroes.Remove(hero);
                    gone.heroDecomposeList.Add(new HeroDecompose { key = hero.key });
                }
                else if (equip != null && rebirth)
                {
                    equip.lv = 0;
                    role.Refined.Remove(equip.key);
                    role.Refining.Remove(equip.key);
                    split.Add(equip);
                }
                else if (equip != null) split.Add(equip);
                else if (info.itemType == (int)EItemType.ornaments)
                {
                    OrnamentsInfo ornament = role.Ornament(info.key);
                    ornament.lv = 0; ornament.exp = 0; ornament.refinelv = 0;
                    call.Reply(NetMessageType.GC_UpDate_OrnamentsInfo_List, new GC_UpDate_OrnamentsInfo_List_Msg { feedback = 1000, statusType = 2, updateOrnamentsList = { ornament } }.Write);
                }
                else
                {
                    HeroFragmentMsgBean fragment = role.HeroFragments.Find(f => f.key == info.key);
                    HeronewArea.SendFragmentChanges(call, role.AddFragments(fragment.heroFragmentId, -info.count));
                }
            }
            if (gone.heroDecomposeList.Count > 0) call.Reply(NetMessageType.GC_HeroDecomposeList, gone.Write);
            if (reborn.Count > 0) HeronewArea.HeroChanged(call, reborn.ToArray());
            if (split.Count > 0 && rebirth)
                call.Reply(NetMessageType.GC_UpDate_EquipBagInfo_List, new GC_UpDate_EquipBagInfo_List_Msg { feedback = 1000, statusType = 2, updateEquipBagList = split }.Write);
            else if (split.Count > 0) EquipArea.Remove(call, split);
            foreach (RewardData reward in rewards)
            {
                if (reward.rewardKind == (int)EItemType.HeroDebris) HeronewArea.SendFragmentChanges(call, role.AddFragments(reward.rewardId, reward.rewardCount));
                else Goods.Give(call, reward.rewardKind, reward.rewardId, reward.rewardCount);
            }
            return rewards;
        }

        static Dictionary<string, string> Resolve(int grade) => HeroRules.Row("ResolveTemplateVODataCenter", "ID", grade);

        static void Add(List<RewardData> rewards, int kind, int id, int count)
        {
            if (count <= 0 || kind <= 0) return;
            RewardData same = rewards.Find(r => r.rewardKind == kind && r.rewardId == id);
            if (same != null) same.rewardCount += count;
            else rewards.Add(new RewardData { rewardKind = kind, rewardId = id, rewardCount = count });
        }
    }
}
