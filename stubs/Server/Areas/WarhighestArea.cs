// Stand-in for the game's servers: the god-of-war event (WarhighestTemplateVO): the week's levels in their order, each
// with its waves (typePool, waves of BattleNormalSetVO), the boss of its last wave and its eight heroes
// (WarhighestHeroIDTemplateVO of the same ID). The first level is open, each other once the one before has a score; a
// wave of an open level may be started, and its battle's report (a won battle: the score of the monsters it killed,
// MonsterTemplateVO score) keeps the level's best score. The roles rank by the sum of their levels' best scores.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerStandIn
{
    public class WarhighestArea : Area
    {
        public const int LevelClosed = -5817, NoSuchWave = -5818;

        public override void Register(StandIn server)
        {
            server.On(NetMessageType.CG_WarHighest_Enter, call =>
            {
                RoleState role = call.Role;
                GC_WarHighest_Enter_Msg enter = new GC_WarHighest_Enter_Msg { feedback = 1000, totleScore = role.WarhighestTotal(), rank = Rank(call.Server, role) };
                List<Dictionary<string, string>> levels = Tables.Rows("WarhighestTemplateVODataCenter");
                for (int i = 0; i < levels.Count; i++)
                {
                    int id = Goods.Int(levels[i], "ID");
                    List<int> waves = Waves(levels[i]);
                    enter.warhighestList.Add(new WarhighestBean
                    {
                        levelId = id, heroId = id, isOpen = Open(role, i) ? 1 : 0, levelScore = role.WarhighestScore(id),
                        bossId = waves.Count > 0 ? Goods.Int(Goods.Row("BattleNormalSetVODataCenter", "waveID", waves[waves.Count - 1]), "bossID") : 0
                    });
                }
                call.Reply(NetMessageType.GC_WarHighest_Enter, enter.Write);
                GC_WarHighest_Rank_Msg ranks = new GC_WarHighest_Rank_Msg { feedback = 1000, rank = enter.rank };
                int n = 0;
                foreach (RoleState r in Ranked(call.Server))
                    ranks.warhighestRank.Add(new WarhighestRankBean { rank = ++n, roleName = r.Name, roleLevel = r.Lv, roleVip = r.VipLv, image = r.Image, score = r.WarhighestTotal() });
                call.Reply(NetMessageType.GC_WarHighest_Rank, ranks.Write);
            });
            server.On(NetMessageType.CG_WarHighest_Wave, call =>
            {
                int levelId = call.Reader.readInt();
                Dictionary<string, string> level = Goods.Row("WarhighestTemplateVODataCenter", "ID", levelId);
                GC_WarHighest_Wave_Msg waves = new GC_WarHighest_Wave_Msg { feedback = level == null ? LevelClosed : 1000, levelId = levelId };
                if (level != null) waves.warhighestWaveList.AddRange(Waves(level).Select(w => new WarhighestWaveBean { waveId = w }));
                call.Reply(NetMessageType.GC_WarHighest_Wave, waves.Write);
            });
            server.On(NetMessageType.CG_WarHighest_Start, call =>
            {
                int waveId = call.Reader.readInt();
                List<Dictionary<string, string>> levels = Tables.Rows("WarhighestTemplateVODataCenter");
                int index = levels.FindIndex(l => Waves(l).Contains(waveId));
                int refused = index < 0 ? NoSuchWave : !Open(call.Role, index) ? LevelClosed : 0;
                if (refused == 0) call.Role.WarhighestStarted = waveId;
                call.Reply(NetMessageType.GC_WarHighest_Start, new GC_WarHighest_Start_Msg { feedback = refused == 0 ? 1000 : refused, waveId = waveId }.Write);
            });
        }

        // The report of the war-highest wave the role started (false for any other wave): the battle's end, and the
        // level's best score with the role's total and rank.
        public static bool Report(Call call, int waveId, long ep)
        {
            RoleState role = call.Role;
            if (waveId == 0 || waveId != role.WarhighestStarted) return false;
            role.WarhighestStarted = 0;
            new WarReportUser().Read(call.Reader);
            for (int i = call.Reader.readInt(); i > 0; i--) new WarReportHero().Read(call.Reader);
            for (int i = call.Reader.readInt(); i > 0; i--) new WarReportMonster().Read(call.Reader);
            int score = 0;
            for (int i = call.Reader.readInt(); i > 0; i--)
            {
                WarReportMonster killed = new WarReportMonster();
                killed.Read(call.Reader);
                score += killed.monsterCount * Goods.Int(Goods.Row("MonsterTemplateVODataCenter", "monsterID", killed.monsterId), "score");
            }
            if (ep <= 0) score = 0;
            int levelId = Goods.Int(Tables.Rows("WarhighestTemplateVODataCenter").Find(l => Waves(l).Contains(waveId)), "ID");
            role.WarhighestScores[levelId] = Math.Max(role.WarhighestScore(levelId), score);
            call.Reply(NetMessageType.GC_War_End, new GC_War_End_Msg { feedback = 1000, waveId = waveId, win = ep > 0 ? 1 : 0, star = ep > 0 ? 3 : 0 }.Write);
            call.Reply(NetMessageType.GC_WarHighest_Update, new GC_WarHighest_Update_Msg { feedback = 1000, rank = Rank(call.Server, role), totleScore = role.WarhighestTotal() }.Write);
            return true;
        }

        static List<int> Waves(Dictionary<string, string> level) =>
            level["typePool"].Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

        static bool Open(RoleState role, int index) =>
            index == 0 || role.WarhighestScore(Goods.Int(Tables.Rows("WarhighestTemplateVODataCenter")[index - 1], "ID")) > 0;

        static List<RoleState> Ranked(StandIn server) =>
            server.Users.Select(u => u.Role).Where(r => r != null && r.WarhighestTotal() > 0).Distinct().OrderByDescending(r => r.WarhighestTotal()).ToList();

        static int Rank(StandIn server, RoleState role) => Ranked(server).IndexOf(role) + 1;
    }
}
