// Stand-in for the game's servers: the arena. The server's ranking starts with made-up rivals (the stronger the better
// their rank); a role takes the place below the last on its first look. The list a role sees: the top ten, the places
// above its own (constantTemplateVO.arenaBaseSpace apart) and two below; not itself, whose row the client makes. A
// challenge costs energyConsumption energy and needs a lineup; it is fought (Rivals.Fight), pays silver and exp
// (arenawingoldratio / arenalosegoldratio, arenawinexpratio / arenaloseexpratio per role level), swaps the places
// when a better-ranked rival falls, pays the diamonds of ArenaHistoryTemplateVO for each place of a new best rank, and
// a loss starts the arenaCD cooldown. The
// sweep fights a lower-ranked rival arenaSweepNum times; worship (a top-ten rank, or 0: all of them) pays worshipReward
// silver once a day per rank. Other players' lineups and heroes are shown from their roles (CG_Show_RoleHero,
// CG_Select_RoleHero).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class ArenaArea : Area
    {
        public const int NoSuchRival = -2701, Cooling = -2702, EnergyShort = -2703, NoLineup = -2704, AlreadyWorshipped = -2705, SweepNotLower = -2706,
            NoSuchHero = -2707;
        public const int Rivals0 = 30, ArenaLv = 12;

        static Dictionary<string, string> Constant => Tables.Rows("constantTemplateVODataCenter")[0];

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_Show_Arena, call =>
            {
                call.Reader.readInt();
                Show(call);
            });
            server.On(NetMessageType.CG_Show_Arena_Embattle, call =>
                call.Reply(NetMessageType.GC_Arena_Embattle_Hero, new GC_Arena_Embattle_Hero_Msg { feedback = 1000, arenaEmbattleList = call.Role.LineupInfo() }.Write));
            server.On(NetMessageType.CG_Challenge_Arena, call => Challenge(call, call.Reader.readLong(), false));
            server.On(NetMessageType.CG_Challenge_Arena_Sweep, call => Challenge(call, call.Reader.readLong(), true));
            server.On(NetMessageType.CG_Arena_Worship, Worship);
            server.On(NetMessageType.CG_Show_RoleHero, call =>
            {
                RoleState other = Rivals.Of(call.Server).Find(call.Reader.readLong());
                if (other == null) { call.Reply(NetMessageType.GC_Show_RoleHero, new GC_Show_RoleHero_Msg { feedback = NoSuchRival }.Write); return; }
                call.Reply(NetMessageType.GC_Show_RoleHero, new GC_Show_RoleHero_Msg { feedback = 1000, arenaInfo = Rivals.Info(other, Rivals.Of(call.Server).ArenaRank(other)) }.Write);
            });
            server.On(NetMessageType.CG_Select_RoleHero, call =>
            {
                RoleState other = Rivals.Of(call.Server).Find(call.Reader.readLong());
                HeroAttributeBean hero = other?.Hero(call.Reader.readLong());
                if (hero == null) { call.Reply(NetMessageType.GC_Select_RoleHero, new GC_Select_RoleHero_Msg { feedback = NoSuchHero }.Write); return; }
                call.Reply(NetMessageType.GC_Select_RoleHero, new GC_Select_RoleHero_Msg { feedback = 1000, showHeroDetailed = hero }.Write);
                GC_Get_Equipment_Ornaments_Msg worn = new GC_Get_Equipment_Ornaments_Msg { feedback = 1000, herokey = hero.key };
                foreach (EquipBagInfo equip in other.EquipsOn(hero.key)) worn.heroEquipInfoList.Add(new HeroEquipInfo { type = 1, templateId = equip.equipId });
                foreach (OrnamentsInfo ornament in other.Ornaments.Where(o => o.heroKey == hero.key))
                    worn.heroEquipInfoList.Add(new HeroEquipInfo { type = 2, templateId = ornament.itemId });
                call.Reply(NetMessageType.GC_Get_Equipment_Ornaments, worn.Write);
            });
        }

        // The ranking, made on first use: Rivals0 rivals, the one at rank r of level 2 * (Rivals0 - r) + 1 with 1 + (Rivals0 - r) / 10 heroes.
        static List<RoleState> Ranks(Call call)
        {
            Rivals rivals = Rivals.Of(call.Server);
            if (rivals.ArenaRanks.Count == 0)
                for (int r = 1; r <= Rivals0; r++) rivals.ArenaRanks.Add(rivals.Make(2 * (Rivals0 - r) + 1, 1 + (Rivals0 - r) / 10));
            return rivals.ArenaRanks;
        }

        static int RankOf(RoleState role, Call call) => Rivals.Of(call.Server).ArenaRank(role);

        int Enter(Call call)
        {
            List<RoleState> list = Ranks(call);
            if (!list.Contains(call.Role))
            {
                list.Add(call.Role);
                call.Role.ArenaBestRank = list.Count;
            }
            return RankOf(call.Role, call);
        }

        static List<int> Worshipped(RoleState role)
        {
            if (role.ArenaWorshipDay != DateTime.Today) role.ArenaWorshipped.Clear();
            role.ArenaWorshipDay = DateTime.Today;
            return role.ArenaWorshipped;
        }

        void Show(Call call)
        {
            int mine = Enter(call);
            List<RoleState> list = Ranks(call);
            int space = Math.Max(1, Goods.Int(Constant, "arenaBaseSpace"));
            SortedSet<int> shown = new SortedSet<int>(Enumerable.Range(1, Math.Min(10, list.Count)));
            for (int n = 1; n <= 5 && mine - n * space >= 1; n++) shown.Add(mine - n * space);
            for (int r = mine; r <= Math.Min(list.Count, mine + 2); r++) shown.Add(r);
            GC_Show_Arena_Msg msg = new GC_Show_Arena_Msg
            {
                feedback = 1000, rank = mine, isOpenArena = 1, arenaLv = ArenaLv, loseCdTime = Math.Max(0, call.Role.ArenaLoseCdUntil - Now),
                isWorship = new List<int>(Worshipped(call.Role)), arenaInfoList = shown.Where(r => r != mine).Select(r => Rivals.Info(list[r - 1], r)).ToList()
            };
            call.Reply(NetMessageType.GC_Show_Arena, msg.Write);
        }

        static long Now => StandIn.Now.ToUnixTimeMilliseconds();

        void Challenge(Call call, long rivalKey, bool sweep)
        {
            RoleState role = call.Role;
            int mine = Enter(call);
            RoleState rival = Ranks(call).Find(r => r.Key == rivalKey);
            int times = sweep ? Math.Max(1, Goods.Int(Constant, "arenaSweepNum")) : 1;
            int cost = Goods.Int(Constant, "energyConsumption") * times;
            int code = rival == null || rival == role ? NoSuchRival : sweep && RankOf(rival, call) <= mine ? SweepNotLower : role.ArenaLoseCdUntil > Now ? Cooling
                : PhysicalArea.Info(role).energy < cost ? EnergyShort : Rivals.Side(role).Count == 0 ? NoLineup : 1000;
            if (code != 1000) { Goods.Refuse(call, code); return; }
            Goods.Give(call, (int)EItemType.Energy, 0, -cost);
            GC_Grab_Result_Msg result = new GC_Grab_Result_Msg { feedback = 1000, status = 3 };
            bool won = false;
            for (int n = 0; n < times; n++)
            {
                GC_PVP_Battle_Msg battle = Rivals.Of(call.Server).Fight(role, rival, out won, out long report);
                EmailArea.Report(call, rival, "Arena", won, report);
                if (!sweep) call.Reply(NetMessageType.GC_PVP_Battle, battle.Write);
                int silver = Goods.Int(Constant, won ? "arenawingoldratio" : "arenalosegoldratio") * role.Lv;
                Goods.Give(call, (int)EItemType.Silver, 0, silver);
                result.rewardsList.Add(new RewardsList { rewardDataList = { new RewardData { rewardKind = (int)EItemType.Silver, rewardCount = silver },
                    role.FightExp(call, won ? "arenawinexpratio" : "arenaloseexpratio") } });
            }
            if (sweep)
            {
                call.Reply(NetMessageType.GC_Grab_Result, result.Write);
                return;
            }
            result.status = won ? 1 : 2;
            if (won) result.rewardsList[0].cardId = Rivals.DrawCard(call);
            call.Reply(NetMessageType.GC_Grab_Result, result.Write);
            if (!won)
            {
                role.ArenaLoseCdUntil = Now + Goods.Int(Constant, "arenaCD");
                return;
            }
            int theirs = RankOf(rival, call);
            if (theirs > mine) return;
            Ranks(call)[theirs - 1] = role;
            Ranks(call)[mine - 1] = rival;
            if (theirs >= role.ArenaBestRank) return;
            int diamond = 0;
            for (int r = theirs; r < role.ArenaBestRank; r++)
                diamond += Goods.Int(Tables.Rows("ArenaHistoryTemplateVODataCenter").Find(row =>
                    Goods.Int(row, "arenaLv") == ArenaLv && Goods.Int(row, "rankedCap") <= r && r <= Goods.Int(row, "rankedBottom")), "rmb");
            call.Reply(NetMessageType.GC_Arena_History, new GC_Arena_History_Msg { feedback = 1000, rank = theirs, upRank = role.ArenaBestRank - theirs, diamond = diamond }.Write);
            role.ArenaBestRank = theirs;
            Goods.Give(call, (int)EItemType.Diamond, 0, diamond);
        }

        void Worship(Call call)
        {
            int rank = call.Reader.readInt();
            List<RoleState> list = Ranks(call);
            List<int> done = Worshipped(call.Role);
            List<int> ranksNow = rank == 0 ? Enumerable.Range(1, Math.Min(10, list.Count)).Where(r => !done.Contains(r)).ToList() : new List<int> { rank };
            if (ranksNow.Count == 0 || ranksNow.Any(r => r < 1 || r > Math.Min(10, list.Count) || done.Contains(r)))
            {
                call.Reply(NetMessageType.GC_Arena_Worship, new GC_Arena_Worship_Msg { feedback = AlreadyWorshipped }.Write);
                return;
            }
            int gold = Goods.Int(Constant, "worshipReward") * ranksNow.Count;
            foreach (int r in ranksNow)
            {
                done.Add(r);
                list[r - 1].ArenaWorshipNum++;
            }
            Goods.Give(call, (int)EItemType.Silver, 0, gold);
            call.Reply(NetMessageType.GC_Arena_Worship, new GC_Arena_Worship_Msg { feedback = 1000, gold = gold }.Write);
        }
    }
}
