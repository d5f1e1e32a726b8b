// Stand-in for the game's servers: what the hero server keeps of a role (its heroes, the lineup, hero fragments and the
// exp pool) and the hero rules read from the tables: a hero's attributes and fight power from its template, level,
// stars (GrowupskillTemplateVO), steps (GrowupAdvanceTemplateVO), worn equipment and ornaments, masters and finished fates;
// its masters (the highest EquipMasterTemplateVO of each kind whose level its worn pieces or ornaments all reach); the fates
// it has finished; its skills.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public partial class RoleState
    {
        public readonly List<HeroAttributeBean> Heroes = new List<HeroAttributeBean>();
        public bool StartingHeroesGiven;
        // Lineup position (1..8) → hero key; 0 or absent: empty.
        public readonly Dictionary<int, long> Lineup = new Dictionary<int, long>();
        public readonly List<HeroFragmentMsgBean> HeroFragments = new List<HeroFragmentMsgBean>();
        public int ExpPool;
        public int Herosoul;
        long nextKey = 1;

        public long NewKey() => Key * 1000 + nextKey++;

        public HeroAttributeBean Hero(long key) => Heroes.Find(h => h.key == key);

        public bool OwnsHero(int heroId) => Heroes.Exists(h => h.heroId == heroId);

        // The heroes of a new role: the beginners' guide's heroes (GuideHeroTemplateVO), each in the lineup.
        public void GiveStartingHeroes()
        {
            StartingHeroesGiven = true;
            foreach (Dictionary<string, string> row in Tables.Rows("GuideHeroTemplateVODataCenter"))
            {
                HeroAttributeBean hero = AddHero(HeroRules.Int(row, "heroID"));
                hero.lv = HeroRules.Int(row, "lv");
                HeroRules.Refresh(this, hero);
                Lineup[Lineup.Count + 1] = hero.key;
            }
        }

        // A new hero, its attributes and fates not yet counted (HeroRules.Refresh), so that the fates it finishes are new.
        public HeroAttributeBean AddHero(int heroId)
        {
            HeroAttributeBean hero = new HeroAttributeBean { key = NewKey(), heroId = heroId, lv = 1, finishFateIds = "" };
            Heroes.Add(hero);
            return hero;
        }

        public List<ArenaEmbattleInfo> LineupInfo() => Lineup.Where(p => p.Value != 0 && Hero(p.Value) != null).OrderBy(p => p.Key)
            .Select(p => new ArenaEmbattleInfo { index = p.Key, heroKey = p.Value, heroId = Hero(p.Value).heroId }).ToList();

        // Adds count (negative: takes) of a hero's fragments; the changed entry as GC_Update_HeroFragment_Info sends it.
        public HeroFragmentMsgBean AddFragments(int fragmentId, int count)
        {
            HeroFragmentMsgBean fragment = HeroFragments.Find(f => f.heroFragmentId == fragmentId);
            if (fragment == null)
            {
                fragment = new HeroFragmentMsgBean { key = NewKey(), heroFragmentId = fragmentId, count = count, statusType = (int)HeroFragmentStatusType.NEW_FRAGMENT };
                HeroFragments.Add(fragment);
                return fragment;
            }
            fragment.count += count;
            if (fragment.count > 0) return new HeroFragmentMsgBean { key = fragment.key, heroFragmentId = fragmentId, count = fragment.count, statusType = (int)HeroFragmentStatusType.UPDATE_FRAGMENT };
            HeroFragments.Remove(fragment);
            return new HeroFragmentMsgBean { key = fragment.key, heroFragmentId = fragmentId, statusType = (int)HeroFragmentStatusType.REMOVE_FRAGMENT };
        }

        public int FragmentCount(int fragmentId) => HeroFragments.Find(f => f.heroFragmentId == fragmentId)?.count ?? 0;
    }

    public static class HeroRules
    {
        public static int Int(Dictionary<string, string> row, string field) =>
            row != null && row.TryGetValue(field, out string cell) && int.TryParse(cell, out int value) ? value : 0;

        public static Dictionary<string, string> Row(string table, string keyField, int key) =>
            Tables.Rows(table).Find(row => Int(row, keyField) == key);

        public static Dictionary<string, string> Template(int heroId) => Row("HeroTemplateVODataCenter", "heroID", heroId);

        public static Dictionary<string, string> Trait(int heroId, int traitLv) => Row("GrowupskillTemplateVODataCenter", "ID", heroId * 100 + traitLv);

        // As HeroDataCenter.CouldAdvance names the step rows: grade, the hero type's last digit, the step.
        public static Dictionary<string, string> Step(int heroId, int stepLv)
        {
            Dictionary<string, string> tmpl = Template(heroId);
            return Row("GrowupAdvanceTemplateVODataCenter", "ID", Int(tmpl, "grade") * 1000 + Int(tmpl, "heroType") % 10 * 100 + stepLv);
        }

        public static int StarLimit(int heroId)
        {
            Dictionary<string, string> constant = Tables.Rows("constantTemplateVODataCenter")[0];
            string[] byGrade = { "greenHeroGrowUp", "blueHeroGrowUp", "purpleHeroGrowUp", "redHeroGrowUp" };
            return Int(constant, byGrade[Math.Clamp(Int(Template(heroId), "grade"), 1, 4) - 1]);
        }

        // The exp a hero of level lv needs for the next level; 0: no next level.
        public static int LevelExp(int lv) => Int(Row("heroExpTemplateVODataCenter", "lv", lv), "exp");

        // Attributes: the template's, 10% more of them a level above 1, the stars' and steps' gains, the worn equipment's
        // and its kept refining (SuccinctTemplateVO, and the refining grade's advanceTemplateVO in ten-thousandths), the
        // worn ornaments' and their refining (OrnamentsRefineTemplateVO, in ten-thousandths), the masters'
        // (EquipMasterTemplateVO) and the finished fates' (StoryTemplateVO). The skills: HeroSkillTemplateVO's skill n once
        // the star's skillOpen reaches n.
        public static void Refresh(RoleState role, HeroAttributeBean hero)
        {
            Dictionary<string, string> tmpl = Template(hero.heroId);
            float grow = 1 + (hero.lv - 1) * 0.1f;
            // By the attribute numbers of EquipRefineType: 1 attack, 2 armor, 3 hp, 4 crit, 5 tenacity, 6 dodge, 7 hit, 8 block,
            // 9 storm, 10 magic resistance; flat, and in ten-thousandths.
            int[] flat = new int[11], percent = new int[11];
            flat[3] = (int)(Int(tmpl, "hp") * grow); flat[1] = (int)(Int(tmpl, "attack") * grow);
            flat[2] = (int)(Int(tmpl, "armor") * grow); flat[10] = (int)(Int(tmpl, "magicResistance") * grow);
            string[] names = { "", "attack", "armor", "hp", "crit", "tenacity", "dodge", "hit", "block", "storm", "magicResistance" };
            for (int t = 1; t <= hero.traitLv; t++)
                foreach (int a in new[] { 1, 2, 3, 10 }) flat[a] += Int(Trait(hero.heroId, t), names[a] + "Up");
            for (int s = 1; s <= hero.stepLv; s++)
                foreach (int a in new[] { 1, 2, 3, 10 }) flat[a] += Int(Step(hero.heroId, s), names[a] + "Up");
            List<EquipBagInfo> worn = role.EquipsOn(hero.key).ToList();
            foreach (EquipBagInfo equip in worn)
            {
                Dictionary<string, string> e = Row("EquipTemplateVODataCenter", "equipID", equip.equipId);
                foreach (int a in new[] { 1, 2, 3, 10 }) flat[a] += Int(e, names[a]) + Int(e, names[a] + "Up") * equip.lv;
                Dictionary<string, string> limits = Row("SuccinctTemplateVODataCenter", "equipID", equip.equipId);
                if (limits != null && role.Refined.TryGetValue(equip.key, out EquipFinishSuccinct kept))
                {
                    int[] values = { kept.curValue1, kept.curValue2, kept.curValue3, kept.curValue4 };
                    // The values start again at a step up: each grade passed counts its full limits (raised by its stage), as
                    // the equipment page shows them.
                    float passed = 0;
                    for (int g = 0; g < kept.grade; g++) passed += 1 + Int(Row("SuccinctslimitTemplateVODataCenter", "ID", g), "succinctStagelimit") / 10000f;
                    for (int i = 0; i < 4; i++) flat[Math.Clamp(Int(limits, "succinct" + (i + 1)), 0, 10)] += values[i] + (int)(Int(limits, "limit" + (i + 1)) * passed);
                    Dictionary<string, string> advance = Tables.Rows("advanceTemplateVODataCenter").Find(r => Int(r, "equipID") == equip.equipId && Int(r, "grade") == kept.grade);
                    percent[Math.Clamp(Int(advance, "succinct"), 0, 10)] += Int(advance, "value");
                }
            }
            List<OrnamentsInfo> ornaments = role.Ornaments.Where(o => o.heroKey == hero.key && hero.key != 0).ToList();
            foreach (OrnamentsInfo ornament in ornaments)
            {
                Dictionary<string, string> o = Row("OrnamentsTemplateVODataCenter", "ornamentsID", ornament.itemId);
                foreach (int a in new[] { 1, 3, 4, 5, 6, 7, 8, 9 })
                    flat[a] += Int(o, names[a]) + (Int(o, names[a] + "Up") + Int(o, names[a] + "up")) * ornament.lv;
                Dictionary<string, string> refine = Tables.Rows("OrnamentsRefineTemplateVODataCenter").Find(r => Int(r, "ornamentsid") == ornament.itemId && Int(r, "lv") == ornament.refinelv);
                foreach (int a in new[] { 1, 3, 4, 5, 6, 7, 8, 9 })
                    (a == 1 || a == 3 ? percent : flat)[a] += Int(refine, names[a] + "Up2") + Int(refine, names[a] + "up2");
            }
            // A master of each kind: the highest whose parameter the least level of the worn pieces (all four) or ornaments
            // (both) reaches, by strengthening and by refining.
            int[] least =
            {
                worn.Count == 4 ? worn.Min(e => e.lv) : 0,
                worn.Count == 4 ? worn.Min(e => role.Refined.TryGetValue(e.key, out EquipFinishSuccinct kept) ? kept.grade : 0) : 0,
                ornaments.Count == 2 ? ornaments.Min(o => o.lv) : 0,
                ornaments.Count == 2 ? ornaments.Min(o => o.refinelv) : 0
            };
            int[] masters = new int[4];
            for (int m = 0; m < 4; m++)
            {
                Dictionary<string, string> master = Tables.Rows("EquipMasterTemplateVODataCenter").Where(r => Int(r, "equipMasterType") == m + 1 && Int(r, "parameter") > 0 && Int(r, "parameter") <= least[m])
                    .OrderBy(r => Int(r, "ID")).LastOrDefault();
                masters[m] = Int(master, "ID");
                for (int i = 1; i <= 4; i++)
                {
                    int a = Math.Clamp(Int(master, "propertyType" + i), 0, 10);
                    flat[a] += Int(master, "value" + i); percent[a] += Int(master, "percentage" + i);
                }
            }
            hero.equipStrengId = masters[0]; hero.equipSuccinctId = masters[1]; hero.ornamentsStrengId = masters[2]; hero.ornamentsRefineId = masters[3];
            // A fate's attributes are numbered as EmFateAttributes: those of EquipRefineType, 2 (defense) both defenses.
            List<int> done = Fates(role, hero);
            hero.finishFateIds = string.Join(",", done);
            foreach (int fate in done)
            {
                Dictionary<string, string> story = Row("StoryTemplateVODataCenter", "ID", fate);
                for (int i = 1; i <= 2; i++)
                {
                    int a = Math.Clamp(Int(story, "attribute" + i), 0, 9);
                    flat[a] += Int(story, "attributeNum" + i);
                    if (a == 2) flat[10] += Int(story, "attributeNum" + i);
                }
            }
            int Total(int a) => (int)(flat[a] * (1 + percent[a] / 10000f));
            hero.hp = Total(3); hero.attack = Total(1); hero.armor = Total(2); hero.magicResistance = Total(10);
            hero.attackSpeed = Int(tmpl, "attackSpeed"); hero.hit = Int(tmpl, "hit") + Total(7); hero.dodge = Int(tmpl, "dodge") + Total(6);
            hero.crit = Int(tmpl, "crit") + Total(4); hero.critDamage = Int(tmpl, "critDamage"); hero.tenacity = Int(tmpl, "tenacity") + Total(5);
            hero.block = Int(tmpl, "block") + Total(8); hero.storm = Int(tmpl, "storm") + Total(9);
            hero.fightPower = hero.hp / 5 + hero.attack + hero.armor + hero.magicResistance;
            hero.heroSkillList = Skills(hero);
        }

        static List<HeroSkill> Skills(HeroAttributeBean hero)
        {
            List<HeroSkill> skills = new List<HeroSkill>();
            Dictionary<string, string> skillTmpl = Row("HeroSkillTemplateVODataCenter", "heroID", hero.heroId);
            Dictionary<string, string> star = Trait(hero.heroId, hero.traitLv);
            string open = star != null && star.TryGetValue("skillOpen", out string cell) && cell.Length > 0 ? cell : "1";
            for (int i = 1; i <= 4; i++)
                if (Int(skillTmpl, "skill" + i) > 0 && i <= Math.Max(open[open.Length - 1] - '0', 1)) skills.Add(new HeroSkill { key = i, skillId = Int(skillTmpl, "skill" + i) });
            return skills;
        }

        // The fates of the hero's template (StoryTemplateVO) whose other heroes the role owns (any of "a|b"), and whose
        // equipment, if any, the hero wears.
        public static List<int> Fates(RoleState role, HeroAttributeBean hero)
        {
            List<int> done = new List<int>();
            foreach (string id in (Template(hero.heroId)?["storyID"] ?? "0").Split('|'))
            {
                Dictionary<string, string> story = Row("StoryTemplateVODataCenter", "ID", int.TryParse(id, out int fate) ? fate : 0);
                if (story == null) continue;
                bool complete = true;
                for (int n = 2; n <= 5; n++)
                {
                    string heroes = story.TryGetValue("heroID" + n, out string cell) ? cell : "";
                    if (heroes.Length > 0 && heroes != "0" && !heroes.Split('|').Any(h => role.OwnsHero(int.TryParse(h, out int heroId) ? heroId : 0))) complete = false;
                }
                int equipId = Int(story, "equipID1");
                if (equipId > 0 && !role.EquipsOn(hero.key).Any(e => e.equipId == equipId)) complete = false;
                if (complete) done.Add(fate);
            }
            return done;
        }
    }
}
