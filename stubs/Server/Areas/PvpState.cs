// Stand-in for the game's servers: the other players a role meets in PvP (the arena, ornament grabbing, the tower's
// guards, the competition): the roles of the server's other users, and rivals the server makes up, each a role of its
// own with heroes of the hero table in its lineup. A fight between two lineups is worked out here, duel by duel, as
// GC_PVP_Battle_Msg plays it back, and kept for replays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ServerStandIn
{
    public class Rivals
    {
        static readonly ConditionalWeakTable<StandIn, Rivals> worlds = new ConditionalWeakTable<StandIn, Rivals>();
        static readonly string[] family = { "Gongsun", "Murong", "Sima", "Zhuge", "Xiahou", "Ouyang", "Shangguan", "Huangfu" };
        static readonly string[] given = { "Lie", "Han", "Qing", "Mo", "Xiao", "Yan", "Shuo", "Ying" };

        static readonly Random random = new Random();
        readonly StandIn server;
        readonly List<RoleState> made = new List<RoleState>();
        public readonly Dictionary<long, GC_PVP_Battle_Msg> Reports = new Dictionary<long, GC_PVP_Battle_Msg>();
        // The arena's ranking, best first.
        public readonly List<RoleState> ArenaRanks = new List<RoleState>();
        // The made-up climbers of the tower's ranking.
        public readonly List<RoleState> Climbers = new List<RoleState>();

        Rivals(StandIn server) => this.server = server;

        public static Rivals Of(StandIn server) => worlds.GetValue(server, s => new Rivals(s));

        // A rival of the given strength: level lv, and heroes heroes of the hero table (at that level) in its lineup, led by
        // the hero first when given.
        public RoleState Make(int lv, int heroes, int first = 0)
        {
            int n = made.Count;
            RoleState rival = new RoleState { Key = 900000 + n, Name = family[n % family.Length] + " " + given[n / family.Length % given.Length] + (n / 64 > 0 ? (n / 64).ToString() : ""),
                Image = int.Parse(Tables.Rows("constantTemplateVODataCenter")[0]["initroleicon"]), Lv = lv, New = false, StartingHeroesGiven = true };
            List<Dictionary<string, string>> table = Tables.Rows("HeroTemplateVODataCenter");
            for (int i = 0; i < heroes; i++)
            {
                HeroAttributeBean hero = rival.AddHero(i == 0 && first > 0 ? first : HeroRules.Int(table[(n + i) % table.Count], "heroID"));
                hero.lv = lv;
                HeroRules.Refresh(rival, hero);
                rival.Lineup[i + 1] = hero.key;
            }
            made.Add(rival);
            return rival;
        }

        public int ArenaRank(RoleState role) => ArenaRanks.IndexOf(role) + 1;

        public RoleState Find(long key) =>
            made.Find(r => r.Key == key) ?? server.Users.Select(u => u.Role).FirstOrDefault(r => r != null && r.Key == key);

        // The lineup's heroes, in lineup order.
        public static List<HeroAttributeBean> Side(RoleState role) =>
            role.Lineup.Where(p => p.Value != 0 && role.Hero(p.Value) != null).OrderBy(p => p.Key).Select(p => role.Hero(p.Value)).ToList();

        public static ArenaInfo Info(RoleState role, int rank) => new ArenaInfo
        {
            roleKey = role.Key, name = role.Name, image = role.Image, lv = role.Lv, vipLevel = role.VipLv, fightPower = role.FightPower(), rank = rank,
            clubName = string.Empty, worshipNum = role.ArenaWorshipNum, godBeast = role.Pet(),
            arenaHeroList = role.Lineup.Where(p => p.Value != 0 && role.Hero(p.Value) != null).OrderBy(p => p.Key).Select(p => role.Hero(p.Value) is HeroAttributeBean h
                ? new ArenaHeroInfo { key = h.key, heroId = h.heroId, lv = h.lv, traitLv = h.traitLv, fightPower = h.fightPower, pvpbattle = (byte)p.Key } : null).ToList()
        };

        // One hit: the attack (raised or lowered by boost, in hundredths of a percent), less what the armour takes, never
        // under one.
        static long Damage(HeroAttributeBean attacker, HeroAttributeBean defender, int boost) =>
            Math.Max(1, attacker.attack * (10000L + boost) / 10000 * 200 / (100 + Math.Max(0, defender.armor)));

        // The fight of me's lineup (the left side, attacking first in each duel) against enemy's, kept as a report; won
        // when every hero of the enemy has fallen. A side's boost raises (or lowers) all its heroes' attack.
        public GC_PVP_Battle_Msg Fight(RoleState me, RoleState enemy, out bool won, out long reportId, int myBoost = 0, int enemyBoost = 0)
        {
            const int RoundsPerDuel = 30;
            List<HeroAttributeBean> mine = Side(me), theirs = Side(enemy);
            GC_PVP_Battle_Msg msg = new GC_PVP_Battle_Msg
            {
                feedback = 1000, myName = me.Name, myLv = me.Lv, myImage = me.Image, enemyName = enemy.Name, enemyLv = enemy.Lv, enemyImage = enemy.Image,
                myHeroList = mine.Select(Bean).ToList(), enemyHeroList = theirs.Select(Bean).ToList()
            };
            int i = 0, j = 0;
            short round = 1;
            long hpA = mine.Count > 0 ? mine[0].hp : 0, hpB = theirs.Count > 0 ? theirs[0].hp : 0;
            while (i < mine.Count && j < theirs.Count)
            {
                HeroAttributeBean a = mine[i], b = theirs[j];
                PVPBattleInfo duel = new PVPBattleInfo { heroIndex = (byte)(i + 1), enemyHeroIndex = (byte)(j + 1) };
                duel.roundInfoList.Add(new PVPRoundInfo { attackType = 128, round = round, mymaxhp = a.hp, myCurehp = hpA, enemymaxhp = b.hp, enemyCurehp = hpB });
                for (int hit = 0; hit < RoundsPerDuel && hpA > 0 && hpB > 0; hit++)
                {
                    bool left = hit % 2 == 0;
                    long damage = left ? Damage(a, b, myBoost) : Damage(b, a, enemyBoost);
                    if (left) hpB -= damage; else hpA -= damage;
                    duel.roundInfoList.Add(new PVPRoundInfo { attackType = (byte)(left ? 0 : 64), round = round, mymaxhp = left ? a.hp : b.hp, enemymaxhp = left ? b.hp : a.hp, enemyDamagehp = -damage });
                    if (!left) round++;
                }
                duel.win = (byte)(hpB <= 0 ? 0 : hpA <= 0 ? 1 : 2);
                if (duel.win != 1 && ++j < theirs.Count) hpB = theirs[j].hp;
                if (duel.win != 0 && ++i < mine.Count) hpA = mine[i].hp;
                msg.battleInfoList.Add(duel);
            }
            won = j >= theirs.Count && theirs.Count > 0 && i < mine.Count;
            msg.iswin = won ? 1 : 0;
            reportId = Reports.Count + 1;
            Reports[reportId] = msg;
            return msg;
        }

        // A card of CardTemplateVO drawn by its weight, its goods given to the role; 0 when there is none.
        public static int DrawCard(Call call)
        {
            List<Dictionary<string, string>> cards = Tables.Rows("CardTemplateVODataCenter");
            int roll = random.Next(Math.Max(1, cards.Sum(c => Goods.Int(c, "weight"))));
            foreach (Dictionary<string, string> card in cards)
                if ((roll -= Goods.Int(card, "weight")) < 0)
                {
                    Goods.Give(call, Goods.Int(card, "itmeType"), Goods.Int(card, "itmeID"), Goods.Int(card, "itmeNum"));
                    return Goods.Int(card, "ID");
                }
            return 0;
        }

        static HeroBean Bean(HeroAttributeBean hero) => new HeroBean { heroId = hero.heroId, traitLv = hero.traitLv, fightCap = hero.fightPower, baseHp = hero.hp };

        // The fight's result as GC_Grab_Result_Msg carries it: the status (PVPResultPanel's kinds) and one reward list.
        public static GC_Grab_Result_Msg Result(int status, List<RewardData> rewards)
        {
            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { feedback = 1000, status = status };
            result.rewardsList.Add(new RewardsList { rewardDataList = rewards });
            return result;
        }
    }
}
