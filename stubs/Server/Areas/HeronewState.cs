// Stand-in for the game's servers: what the hero server keeps of a role (its heroes, the lineup, hero fragments and the
// exp pool) and the hero rules read from the tables: a hero's attributes and fight power from its template, level,
// stars (GrowupskillTemplateVO), steps (GrowupAdvanceTemplateVO) and worn equipment; its strengthen master (the highest
// EquipMasterTemplateVO of type 1 whose level its four worn pieces all reach); the fates it has finished.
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

        public HeroAttributeBean AddHero(int heroId)
        {
            HeroAttributeBean hero = new HeroAttributeBean { key = NewKey(), heroId = heroId, lv = 1, finishFateIds = "" };
            Heroes.Add(hero);
            HeroRules.Refresh(this, hero);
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

        // Attributes: the template's, 10% more of them a level above 1, the stars' and steps' gains, the worn equipment's.
        public static void Refresh(RoleState role, HeroAttributeBean hero)
        {
            Dictionary<string, string> tmpl = Template(hero.heroId);
            float grow = 1 + (hero.lv - 1) * 0.1f;
            int hp = (int)(Int(tmpl, "hp") * grow), attack = (int)(Int(tmpl, "attack") * grow);
            int armor = (int)(Int(tmpl, "armor") * grow), magic = (int)(Int(tmpl, "magicResistance") * grow);
            List<HeroSkill> skills = new List<HeroSkill>();
            Dictionary<string, string> skillTmpl = Row("HeroSkillTemplateVODataCenter", "heroID", hero.heroId);
            for (int i = 1; i <= 4; i++)
                if (Int(skillTmpl, "skill" + i) > 0) skills.Add(new HeroSkill { key = i, skillId = Int(skillTmpl, "skill" + i) });
            for (int t = 1; t <= hero.traitLv; t++)
            {
                Dictionary<string, string> trait = Trait(hero.heroId, t);
                hp += Int(trait, "hpUp"); attack += Int(trait, "attackUp"); armor += Int(trait, "armorUp"); magic += Int(trait, "magicResistanceUp");
                if (Int(trait, "unlockSkill") > 0) skills.Add(new HeroSkill { key = 10 + t, skillId = Int(trait, "unlockSkill") });
            }
            for (int s = 1; s <= hero.stepLv; s++)
            {
                Dictionary<string, string> step = Step(hero.heroId, s);
                hp += Int(step, "hpUp"); attack += Int(step, "attackUp"); armor += Int(step, "armorUp"); magic += Int(step, "magicResistanceUp");
            }
            foreach (EquipBagInfo equip in role.EquipsOn(hero.key))
            {
                Dictionary<string, string> e = Row("EquipTemplateVODataCenter", "equipID", equip.equipId);
                hp += Int(e, "hp") + Int(e, "hpUp") * equip.lv; attack += Int(e, "attack") + Int(e, "attackUp") * equip.lv;
                armor += Int(e, "armor") + Int(e, "armorUp") * equip.lv; magic += Int(e, "magicResistance") + Int(e, "magicResistanceUp") * equip.lv;
            }
            List<EquipBagInfo> worn = role.EquipsOn(hero.key).ToList();
            int least = worn.Count == 4 ? worn.Min(e => e.lv) : 0;
            hero.equipStrengId = Tables.Rows("EquipMasterTemplateVODataCenter").Where(r => Int(r, "equipMasterType") == 1 && Int(r, "parameter") > 0 && Int(r, "parameter") <= least)
                .Select(r => Int(r, "ID")).DefaultIfEmpty(0).Max();
            hero.hp = hp; hero.attack = attack; hero.armor = armor; hero.magicResistance = magic;
            hero.attackSpeed = Int(tmpl, "attackSpeed"); hero.hit = Int(tmpl, "hit"); hero.dodge = Int(tmpl, "dodge");
            hero.crit = Int(tmpl, "crit"); hero.critDamage = Int(tmpl, "critDamage"); hero.tenacity = Int(tmpl, "tenacity");
            hero.block = Int(tmpl, "block"); hero.storm = Int(tmpl, "storm");
            hero.fightPower = hp / 5 + attack + armor + magic;
            hero.heroSkillList = skills;
            hero.finishFateIds = string.Join(",", Fates(role, hero));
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
