// Stand-in for the game's servers: the club boss (ClubbossCGMessage). Each member fights the boss of the club's level
// (ArmyBossTemplateVO) constantTemplateVO armyBOSSNum times a day, more bought at ArmyBossBuyTemplateVO's price: its
// lineup's heroes, one after another, trade blows with the boss (a hero hits for its attack, the boss for its attack
// less the hero's armor, ten rounds at most), sent as the fight's replay (GC_PVP_Battle) that the client plays. The
// damage stays on the boss; killing it moves the club to the next level and puts the level's drops in the club's
// warehouse, which the leader hands out. Killed levels give each member their first-kill and repeat-kill gifts once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ClubbossArea : Area
    {
        public const int WrongBoss = -5401, NoTimes = -5402, NoMoreBuy = -5403, NoLineup = -5404, NotKilled = -5405, RewardTaken = -5406, NoSuchItem = -5407;
        const int Rounds = 10;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Get_Club_BossInfo, call => { if (Mine(call) != null) Info(call); });
            server.On(NetMessageType.CG_ClubBoss_Lv_Reward_List, call =>
            {
                if (Mine(call) == null) return;
                call.Reply(NetMessageType.GC_ClubBoss_Lv_Reward_List, new GC_ClubBoss_Lv_Reward_List_Msg
                {
                    feedback = 1000, fist = new List<int>(call.Role.BossFirstRewards), repetition = new List<int>(call.Role.BossRepeatRewards)
                }.Write);
            });
            server.On(NetMessageType.CG_Get_ClubBoss_Lv_Reward, call =>
            {
                Club club = Mine(call);
                int lv = call.Reader.readInt(), type = call.Reader.readInt();
                if (club == null) return;
                RoleState role = call.Role;
                List<(int lv, bool first)> claims = new List<(int, bool)>();
                for (int l = 1; l < club.BossLv; l++)
                    foreach (bool first in new[] { true, false })
                        if ((lv == 0 || (l == lv && (type == 1) == first)) && !(first ? role.BossFirstRewards : role.BossRepeatRewards).Contains(l)) claims.Add((l, first));
                if (lv >= club.BossLv) { Goods.Refuse(call, NotKilled); return; }
                if (claims.Count == 0) { Goods.Refuse(call, RewardTaken); return; }
                List<RewardData> rewards = new List<RewardData>();
                foreach ((int l, bool first) in claims)
                {
                    (first ? role.BossFirstRewards : role.BossRepeatRewards).Add(l);
                    rewards.AddRange(Goods.Gift(Goods.Int(Reward(l), first ? "firstKill" : "repeatKill"), 1));
                }
                role.Grant(call, rewards);
                call.Reply(NetMessageType.GC_Get_ClubBoss_Lv_Reward, new GC_Get_ClubBoss_Lv_Reward_Msg { feedback = 1000 }.Write);
            });
            server.On(NetMessageType.CG_ClubBoss_Buy_BattleCount, call =>
            {
                if (Mine(call) == null) return;
                RoleState role = call.Role;
                Dictionary<string, string> price = Goods.Row("ArmyBossBuyTemplateVODataCenter", "buyNum", role.BossBought + 1);
                if (price == null || role.VipLv < Goods.Int(price, "vip")) { Goods.Refuse(call, NoMoreBuy); return; }
                if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(price, "price"))) { Goods.Refuse(call, ClubArea.NoDiamond); return; }
                role.BossBought++;
                role.BossTimes++;
                call.Reply(NetMessageType.GC_ClubBoss_Buy_BattleCount, new GC_ClubBoss_Buy_BattleCount_Msg { feedback = 1000 }.Write);
                // The boss's info again: the client takes the count bought (the next buy's price) from it.
                Info(call);
            });
            server.On(NetMessageType.CG_ClubBoss_battle, call =>
            {
                Club club = Mine(call);
                int lv = call.Reader.readInt();
                if (club == null) return;
                RoleState role = call.Role;
                Dictionary<string, string> boss = Boss(club);
                if (lv != club.BossLv || boss == null) { Goods.Refuse(call, WrongBoss); return; }
                if (role.BossTimes <= 0) { Goods.Refuse(call, NoTimes); return; }
                List<HeroAttributeBean> heroes = role.Heroes.Where(h => role.Lineup.ContainsValue(h.key)).ToList();
                if (heroes.Count == 0) { Goods.Refuse(call, NoLineup); return; }
                role.BossTimes--;
                long before = club.BossHp;
                GC_PVP_Battle_Msg fight = Fight(role, heroes, boss, club.BossLv, ref club.BossHp, Goods.Int(boss, "hp"), Goods.Int(boss, "attack"));
                long hurt = before - Math.Max(club.BossHp, 0);
                club.BossHurt[role] = (club.BossHurt.TryGetValue(role, out long h) ? h : 0) + hurt;
                Dictionary<string, string> reward = Reward(club.BossLv);
                int honor = Goods.Int(reward, "challengeAward");
                if (club.BossHp <= 0)
                {
                    int drop = Goods.Int(reward, "dropId");
                    if (drop > 0) club.Warehouse.Add(new ClubBossItem { key = club.NextItemKey++, itemId = drop, count = Goods.Int(reward, "dropNum") });
                    honor += Goods.Int(reward, "fnalBlow");
                    if (Goods.Row("ArmyBossTemplateVODataCenter", "bossLv", club.BossLv + 1) != null) club.BossLv++;
                    club.BossHp = -1;
                    club.BossHurt.Clear();
                }
                role.ClubContribute += honor;
                call.Reply(NetMessageType.GC_ClubBoss_battle, new GC_ClubBoss_battle_Msg { feedback = 1000 }.Write);
                call.Reply(NetMessageType.GC_ClubBoss_battle_reward, new GC_ClubBoss_battle_reward_Msg { feedback = 1000, honor = honor, hurt = (int)hurt }.Write);
                call.Reply(NetMessageType.GC_PVP_Battle, fight.Write);
                // The fight's result (PVPResultPanel's army boss kinds: 37 the boss killed, 38 not) with the honour it earned.
                call.Reply(NetMessageType.GC_Grab_Result, Rivals.Result(club.BossHp < 0 ? 37 : 38,
                    new List<RewardData> { new RewardData { rewardKind = (int)EItemType.ClubContribute, rewardCount = honor } }).Write);
            });
            server.On(NetMessageType.CG_Get_Club_BossRanking, call =>
            {
                Club club = Mine(call);
                if (club == null) return;
                GC_Get_Club_BossRanking_Msg rank = new GC_Get_Club_BossRanking_Msg { feedback = 1000 };
                int n = 0;
                foreach (KeyValuePair<RoleState, long> p in club.BossHurt.OrderByDescending(p => p.Value))
                    rank.roleList.Add(new BossHurtRank { rolekey = p.Key.Key, nickname = p.Key.Name, ranking = ++n, hurt = p.Value, image = p.Key.Image, lv = p.Key.Lv, vip = p.Key.VipLv, fightPower = (int)p.Key.FightPower() });
                call.Reply(NetMessageType.GC_Get_Club_BossRanking, rank.Write);
            });
            server.On(NetMessageType.CG_ClubBoss_Show_BagInfo_List, call =>
            {
                Club club = Mine(call);
                if (club == null) return;
                call.Reply(NetMessageType.GC_ClubBoss_Show_BagInfo_List, new GC_ClubBoss_Show_BagInfo_List_Msg
                {
                    feedback = 1000, issend = call.Role.ClubTitle == Club.Leader ? 1 : 0, showClubBossBagList = club.Warehouse.Select(i => new ClubBossItem { key = i.key, itemId = i.itemId, count = i.count }).ToList()
                }.Write);
            });
            server.On(NetMessageType.CG_ClubBoss_Send_Item, call =>
            {
                Club club = Mine(call);
                long key = call.Reader.readLong();
                int count = call.Reader.readInt();
                long uid = call.Reader.readLong();
                if (club == null) return;
                if (call.Role.ClubTitle != Club.Leader) { Goods.Refuse(call, ClubArea.NoRight); return; }
                ClubBossItem item = club.Warehouse.Find(i => i.key == key);
                RoleState target = club.Members.Find(m => m.Key == uid);
                if (item == null || count <= 0 || item.count < count) { Goods.Refuse(call, NoSuchItem); return; }
                if (target == null) { Goods.Refuse(call, ClubArea.NotAMember); return; }
                item.count -= count;
                if (item.count == 0) club.Warehouse.Remove(item);
                if (target == call.Role) Goods.AddItem(call, item.itemId, count);
                else
                {
                    ItemBagInfo stack = target.Bag[Goods.Items].Find(s => s.itemId == item.itemId);
                    if (stack == null) target.Bag[Goods.Items].Add(stack = new ItemBagInfo { key = target.NewKey(), itemId = item.itemId, getTime = StandIn.Now.ToUnixTimeMilliseconds() });
                    stack.count += count;
                }
                call.Reply(NetMessageType.GC_ClubBoss_Send_Item, new GC_ClubBoss_Send_Item_Msg { feedback = 1000, key = key }.Write);
            });
            server.On(NetMessageType.CG_Show_Club_Boss_Rank, call =>
            {
                List<Club> ranked = ClubWorld.Of(server).Clubs.OrderByDescending(c => c.BossLv).ThenByDescending(c => c.BossHurt.Values.Sum()).ThenBy(c => c.Id).ToList();
                Club mine = call.Role.Club;
                GC_Show_Club_Boss_Rank_Msg rank = new GC_Show_Club_Boss_Rank_Msg { feedback = 1000, myClubName = mine?.Name ?? string.Empty, myClubRank = mine == null ? 0 : ranked.IndexOf(mine) + 1 };
                for (int i = 0; i < ranked.Count; i++)
                    rank.clubBossRankList.Add(new ClubBossRankInfoBean
                    {
                        id = ranked[i].Id, rank = (short)(i + 1), clubName = ranked[i].Name, lv = (short)ranked[i].Lv, leadName = ranked[i].Lead.Name, bossLv = ranked[i].BossLv,
                        hurt = (int)ranked[i].BossHurt.Values.Sum(), leadVip = ranked[i].Lead.VipLv, memberNum = ranked[i].Members.Count
                    });
                call.Reply(NetMessageType.GC_Show_Club_Boss_Rank, rank.Write);
            });
        }

        static Dictionary<string, string> Boss(Club club)
        {
            Dictionary<string, string> boss = Goods.Row("ArmyBossTemplateVODataCenter", "bossLv", club.BossLv);
            if (boss != null && club.BossHp < 0) club.BossHp = Goods.Int(boss, "hp");
            return boss;
        }

        static Dictionary<string, string> Reward(int lv) => Goods.Row("ArmyBossRewardTemplateVODataCenter", "bossLv", lv);

        static void Info(Call call)
        {
            RoleState role = call.Role;
            Club club = role.Club;
            if (role.BossTimes < 0) role.BossTimes = Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "armyBOSSNum");
            Boss(club);
            List<RoleState> top = club.BossHurt.OrderByDescending(p => p.Value).Select(p => p.Key).ToList();
            call.Reply(NetMessageType.GC_Get_Club_BossInfo, new GC_Get_Club_BossInfo_Msg
            {
                feedback = 1000, lv = club.BossLv, hp = Math.Max(club.BossHp, 0), surplustimes = role.BossTimes, vipbuytimes = role.BossBought,
                name1 = top.Count > 0 ? top[0].Name : string.Empty, name2 = top.Count > 1 ? top[1].Name : string.Empty, name3 = top.Count > 2 ? top[2].Name : string.Empty,
                rank = top.IndexOf(role) + 1
            }.Write);
        }

        // The fight's replay: each hero of the lineup against the boss (of level lv, hp left of bossMax) in turn, until it falls.
        public static GC_PVP_Battle_Msg Fight(RoleState role, List<HeroAttributeBean> heroes, Dictionary<string, string> boss, int lv, ref long bossHp, long bossMax, int bossAttack)
        {
            GC_PVP_Battle_Msg fight = new GC_PVP_Battle_Msg
            {
                feedback = 1000, myName = role.Name, myLv = role.Lv, myImage = role.Image, myGodBeast = new RolePet(), enemyName = boss["bossNameId"], enemyLv = lv,
                enemyImage = Goods.Int(boss, "headPortrait"), enemyGodBeast = new RolePet(),
                enemyHeroList = { new HeroBean { heroId = Goods.Int(boss, "heroId"), fightCap = bossAttack + bossMax / 5, baseHp = bossMax } }
            };
            Duels(fight, heroes, ref bossHp, bossMax, bossAttack);
            return fight;
        }

        // Each hero of the lineup against the boss (bossHp left of bossMax) in turn, until it falls; the boss's fall wins.
        public static void Duels(GC_PVP_Battle_Msg fight, List<HeroAttributeBean> heroes, ref long bossHp, long bossMax, int bossAttack)
        {
            for (int i = 0; i < heroes.Count && bossHp > 0; i++)
            {
                HeroAttributeBean hero = heroes[i];
                fight.myHeroList.Add(new HeroBean { heroId = hero.heroId, traitLv = hero.traitLv, fightCap = hero.fightPower, baseHp = hero.hp, skillNum = hero.heroSkillList?.Count ?? 0 });
                PVPBattleInfo duel = new PVPBattleInfo { win = 2, heroIndex = (byte)(i + 1), enemyHeroIndex = 1 };
                duel.roundInfoList.Add(new PVPRoundInfo { attackType = 128, mymaxhp = hero.hp, myCurehp = hero.hp, enemymaxhp = bossMax, enemyCurehp = bossHp });
                long hp = hero.hp;
                for (short r = 1; r <= Rounds && duel.win == 2; r++)
                {
                    long hit = Math.Min(Math.Max(hero.attack, 1), bossHp);
                    bossHp -= hit;
                    duel.roundInfoList.Add(new PVPRoundInfo { attackType = 0, round = r, enemyDamagehp = -hit, mymaxhp = hero.hp, enemymaxhp = bossMax });
                    if (bossHp <= 0) { duel.win = 0; break; }
                    long back = Math.Min(Math.Max(bossAttack - hero.armor, 1), hp);
                    hp -= back;
                    duel.roundInfoList.Add(new PVPRoundInfo { attackType = 64, round = r, enemyDamagehp = -back, mymaxhp = bossMax, enemymaxhp = hero.hp });
                    if (hp <= 0) duel.win = 1;
                }
                fight.battleInfoList.Add(duel);
            }
            fight.iswin = bossHp <= 0 ? 1 : 0;
        }

        static Club Mine(Call call)
        {
            if (call.Role.Club == null) { Goods.Refuse(call, ClubArea.NotInClub); return null; }
            return call.Role.Club;
        }
    }
}
