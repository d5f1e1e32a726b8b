// Stand-in for the game's servers: the world boss (WorldBossTemplateVO), one for all roles of the server. A role fights it
// constantTemplateVO worldBossBattleCount times a day, more bought (VipPrivilegeTemplateVO bossBuyCount a day, at
// WorldBossBuy's price for the n-th) once none are left: its lineup's heroes, one after another, trade blows with the
// boss (a hero hits for its attack, the boss for its attack less the hero's armor, ten rounds at most), sent as the
// fight's replay (GC_PVP_Battle) that the client plays, with the fight's damage and its silver (one for each point of
// damage). The damage ranks the roles; the role that kills the boss gets its kill gift (constantTemplateVO
// worldBossKillgift); a killed boss is followed by the next, and its ranking is kept as the last one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class BossArea : Area
    {
        public const int NoFights = -5813, BossGone = -5814, NoLineup = -5815, NoBuys = -5816;
        const int DiamondNotEnough = -4604;

        long key = 1;
        long hp = -1;
        readonly Dictionary<RoleState, long> hurts = new Dictionary<RoleState, long>();
        List<BossRole> lastRanking = new List<BossRole>();

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Get_BossList, List);
            server.On(NetMessageType.CG_Get_BossRanking, call =>
            {
                int type = call.Reader.readInt();
                call.Reply(NetMessageType.GC_Get_BossRanking, new GC_Get_BossRanking_Msg { feedback = 1000, ranktype = type, roleList = type == 1 ? Ranking() : lastRanking }.Write);
            });
            server.On(NetMessageType.CG_Buy_BattleCount, call =>
            {
                RoleState role = call.Role;
                role.WorldBossToday();
                Dictionary<string, string> price = Goods.Row("WorldBossBuyDataCenter", "ID", role.WorldBossBought + 1);
                if (Left(role) > 0 || price == null || Goods.Int(Goods.Row("VipPrivilegeTemplateVODataCenter", "vipLv", role.VipLv), "bossBuyCount") <= role.WorldBossBought)
                {
                    call.Reply(NetMessageType.GC_Buy_BattleCount, new GC_Buy_BattleCount_Msg { feedback = NoBuys }.Write);
                    return;
                }
                if (!Goods.Pay(call, (int)EItemType.Diamond, 0, Goods.Int(price, "price")))
                {
                    call.Reply(NetMessageType.GC_Buy_BattleCount, new GC_Buy_BattleCount_Msg { feedback = DiamondNotEnough }.Write);
                    return;
                }
                role.WorldBossBought++;
                call.Reply(NetMessageType.GC_Buy_BattleCount, new GC_Buy_BattleCount_Msg { feedback = 1000 }.Write);
                List(call);
            });
            server.On(NetMessageType.CG_Boss_battle, call =>
            {
                long asked = call.Reader.readLong();
                RoleState role = call.Role;
                Dictionary<string, string> boss = Boss();
                int refused = asked != key || Hp() <= 0 ? BossGone : Left(role) <= 0 ? NoFights : Rivals.Side(role).Count == 0 ? NoLineup : 0;
                if (refused != 0)
                {
                    call.Reply(NetMessageType.GC_Boss_battle, new GC_Boss_battle_Msg { feedback = refused }.Write);
                    List(call);
                    return;
                }
                role.WorldBossUsed++;
                long before = hp;
                GC_PVP_Battle_Msg fight = Fight(role, boss);
                long hurt = before - Math.Max(hp, 0);
                hurts[role] = (hurts.TryGetValue(role, out long h) ? h : 0) + hurt;
                Goods.Give(call, (int)EItemType.Silver, 0, (int)hurt);
                if (hp <= 0)
                {
                    Goods.Give(call, (int)EItemType.NormalItem, Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "worldBossKillgift"), 1);
                    lastRanking = Ranking();
                    hurts.Clear();
                    key++;
                    hp = -1;
                }
                call.Reply(NetMessageType.GC_Boss_battle, new GC_Boss_battle_Msg { feedback = 1000 }.Write);
                call.Reply(NetMessageType.GC_Boss_battle_reward, new GC_Boss_battle_reward_Msg { feedback = 1000, gold = (int)hurt, hurt = (int)hurt }.Write);
                call.Reply(NetMessageType.GC_PVP_Battle, fight.Write);
            });
        }

        static Dictionary<string, string> Boss() => Tables.Rows("WorldBossTemplateVODataCenter")[0];

        // The boss's hp, full for a new boss.
        long Hp()
        {
            if (hp < 0) hp = Goods.Int(Boss(), "hp");
            return hp;
        }

        static int Left(RoleState role)
        {
            role.WorldBossToday();
            return Goods.Int(Tables.Rows("constantTemplateVODataCenter")[0], "worldBossBattleCount") + role.WorldBossBought - role.WorldBossUsed;
        }

        List<BossRole> Ranking()
        {
            int n = 0;
            return hurts.OrderByDescending(p => p.Value).Select(p => new BossRole { rolekey = p.Key.Key, nickname = p.Key.Name, ranking = ++n, hurt = p.Value, image = p.Key.Image, lv = p.Key.Lv, vip = p.Key.VipLv }).ToList();
        }

        void List(Call call)
        {
            RoleState role = call.Role;
            Dictionary<string, string> boss = Boss();
            BossRole mine = Ranking().Find(r => r.rolekey == role.Key);
            call.Reply(NetMessageType.GC_Get_BossList, new GC_Get_BossList_Msg
            {
                feedback = 1000, key = key, status = Hp() > 0 ? 2 : 1, code = Goods.Int(boss, "ID"), maxhp = Goods.Int(boss, "hp"), hp = Hp(),
                hurt = mine?.hurt ?? 0, ranking = mine?.ranking ?? 0, surplustimes = Left(role), vipbuytimes = role.WorldBossBought, statusexplain = string.Empty
            }.Write);
        }

        GC_PVP_Battle_Msg Fight(RoleState role, Dictionary<string, string> boss)
        {
            long bossMax = Goods.Int(boss, "hp");
            int bossAttack = Goods.Int(boss, "attack");
            List<HeroAttributeBean> heroes = Rivals.Side(role);
            GC_PVP_Battle_Msg fight = new GC_PVP_Battle_Msg
            {
                feedback = 1000, myName = role.Name, myLv = role.Lv, myImage = role.Image, enemyName = boss["bossName"], enemyLv = role.Lv, enemyImage = Goods.Int(boss, "headPortrait"),
                enemyHeroList = { new HeroBean { heroId = Goods.Int(boss, "bossID"), fightCap = bossAttack + bossMax / 5, baseHp = bossMax } }
            };
            ClubbossArea.Duels(fight, heroes, ref hp, bossMax, bossAttack);
            return fight;
        }
    }
}
